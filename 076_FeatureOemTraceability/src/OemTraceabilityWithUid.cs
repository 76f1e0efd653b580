/*
 * Adds a device-UID flag on top of the extended traceability feature, stored in a second memory
 * bank held in OEM_MB. Public read and write requests clear the flag's FeatureData table and queue
 * the actual work. That work may remap OEM_MB for certain node types before reading or writing.
 * The read callback stores the flag as a bool row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CommLayer;
using CommLayerInterface;
using NetworkLayout;
using Utility;

internal class OemTraceabilityWithUid : OemTraceabilityExtended
{
    private const int ADD_INFO_LENGTH = 101;
    private const byte USE_DEVICE_UID_ADDR = 4;
    private const byte USE_DEVICE_UID_LENGTH = 1;

    private bool useDeviceUid;
    /// <summary>
    /// Starts at ConstantTable.qz(46) and is replaced by a converted number when a matching node is
    /// handled; it is never reset, so later nodes and UsedMemoryBanks see the last converted value.
    /// </summary>
    private ushort OEM_MB = (ushort)ConstantTable.qz(46);

    public OemTraceabilityWithUid(ICommunicationManager commManager)
        : base(commManager)
    {
    }

    public bool UseDeviceUid
    {
        private get => this.useDeviceUid;
        set => this.useDeviceUid = value;
    }

    protected override byte BankIndex => (byte)ConstantTable.qz(30);

    /// <summary>
    /// The second bank is listed only while UseDeviceUid is set; otherwise only the base bank is
    /// reported.
    /// </summary>
    public override List<ushort> UsedMemoryBanks()
    {
        if (this.UseDeviceUid)
        {
            return new List<ushort> { (ushort)ConstantTable.qz(44), this.OEM_MB };
        }

        return base.UsedMemoryBanks();
    }

    internal void ReadUseDeviceUid(NetworkNode node)
    {
        // Clearing first ensures no rows from an earlier request remain in the table when the
        // queued read adds its result.
        this.FeatureData[FeatureSet.OemTraceability.UseDeviceUid].Clear();
        this.QueueAction(
            () => this.ReadDeviceUid(node),
            FeatureSet.OemTraceability.UseDeviceUid,
            ReadWriteStatus.Read,
            node);
    }

    internal void WriteUseDeviceUid(bool value, NetworkNode node)
    {
        this.FeatureData[FeatureSet.OemTraceability.UseDeviceUid].Clear();
        this.QueueAction(
            () => this.WriteDeviceUid(value, node),
            FeatureSet.OemTraceability.UseDeviceUid,
            ReadWriteStatus.Write,
            node);
    }

    private void ReadDeviceUid(NetworkNode node)
    {
        // For nodes whose type name contains this StringTable text, the bank number is converted
        // using the node's sub-memory-bank support.
        if (node.Type.ToString().Contains(StringTable.GetString(32788)))
        {
            this.OEM_MB = MemoryBankConverter.ConvertMemorybankNumber((ushort)ConstantTable.qz(46), ConstantTable.qz(3) != 0, node.SupportsSubMemoryBanks);
        }

        this.ReadMemoryBank(
                this.OEM_MB,
                (byte)ConstantTable.qz(0),
                (byte)ConstantTable.qz(3),
                this.ReadUseDeviceUid,
                node);
    }

    private void WriteDeviceUid(bool value, NetworkNode node)
    {
        byte[] bytes;
        if (node.Type.ToString().Contains(StringTable.GetString(32797)))
        {
            this.OEM_MB = MemoryBankConverter.ConvertMemorybankNumber((ushort)ConstantTable.qz(46), ConstantTable.qz(3) != 0, node.SupportsSubMemoryBanks);
        }

        // GetBytes(bool) returns a single byte, 1 for true and 0 for false.
        bytes = System.BitConverter.GetBytes(value);

        this.UnlockMemoryBank(this.OEM_MB, node);
        this.WriteMemoryBank(this.OEM_MB, (byte)ConstantTable.qz(0), bytes, node);

        // Lock back the memory bank
        this.LockMemoryBank(this.OEM_MB, node);
    }

    private void ReadUseDeviceUid(CommunicationMessage message)
    {
        // The row is true only when the byte at ConstantTable.qz(2) equals ConstantTable.qz(3).
        this.FeatureData[FeatureSet.OemTraceability.UseDeviceUid].Rows.Add(message.Data[ConstantTable.qz(2)] == ConstantTable.qz(3));
    }
}
