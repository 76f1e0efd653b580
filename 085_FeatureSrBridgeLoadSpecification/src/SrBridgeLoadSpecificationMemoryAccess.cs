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
        // Reads the three bytes BuildNode writes from LOAD_SPECIFICATION_START and hands the reply to
        // Set_Load_Specification.
        ReadMemoryBank(FEATURE_MB, LOAD_SPECIFICATION_START, 0x03, Set_Load_Specification, node);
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
        // Power limit is two bytes, high byte first as written: Data[0]=0x01 and Data[1]=0x2C give
        // (0x01 << 8) + 0x2C = 300.
        FeatureData[FeatureSet.SrBridgeLoadSpecification.PowerLimit]
            .Rows.Add((message.Data[0] << FIRST_BYTE_SHIFT) + message.Data[1]);
        // The third byte holds the minimum lamp detection dim level.
        FeatureData[FeatureSet.SrBridgeLoadSpecification.MinimumLampDetectionDimLevel]
            .Rows.Add(message.Data[2]);
    }
    #endregion
}
