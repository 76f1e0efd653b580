/*
 * Reads and writes tunable white settings over the communication layer by mapping fixed memory
 * bank addresses to named feature tables. Reads are queued per node: the queued read methods
 * request a byte range from bank 110, 111 or 112 and hand the reply to a parse method that adds
 * rows to the matching FeatureData tables. FlexTune reads are two-step, since the flag byte read
 * from bank 112 decides whether a second read of the property byte follows. Writes to banks 110
 * and 111 are bracketed by an unlock and a lock of the same bank.
 */
using System.Collections.Generic;
using CommLayer;
using CommLayerInterface;
using DeviceLayerInterface;
using FeatureGenerics;
using NetworkLayout;
using Utility;

internal class TunableWhiteLayer : TunableWhiteHandler
{
    #region Constructor(s)
    public TunableWhiteLayer(ICommunicationManager commManager) : base(commManager)
    {
    }
    #endregion

    #region Override Methods
    /// <summary>
    /// Reports banks 110 and 111; bank 112 is read by the FlexTune methods below but is not in this
    /// list.
    /// </summary>
    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort> { 110, 111 };
    }

    #region Read
    /// <summary>
    /// Every table filled by ParseTunableWhiteMessage is emptied first, so the rows added by a new
    /// read do not pile up behind an earlier read's rows; the read itself runs later through the
    /// queue.
    /// </summary>
    internal override void ReadAllProfileData(NetworkNode node)
    {
        FeatureData[FeatureSet.TunableWhite.ConfigurationMethod].Clear();
        FeatureData[FeatureSet.TunableWhite.CoolX].Clear();
        FeatureData[FeatureSet.TunableWhite.CoolY].Clear();
        FeatureData[FeatureSet.TunableWhite.TcPhysicalCoolest].Clear();
        FeatureData[FeatureSet.TunableWhite.CoolRatedLm].Clear();
        FeatureData[FeatureSet.TunableWhite.CoolRatedCurrent].Clear();
        FeatureData[FeatureSet.TunableWhite.WarmX].Clear();
        FeatureData[FeatureSet.TunableWhite.WarmY].Clear();
        FeatureData[FeatureSet.TunableWhite.TcPhysicalWarmest].Clear();
        FeatureData[FeatureSet.TunableWhite.WarmRatedLm].Clear();
        FeatureData[FeatureSet.TunableWhite.WarmRatedCurrent].Clear();
        FeatureData[FeatureSet.TunableWhite.LightOutputOverTc].Clear();
        FeatureData[FeatureSet.TunableWhite.PowerOnTc].Clear();
        FeatureData[FeatureSet.TunableWhite.CoolAOC].Clear();
        FeatureData[FeatureSet.TunableWhite.WarmAOC].Clear();
        FeatureData[FeatureSet.TunableWhite.DutyCycles].Clear();
        FeatureData[FeatureSet.TunableWhite.TcCoolest].Clear();
        FeatureData[FeatureSet.TunableWhite.TcWarmest].Clear();
        FeatureData[FeatureSet.TunableWhite.SystemFailureTc].Clear();

        QueueAction(() => ReadDutyCycleData(node), FeatureSet.TunableWhite.Values, ReadWriteStatus.Executing, node);
    }

    internal override void ClearFlexTuneData(NetworkNode node)
    {
        FeatureData[FeatureSet.TunableWhite.FlexTuneProperties].Clear();

        // The cleared table is refilled by the queued flag read, which adds exactly one row either
        // directly or through a second read.
        QueueAction(() => ReadFlexTuneFlags(node), FeatureSet.TunableWhite.FlexTuneProperties, ReadWriteStatus.Executing, node);
    }

    internal override void RequeryFlexTuneStatus(NetworkNode node)
    {
        QueueAction(() => ReadFlexTuneStatus(node), FeatureSet.TunableWhite.FlexTuneProperties, ReadWriteStatus.Executing, node);
    }

    protected override void ReadFlexTuneFlags(NetworkNode node)
    {
        ReadMemoryBank(112, 0x00, 0x01, ParseFlexTuneFlags, node);
    }

    protected override void ReadFlexTuneStatus(NetworkNode node)
    {
        ReadMemoryBank(112, 0x11, 0x01, ParseFlexTuneProperty, node);
    }

    protected override void ReadDutyCycleData(NetworkNode node)
    {
        // Requests 0x67 bytes from address 0x0C, enough for the highest index
        // ParseTunableWhiteMessage touches, 0x66.
        ReadMemoryBank(110, 0x0C, 0x67, OnTunableWhiteDataRead, node);
    }

    protected override void ReadTcOffsetData(NetworkNode node)
    {
        ReadMemoryBank(111, 0x0C, 0x02, ParseTcOffset, node);
    }

    protected override void ParseTunableWhiteMessage(CommunicationMessage message)
    {
        // Offsets below index into the reply data. Most fields are two bytes read by ToUShortAt,
        // while the configuration method and light output over Tc are single bytes.
        byte configurationMethod = message.Data[0x00];
        FeatureData[FeatureSet.TunableWhite.ConfigurationMethod].Rows.Add(configurationMethod);

        FeatureData[FeatureSet.TunableWhite.CoolX].Rows.Add(ToUShortAt(message, 0x01));
        FeatureData[FeatureSet.TunableWhite.CoolY].Rows.Add(ToUShortAt(message, 0x0B));
        FeatureData[FeatureSet.TunableWhite.TcPhysicalCoolest].Rows.Add(ToUShortAt(message, 0x0D));
        FeatureData[FeatureSet.TunableWhite.CoolRatedLm].Rows.Add(ToUShortAt(message, 0x0F));
        FeatureData[FeatureSet.TunableWhite.CoolRatedCurrent].Rows.Add(ToUShortAt(message, 0x11));
        FeatureData[FeatureSet.TunableWhite.WarmX].Rows.Add(ToUShortAt(message, 0x13));
        FeatureData[FeatureSet.TunableWhite.WarmY].Rows.Add(ToUShortAt(message, 0x15));
        FeatureData[FeatureSet.TunableWhite.TcPhysicalWarmest].Rows.Add(ToUShortAt(message, 0x17));
        FeatureData[FeatureSet.TunableWhite.WarmRatedLm].Rows.Add(ToUShortAt(message, 0x19));
        FeatureData[FeatureSet.TunableWhite.WarmRatedCurrent].Rows.Add(ToUShortAt(message, 0x1B));
        FeatureData[FeatureSet.TunableWhite.LightOutputOverTc].Rows.Add(message.Data[0x1D]);
        FeatureData[FeatureSet.TunableWhite.CoolAOC].Rows.Add(ToUShortAt(message, 0x1E));
        FeatureData[FeatureSet.TunableWhite.WarmAOC].Rows.Add(ToUShortAt(message, 0x26));

        // Each duty cycle entry is three bytes, a one-byte value followed by a two-byte value.
        // Offsets run 0x28, 0x2B, … 0x64, giving (0x64 − 0x28) / 3 + 1 = 21 rows, and the last
        // entry reads bytes 0x64 to 0x66.
        for (int offset = 0x28; offset <= 0x64; offset += 3)
        {
            FeatureData[FeatureSet.TunableWhite.DutyCycles].Rows.Add(message.Data[offset], ToUShortAt(message, offset + 1));
        }
    }

    protected override void ParseTcOffset(CommunicationMessage message)
    {
        byte[] tcData = new byte[2];

        tcData[0] = message.Data[0x00];
        tcData[1] = message.Data[0x01];

        // Unlike the other fields, the two bytes are converted as a signed short.
        FeatureData[FeatureSet.TunableWhite.TcOffset].Rows.Add(Conversion.ToShort(tcData));
    }

    protected override void ParseFlexTuneFlags(CommunicationMessage message)
    {
        byte flexTuneFlags = message.Data[0x00];

        // Only when the flag byte equals 0x11 is the property byte at 0x11 in bank 112 read;
        // otherwise a 0 row is added directly, so the table gets one row either way.
        if (flexTuneFlags == 0x11)
        {
            ReadMemoryBank(112, 0x11, 0x01, ParseFlexTuneProperty, message.Node);
        }
        else
        {
            FeatureData[FeatureSet.TunableWhite.FlexTuneProperties].Rows.Add(0);
        }
    }

    protected override void ParseFlexTuneProperty(CommunicationMessage message)
    {
        FeatureData[FeatureSet.TunableWhite.FlexTuneProperties].Rows.Add(message.Data[0x00]);
    }

    /// <summary>
    /// Copies the two bytes in the order they appear in the reply; Conversion.ToUShort decides
    /// which one is high.
    /// </summary>
    private static ushort ToUShortAt(CommunicationMessage message, int offset)
    {
        byte[] data = new byte[2];

        data[0] = message.Data[offset];
        data[1] = message.Data[offset + 1];

        return Conversion.ToUShort(data);
    }
    #endregion

    #region Write
    /// <summary>
    /// Writing starts at 0x0C, the same address the bank 110 read starts at, and the bank is
    /// unlocked before the write and locked again after it.
    /// </summary>
    protected override void WriteBank110Values(byte[] values, NetworkNode node)
    {
        UnlockMemoryBank(110, node);
        WriteMemoryBank(110, 0x0C, values, node);
        LockMemoryBank(110, node);
    }

    /// <summary>
    /// Bank 111 follows the same unlock, write from 0x0C, lock order as bank 110.
    /// </summary>
    protected override void WriteBank111Values(byte[] values, NetworkNode node)
    {
        UnlockMemoryBank(111, node);
        WriteMemoryBank(111, 0x0C, values, node);
        LockMemoryBank(111, node);
    }
    #endregion
    #endregion
}
