using CommLayer;
using CommLayerInterface;
using DeviceLayerInterface;
using NetworkLayout;
using System.Collections.Generic;
using Utility;

class TemperatureProtectionExtended : TemperatureProtectionBase
{
    public TemperatureProtectionExtended(ICommunicationManager manager) : base(manager) { }

    /// <summary>
    /// The newer generation keeps its settings in a different bank than the base class.
    /// </summary>
    public override List<ushort> UsedMemoryBanks() { return new List<ushort>() { (ushort)ValueLookup.mm(10) }; }

    protected override void ClearEnabledNode(NetworkNode node) =>
        ReadMemoryBank((ushort)ValueLookup.mm(10), (byte)ValueLookup.mm(11), (byte)ValueLookup.mm(1), ReadStateResponse, node);

    void ReadStateResponse(CommunicationMessage message)
    {
        FeatureData[FeatureSet.DriverTemperatureProtection.Enabled].Rows.Add(message.Data[ValueLookup.mm(0)] == ValueLookup.mm(1));
    }

    /// <summary>
    /// Here the read offset and length match the start and size of the buffer in ApplyValueDictionary. The
    /// value positions inside the block also differ from the base layout.
    /// </summary>
    protected override void ApplyValuesToNode(NetworkNode node) => 
        ReadMemoryBank((ushort)ValueLookup.mm(10), (byte)ValueLookup.mm(5), (byte)ValueLookup.mm(5), ReadValuesResponse, node);


    protected override void ApplyEnabled(bool enabled, NetworkNode node)
    {
        byte state = (byte)(enabled ? ValueLookup.mm(1) : ValueLookup.mm(0));

        UnlockMemoryBank((ushort)ValueLookup.mm(10), node);

        byte[] values = new byte[ValueLookup.mm(1)];
        values[ValueLookup.mm(0)] = state;
        WriteMemoryBank((ushort)ValueLookup.mm(10), (byte)ValueLookup.mm(11), values, node);

        LockMemoryBank((ushort)ValueLookup.mm(10), node);
    }

    /// <summary>
    /// Temperature points come from a separate bank and are only read here. ApplyValueDictionary never
    /// writes them.
    /// </summary>
    protected override void ApplyTemperatureValues(NetworkNode node) =>
        ReadMemoryBank((ushort)ValueLookup.mm(12), (byte)ValueLookup.mm(13), (byte)ValueLookup.mm(8), ReadTemperatureValuesResponse, node);

    void ReadTemperatureValuesResponse(CommunicationMessage message)
    {
        // These offsets refer to the temperature block, not to the settings block.
        FeatureData[FeatureSet.DriverTemperatureProtection.TMaxStart].Rows.Add(message.Data[ValueLookup.mm(0)]);
        FeatureData[FeatureSet.DriverTemperatureProtection.TMaxStop].Rows.Add(message.Data[ValueLookup.mm(1)]);
        FeatureData[FeatureSet.DriverTemperatureProtection.TMaxShutdown].Rows.Add(message.Data[ValueLookup.mm(3)]);
    }

    void ReadValuesResponse(CommunicationMessage message)
    {
        // These offsets must match the indices used in ApplyValueDictionary for this generation.
        FeatureData[FeatureSet.DriverTemperatureProtection.DimLevel].Rows.Add(message.Data[ValueLookup.mm(0)]);
        FeatureData[FeatureSet.DriverTemperatureProtection.StartDim].Rows.Add(message.Data[ValueLookup.mm(1)]);
        FeatureData[FeatureSet.DriverTemperatureProtection.StopDim].Rows.Add(message.Data[ValueLookup.mm(3)]);
        FeatureData[FeatureSet.DriverTemperatureProtection.ShutDown].Rows.Add(message.Data[ValueLookup.mm(8)]);
    }

    /// <summary>
    /// Applies the provided features to the feature
    /// </summary>
    /// <param name="values">The features to apply</param>
    /// <param name="node">The node the features should be applied to</param>
    protected override void ApplyValueDictionary(Dictionary<string, byte> values, NetworkNode node)
    {
        // The bytes not assigned below are left at zero and are still written as part of the
        // block.
        byte[] data = new byte[ValueLookup.mm(5)];
        data[ValueLookup.mm(0)] = values[FeatureSet.DriverTemperatureProtection.DimLevel];
        data[ValueLookup.mm(1)] = values[FeatureSet.DriverTemperatureProtection.StartDim];
        data[ValueLookup.mm(3)] = values[FeatureSet.DriverTemperatureProtection.StopDim];
        data[ValueLookup.mm(8)] = values[FeatureSet.DriverTemperatureProtection.ShutDown];

        // The unlock, write, lock order is kept here, as in the base class.
        UnlockMemoryBank((ushort)ValueLookup.mm(10), node);
        WriteMemoryBank((ushort)ValueLookup.mm(10), (byte)ValueLookup.mm(5), data, node);
        LockMemoryBank((ushort)ValueLookup.mm(10), node);
    }
}
