using FeatureGenerics;
using CommLayer;
using CommLayerInterface;
using Utility;
using System.Collections.Generic;
using NetworkLayout;
using DeviceLayerInterface;

internal class SrBridgeLoadSpecificationMemoryAccess : FeatureScript2
{
    private const ushort FEATURE_MB = 0x9D00;
    private const byte LOAD_SPECIFICATION_START = 4;
    private const int FIRST_BYTE_SHIFT = 8;

    public SrBridgeLoadSpecificationMemoryAccess(ICommunicationManager commManager)
        : base(commManager)
    {
    }

    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort>() { FEATURE_MB };
    }

    protected override void ReadLoadSpecification(NetworkNode node)
    {
        // Reads from offset 0 up to LOAD_SPECIFICATION_START and hands the reply to
        // Set_Load_Specification.
        ReadMemoryBank(FEATURE_MB, 0x00, LOAD_SPECIFICATION_START, Set_Load_Specification, node);
    }

    protected override void BuildNode(byte[] data, NetworkNode node)
    {
        // The bank is unlocked only for this write and relocked straight after.
        UnlockMemoryBank(FEATURE_MB, node);
        WriteMemoryBank(FEATURE_MB, LOAD_SPECIFICATION_START, data, node);
        LockMemoryBank(FEATURE_MB, node);
    }

    #region Handle Message

    private void Set_Load_Specification(CommunicationMessage message)
    {
        // Power limit is two bytes, low byte first: Data[0]=0x2C and Data[1]=0x01 give (0x01 << 8)
        // + 0x2C = 300.
        FeatureData[FeatureSet.SrBridgeLoadSpecification.PowerLimit]
            .Rows.Add((message.Data[1] << FIRST_BYTE_SHIFT) + message.Data[0]);
        // Only byte 5 holds the minimum lamp detection dim level; bytes 2 to 4 are skipped.
        FeatureData[FeatureSet.SrBridgeLoadSpecification.MinimumLampDetectionDimLevel]
            .Rows.Add(message.Data[5]);
    }
    #endregion
}
