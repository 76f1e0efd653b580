using CommLayer;
using CommLayerInterface;
using NetworkLayout;
using System.Collections.Generic;
using System.Linq;
using Utility;

/// <summary>
/// Base memory layout for the older device generation. Settings live in one memory bank, and each
/// write is wrapped in unlock and lock of that bank.
/// </summary>
class TemperatureProtectionBase : DriverTemperatureProtectionScript
{
    internal TemperatureProtectionBase(ICommunicationManager manager) : base(manager)
    {
    }

    /// <summary>
    /// This must list the same bank that the read and write calls below use.
    /// </summary>
    public override List<ushort> UsedMemoryBanks() { return new List<ushort>() { (ushort)ValueLookup.mm(6) }; }

    /// <summary>
    /// Gets the current state of the feature
    /// </summary>
    /// <param name="node">The Node the state should be gotten from</param>
    protected override void ClearEnabledNode(NetworkNode node)
    {
        // Reads a single byte at the state offset. The reply is handled by ReadStateResponse.
        ReadMemoryBank((ushort)ValueLookup.mm(6), (byte)ValueLookup.mm(7), (byte)ValueLookup.mm(1), ReadStateResponse, node);
    }

    private void ReadStateResponse(CommunicationMessage message)
    {
        // Protection counts as enabled only when the byte equals the "on" value that the writer
        // below stores. Any other byte reads as disabled.
        FeatureData[FeatureSet.DriverTemperatureProtection.Enabled].Rows.Add(message.Data[ValueLookup.mm(0)] == ValueLookup.mm(1));
    }

    /// <summary>
    /// Writes the State the Feature should have
    /// </summary>
    /// <param name="enabled">The State the Feature should have</param>
    /// <param name="node">The Node the state should be written to</param>
    protected override void ApplyEnabled(bool enabled, NetworkNode node)
    {
        // Encodes the flag as the same on/off byte values that ReadStateResponse compares against.
        byte state = (byte)(enabled ? ValueLookup.mm(1) : ValueLookup.mm(0));

        // The bank is unlocked first so the device accepts the write. It is locked again
        // afterwards.
        UnlockMemoryBank((ushort)ValueLookup.mm(6), node);

        byte[] values = new byte[ValueLookup.mm(1)];
        values[ValueLookup.mm(0)] = state;
        WriteMemoryBank((ushort)ValueLookup.mm(6), (byte)ValueLookup.mm(7), values, node);

        LockMemoryBank((ushort)ValueLookup.mm(6), node);
    }

    /// <summary>
    /// Reads the whole settings block in one request. Its length matches the buffer that
    /// ApplyValueDictionary writes.
    /// </summary>
    protected override void ApplyValuesToNode(NetworkNode node)
    {
        ReadMemoryBank((ushort)ValueLookup.mm(6), (byte)ValueLookup.mm(4), (byte)ValueLookup.mm(2), ReadValuesResponse, node);
    }

    private void ReadValuesResponse(CommunicationMessage message)
    {
        // These offsets must stay in step with the indices used in ApplyValueDictionary. Otherwise a saved
        // value reads back into the wrong column.
        FeatureData[FeatureSet.DriverTemperatureProtection.DimLevel].Rows.Add(message.Data[ValueLookup.mm(0)]);
        FeatureData[FeatureSet.DriverTemperatureProtection.StartDim].Rows.Add(message.Data[ValueLookup.mm(3)]);
        FeatureData[FeatureSet.DriverTemperatureProtection.StopDim].Rows.Add(message.Data[ValueLookup.mm(5)]);
        FeatureData[FeatureSet.DriverTemperatureProtection.ShutDown].Rows.Add(message.Data[ValueLookup.mm(9)]);
    }

    /// <summary>
    /// This generation has no separate temperature block, so nothing is read.
    /// </summary>
    protected override void ApplyTemperatureValues(NetworkNode node) { }

    /// <summary>
    /// Applies the provided features to the feature
    /// </summary>
    /// <param name="values">The features to apply</param>
    /// <param name="node">The node the features should be applied to</param>
    protected override void ApplyValueDictionary(Dictionary<string, byte> values, NetworkNode node)
    {
        // The buffer covers the whole block that ApplyValuesToNode reads. The bytes between values
        // are written as zero instead of being preserved.
        byte[] data = new byte[ValueLookup.mm(2)];
        data[ValueLookup.mm(0)] = values[FeatureSet.DriverTemperatureProtection.DimLevel];
        data[ValueLookup.mm(1)] = (byte)ValueLookup.mm(0);
        data[ValueLookup.mm(3)] = values[FeatureSet.DriverTemperatureProtection.StartDim];
        data[ValueLookup.mm(8)] = (byte)ValueLookup.mm(0);
        data[ValueLookup.mm(5)] = values[FeatureSet.DriverTemperatureProtection.StopDim];
        data[ValueLookup.mm(4)] = (byte)ValueLookup.mm(0);
        data[ValueLookup.mm(9)] = values[FeatureSet.DriverTemperatureProtection.ShutDown];

        UnlockMemoryBank((ushort)ValueLookup.mm(6), node);
        WriteMemoryBank((ushort)ValueLookup.mm(6), (byte)ValueLookup.mm(4), data, node);
        LockMemoryBank((ushort)ValueLookup.mm(6), node);
    }
}
