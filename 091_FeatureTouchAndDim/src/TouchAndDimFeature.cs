/*
 * Reads and writes two settings held in memory bank 30 of a network node: a touch-enabled flag and
 * a power-on CCT value. Each Queue method empties that setting's DataTable and hands a read or
 * write action to the base class queue. Read results arrive in callbacks that convert the raw
 * bytes and append one row to the matching table. Writes unlock the bank, write the bytes, then
 * lock it again.
 */
using System;
using System.Data;
using CommLayer;
using CommLayerInterface;
using NetworkLayout;
using Utility;

internal class TouchAndDimFeature : TouchAndDimController
{
    #region 字段
    private const byte POWER_ON_CC_SETTING = 7;
    private const byte TW_ENABLED_ADDR = 9;
    #endregion

    #region 构造函数
    public TouchAndDimFeature(ICommunicationManager commManager) : base(commManager)
    {
        // Each table has one column named after its feature key, and FeatureData maps that same
        // key to the table, which is how the Queue methods and Store methods find it.
        DataTable powerOnCCTTable = new DataTable(FeatureSet.TouchAndDim.PowerOnCCT);
        {
            powerOnCCTTable.Columns.Add(FeatureSet.TouchAndDim.PowerOnCCT, typeof(int));
        }

        DataTable twEnabledTable = new DataTable(FeatureSet.TouchAndDim.TWEnabled);
        {
            twEnabledTable.Columns.Add(FeatureSet.TouchAndDim.TWEnabled, typeof(bool));
        }
        FeatureData.Add(FeatureSet.TouchAndDim.TWEnabled, twEnabledTable);
        FeatureData.Add(FeatureSet.TouchAndDim.PowerOnCCT, powerOnCCTTable);
    }
    #endregion

    #region 方法
    internal void QueueTouchRead(NetworkNode node)
    {
        // Clearing first drops any earlier row, so a row exists only once the new read's callback
        // has stored it.
        FeatureData[FeatureSet.TouchAndDim.TWEnabled].Clear();
        QueueAction(() => ReadTouchEnabled(node), FeatureSet.TouchAndDim.TWEnabled, ReadWriteStatus.Read, node);
    }

    internal void QueueTouchWrite(bool enabled, NetworkNode node)
    {
        FeatureData[FeatureSet.TouchAndDim.TWEnabled].Clear();
        QueueAction(() => WriteTouchEnabled(enabled, node), FeatureSet.TouchAndDim.TWEnabled, ReadWriteStatus.Write, node);
    }

    internal void QueuePowerOnRead(NetworkNode node)
    {
        FeatureData[FeatureSet.TouchAndDim.PowerOnCCT].Clear();
        QueueAction(() => ReadPowerOnCct(node), FeatureSet.TouchAndDim.PowerOnCCT, ReadWriteStatus.Read, node);
    }

    internal void QueuePowerOnWrite(int value, NetworkNode node)
    {
        FeatureData[FeatureSet.TouchAndDim.PowerOnCCT].Clear();
        // The cast keeps only the low 16 bits, so 70000 would be written as 4464.
        QueueAction(() => WritePowerOnCct((ushort)value, node), FeatureSet.TouchAndDim.PowerOnCCT, ReadWriteStatus.Write, node);
    }

    protected void ReadTouchEnabled(NetworkNode node)
    {
        ReadMemoryBank(30, 14, 1, OnTouchEnabledRead, node);
    }


    protected void WriteTouchEnabled(bool enabled, NetworkNode node)
    {
        UnlockMemoryBank(30, node);

        // Convert.ToByte turns true into 1 and false into 0, written as the single byte at offset
        // 14.
        WriteMemoryBank(30, 14, new byte[] { Convert.ToByte(enabled) }, node);

        LockMemoryBank(30, node);
    }

    protected void OnTouchEnabledRead(CommunicationMessage message)
    {
        // Any nonzero first byte counts as enabled.
        StoreTouchEnabled(Convert.ToBoolean(message.Data[0]));
    }

    protected void StoreTouchEnabled(bool enabled)
    {
        FeatureData[FeatureSet.TouchAndDim.TWEnabled].Rows.Add(enabled);
    }

    protected void ReadPowerOnCct(NetworkNode node)
    {
        ReadMemoryBank(30, 15, 2, OnPowerOnCctRead, node);
    }

    protected void WritePowerOnCct(ushort value, NetworkNode node)
    {
        UnlockMemoryBank(30, node);

        // The two bytes go high byte first, matching the read at offset 15, where bytes 0x0F and
        // 0xA0 give 4000.
        WriteMemoryBank(30, 15, Conversion.ToBigEndianByteArray(value), node);

        LockMemoryBank(30, node);
    }

    protected void OnPowerOnCctRead(CommunicationMessage message)
    {
        StorePowerOnCct(Convert.ToUInt16((message.Data[0] << 8) | message.Data[1]));
    }

    protected void StorePowerOnCct(ushort data)
    {
        ushort valueForBlackOut = 65535;
        int finalValue;

        // Only a raw 65535 (both bytes 0xFF) is replaced by 65424; every other value is stored
        // unchanged.
        if (data == valueForBlackOut)
        {
            finalValue = 65424;
        }
        else
        {
            finalValue = data;
        }

        FeatureData[FeatureSet.TouchAndDim.PowerOnCCT].Rows.Add(finalValue);
    }
    #endregion
}
