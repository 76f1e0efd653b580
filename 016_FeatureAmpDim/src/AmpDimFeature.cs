/*
 * Reads and writes a node's AmpDim settings (two voltages, two levels and an enabled flag), all
 * held in memory bank 0x0F00. Each Refresh or Set method empties the matching FeatureData table
 * and hands the real read or write to QueueAction, so the table stays empty until a later callback
 * fills it. Reads go through ReadMemoryBank, and OnValuesRead or OnEnabledRead decodes the reply
 * into a row. Writes pack the values into bytes and send them with WriteCommandEntry.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CommLayerInterface;
using FeatureGenerics;
using NetworkLayout;
using Utility;

/// <summary>
/// Amp Dim Feature Support Class
/// </summary>
internal class AmpDimFeature : AmpDimScriptBase
{
    /// <summary>
    /// Only the Enabled table is built here, with a single bool column; OnEnabledRead adds one row
    /// to it per read reply.
    /// </summary>
    internal AmpDimFeature(CommLayer.ICommunicationManager commManager) : base(commManager)
    {
        var ampDimDataTable = new DataTable(FeatureSet.AmpDim.Enabled);
        ampDimDataTable.Columns.Add(FeatureSet.AmpDim.Enabled, typeof(bool));

        FeatureData.Add(FeatureSet.AmpDim.Enabled, ampDimDataTable);
    }


    /// <summary>
    /// 0x0F00 is the only bank listed, and it is the one every read and write in this class
    /// targets.
    /// </summary>
    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort>
        {
            0x0F00
        };
    }




    // Reads
    internal override void RefreshValues(NetworkNode node)
    {
        // Emptied before queuing, so the table holds no row until OnValuesRead decodes the reply.
        FeatureData[FeatureSet.AmpDim.Values].Clear();

        QueueAction(() => ReadValues(node), FeatureSet.AmpDim.Values, ReadWriteStatus.ValueNotAvailable, node);
    }

    internal void RefreshEnabled(NetworkNode node)
    {
        FeatureData[FeatureSet.AmpDim.Enabled].Clear();

        QueueAction(() => ReadEnabledFlag(node), FeatureSet.AmpDim.Enabled, ReadWriteStatus.ValueNotAvailable, node);
    }

    protected override void ReadValues(NetworkNode node)
    {
        // OnValuesRead decodes bytes 0 to 7 of the reply, matching the 0x08 passed here.
        ReadMemoryBank(0x0F00, 0x04, 0x08, OnValuesRead, node);
    }

    protected virtual void ReadEnabledFlag(NetworkNode node)
    {
        // The 0x07 here matches the second byte WriteEnabledCommand sends, and OnEnabledRead
        // inspects only the first byte of the reply.
        ReadMemoryBank(0x0F00, 0x07, 0x01, OnEnabledRead, node);
    }


    // Writes
    internal override void SetValues(int startVoltage, int stopVoltage, int startlevel, int stopLevel, NetworkNode node)
    {
        // All four checks run before the table is cleared or anything is queued, so out-of-range
        // input throws and leaves FeatureData untouched. Bounds are inclusive, so 15000 and 25000
        // are both accepted.
        if (startVoltage < 15000 ||
            startVoltage > 25000)
        {
            throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange,
                "the start voltage",
                "15000 and 25000"));
        }

        if (stopVoltage < 12000 ||
            stopVoltage > 23000)
        {
            throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange,
                "the stop voltage",
                "12000 and 23000"));
        }

        if (startlevel < 0 ||
            startlevel > 100)
        {
            throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange,
                "the start level",
                "0 and 100"));
        }

        if (stopLevel < 0 ||
            stopLevel > 100)
        {
            throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange,
                "the stop level",
                "0 and 100"));
        }

        FeatureData[FeatureSet.AmpDim.Values].Clear();

        QueueAction(() => WriteValues(startVoltage, stopVoltage, startlevel, stopLevel, node), FeatureSet.AmpDim.Values, ReadWriteStatus.ReceivedWriteResponse, node);
    }

    protected override void WriteValues(int startVoltage, int stopVoltage, int startlevel, int stopLevel, NetworkNode node)
    {
        var data = new byte[0x08];

        // Levels are scaled by 100 (0x64) before packing. For example, 50 becomes 5000 = 0x1388,
        // which gives bytes 0x13 and 0x88. The largest level, 100, gives 10000, and the largest
        // voltage is 25000, so every field fits in two bytes.
        var startLevelAdjustment = startlevel * 0x64;
        var stopLevelAdjustment = stopLevel * 0x64;
        // The fields are packed big-endian in the order stop level, start level, stop voltage,
        // start voltage, which reverses the parameter order.
        data[0x00] = (byte)((stopLevelAdjustment >> 8) & 0xFF);
        data[0x01] = (byte)(stopLevelAdjustment & 0xFF);
        data[0x02] = (byte)((startLevelAdjustment >> 8) & 0xFF);
        data[0x03] = (byte)(startLevelAdjustment & 0xFF);
        data[0x04] = (byte)((stopVoltage >> 8) & 0xFF);
        data[0x05] = (byte)((stopVoltage >> 0) & 0xFF);
        data[0x06] = (byte)((startVoltage >> 8) & 0xFF);
        data[0x07] = (byte)((startVoltage >> 0) & 0xFF);


        WriteCommandEntry(0x0F00, 0x83, data, node, true);
    }

    internal void SetEnabled(bool enabled, NetworkNode node)
    {
        FeatureData[FeatureSet.AmpDim.Enabled].Clear();

        QueueAction(() => WriteEnabledCommand(enabled, node), FeatureSet.AmpDim.Enabled, ReadWriteStatus.ReceivedWriteResponse, node);
    }

    protected virtual void WriteEnabledCommand(bool enabled, NetworkNode node)
    {
        byte[] data =
        {
            unchecked((byte)(enabled ? 0x01 : 0x00)),
            unchecked(0x07)
        };

        WriteCommandEntry(0x0F00, 0x02, data, node, true);
    }




    // Entry Callbacks
    protected void AddEnabledRow(bool enabled)
    {
        FeatureData[FeatureSet.AmpDim.Enabled].Rows.Add(enabled);
    }

    protected virtual void OnEnabledRead(CommLayerInterface.CommunicationMessage message)
    {
        // Only bit 0 counts, so 0x03 reads as enabled and 0x02 as disabled.
        var enabled = (message.Data[0x00] & 0x01) > 0;

        AddEnabledRow(enabled);
    }




    // Memory Map Callbacks
    private void OnValuesRead(CommLayerInterface.CommunicationMessage message)
    {
        // Each field is big-endian over two bytes, matching the order WriteValues uses.
        // Levels are divided by 100 with integer division, undoing the scaling in WriteValues.
        int stopLevel = ((message.Data[0x00] << 8) + message.Data[0x01]) / 100;

        int startLevel = ((message.Data[0x02] << 8) + message.Data[0x03]) / 100;

        int stopVoltage = (message.Data[0x04] << 8) + message.Data[0x05];

        int startVoltage = (message.Data[0x06] << 8) + message.Data[0x07];

        AddValueRow(startVoltage, stopVoltage, startLevel, stopLevel);
    }
}
