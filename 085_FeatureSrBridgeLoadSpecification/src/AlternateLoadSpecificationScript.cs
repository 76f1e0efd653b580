using System.Collections.Generic;
using CommLayer;
using CommLayerInterface;
using NetworkLayout;
using Utility;

/// <summary>
/// The bridge load specification script with enable flags (the data handler's "V2"): the values as
/// SrBridgeLoadSpecificationMemoryAccess, and one flags byte in the same bank
/// before them (bit 0 feature enabled, bit 1 LFIT / enabled features, bit 2 minimum lamp detection dim level
/// enabled).
/// </summary>
internal class AlternateLoadSpecificationScript : SrBridgeLoadSpecificationMemoryAccess
{
    private const ushort FEATURE_MB = 0x9D00;
    private const byte FLAGS_ADDR = 0x03;
    private const byte ENABLED_BIT = 0x01;
    private const byte ENABLED_FEATURES_BIT = 0x02;
    private const byte DIM_LEVEL_ENABLED_BIT = 0x04;

    private byte _flags;

    public AlternateLoadSpecificationScript(ICommunicationManager commManager)
        : base(commManager)
    {
        AddTable(FeatureSet.SrBridgeLoadSpecification.Enabled, typeof(bool));
        AddTable(FeatureSet.SrBridgeLoadSpecification.EnabledFeatures, typeof(bool));
        AddTable(FeatureSet.SrBridgeLoadSpecification.MinimumLampDetectionDimLevelEnabled, typeof(bool));
    }

    internal void SetGET_SrBridgeLoadSpecification_Enabled(NetworkNode node)
    {
        FeatureData[FeatureSet.SrBridgeLoadSpecification.Enabled].Clear();
        FeatureData[FeatureSet.SrBridgeLoadSpecification.EnabledFeatures].Clear();
        QueueAction(() => ReadMemoryBank(FEATURE_MB, FLAGS_ADDR, 1, message =>
        {
            _flags = message.Data[0];
            FeatureData[FeatureSet.SrBridgeLoadSpecification.Enabled].Rows.Add((_flags & ENABLED_BIT) != 0);
            FeatureData[FeatureSet.SrBridgeLoadSpecification.EnabledFeatures].Rows.Add((_flags & ENABLED_FEATURES_BIT) != 0);
        }, node), FeatureSet.SrBridgeLoadSpecification.Enabled, ReadWriteStatus.Read, node);
    }

    internal void SetGET_SrBridgeLoadSpecification_DimLevelEnabled(NetworkNode node)
    {
        FeatureData[FeatureSet.SrBridgeLoadSpecification.MinimumLampDetectionDimLevelEnabled].Clear();
        QueueAction(() => ReadMemoryBank(FEATURE_MB, FLAGS_ADDR, 1, message =>
        {
            _flags = message.Data[0];
            FeatureData[FeatureSet.SrBridgeLoadSpecification.MinimumLampDetectionDimLevelEnabled].Rows.Add((_flags & DIM_LEVEL_ENABLED_BIT) != 0);
        }, node), FeatureSet.SrBridgeLoadSpecification.MinimumLampDetectionDimLevelEnabled, ReadWriteStatus.Read, node);
    }

    /// <summary>
    /// Sets or clears the enable bit in the flags byte as last read; the other flags stay as read.
    /// </summary>
    internal void SetSET_SrBridgeLoadSpecification_Enabled(bool enabled, NetworkNode node)
    {
        QueueAction(() =>
        {
            _flags = enabled ? (byte)(_flags | ENABLED_BIT) : (byte)(_flags & ~ENABLED_BIT);
            UnlockMemoryBank(FEATURE_MB, node);
            WriteMemoryBank(FEATURE_MB, FLAGS_ADDR, new[] { _flags }, node);
            LockMemoryBank(FEATURE_MB, node);
        }, FeatureSet.SrBridgeLoadSpecification.Enabled, ReadWriteStatus.Write, node);
    }
}
