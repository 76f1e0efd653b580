/*
 * Reads and writes a driver's temperature-protection flag and settings in one memory bank. Read
 * methods name private callbacks that turn reply bytes into one-column rows in FeatureData tables.
 * Write methods send a buffer inside an unlock and lock of that bank. Subclasses can override
 * these steps to use another layout.
 */
using System.Collections.Generic;
using System.Data;
using CommLayer;
using CommLayerInterface;
using NetworkLayout;
using Utility;

internal class DriverTemperatureProtection2 : MemoryBankDevice
{
    internal DriverTemperatureProtection2(ICommunicationManager manager) : base(manager) { }

    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort>() { (ushort)bo.mm(6) };
    }

    protected override void ReadEnabledFlag(NetworkNode node)
    {
        // Hands the reply to OnEnabledFlagReceived. The length argument matches the buffer size
        // that WriteEnabledFlag uses.
        ReadMemoryBank((ushort)bo.mm(6), (byte)bo.mm(7), (byte)bo.mm(1), OnEnabledFlagReceived, node);
    }

    protected override void WriteEnabledFlag(bool enabled, NetworkNode node)
    {
        byte flag = (byte)(enabled ? bo.mm(1) : bo.mm(0));
        byte[] data = new byte[bo.mm(1)];
        data[bo.mm(0)] = flag;

        // Unlocking comes before the write and locking after it, all on the bank listed by
        // UsedMemoryBanks.
        UnlockMemoryBank((ushort)bo.mm(6), node);
        WriteMemoryBank((ushort)bo.mm(6), (byte)bo.mm(7), data, node);
        LockMemoryBank((ushort)bo.mm(6), node);
    }

    protected override void ReadDimLevel(NetworkNode node)
    {
        // Reads starting from the same offset where WriteSettingsBank begins its write.
        ReadMemoryBank((ushort)bo.mm(6), (byte)bo.mm(4), (byte)bo.mm(2), OnSettingsReceived, node);
    }

    /// <summary>
    /// Does nothing here, so this layout adds no extended-settings rows.
    /// </summary>
    protected override void ReadExtendedSettings(NetworkNode node)
    {
    }

    protected override void WriteSettingsBank(Dictionary<string, byte> values, NetworkNode node)
    {
        // The four settings sit at positions separated by filler bytes set to the bo.mm(0) value.
        // OnSettingsReceived reads back from those same four positions, skipping the filler.
        byte[] data = new byte[bo.mm(2)];
        data[bo.mm(0)] = values[FeatureSet.DriverTemperatureProtection.DimLevel];
        data[bo.mm(1)] = (byte)bo.mm(0);
        data[bo.mm(3)] = values[FeatureSet.DriverTemperatureProtection.StartDim];
        data[bo.mm(8)] = (byte)bo.mm(0);
        data[bo.mm(5)] = values[FeatureSet.DriverTemperatureProtection.StopDim];
        data[bo.mm(4)] = (byte)bo.mm(0);
        data[bo.mm(9)] = values[FeatureSet.DriverTemperatureProtection.ShutDown];

        UnlockMemoryBank((ushort)bo.mm(6), node);
        WriteMemoryBank((ushort)bo.mm(6), (byte)bo.mm(4), data, node);
        LockMemoryBank((ushort)bo.mm(6), node);
    }

    private void OnEnabledFlagReceived(CommunicationMessage message)
    {
        DataRowCollection rows = FeatureData[FeatureSet.DriverTemperatureProtection.Enabled].Rows;
        object[] row = new object[bo.mm(1)];
        // True only when the first byte equals the enabled value written by WriteEnabledFlag.
        row[bo.mm(0)] = message.Data[bo.mm(0)] == bo.mm(1);
        rows.Add(row);
    }

    private void OnSettingsReceived(CommunicationMessage message)
    {
        // Every reply adds one row to each of the four tables. Earlier rows are kept, so the
        // latest value is the last row.
        DataRowCollection dimLevelRows = FeatureData[FeatureSet.DriverTemperatureProtection.DimLevel].Rows;
        object[] dimLevelRow = new object[bo.mm(1)];
        dimLevelRow[bo.mm(0)] = message.Data[bo.mm(0)];
        dimLevelRows.Add(dimLevelRow);

        DataRowCollection startDimRows = FeatureData[FeatureSet.DriverTemperatureProtection.StartDim].Rows;
        object[] startDimRow = new object[bo.mm(1)];
        startDimRow[bo.mm(0)] = message.Data[bo.mm(3)];
        startDimRows.Add(startDimRow);

        DataRowCollection stopDimRows = FeatureData[FeatureSet.DriverTemperatureProtection.StopDim].Rows;
        object[] stopDimRow = new object[bo.mm(1)];
        stopDimRow[bo.mm(0)] = message.Data[bo.mm(5)];
        stopDimRows.Add(stopDimRow);

        DataRowCollection shutDownRows = FeatureData[FeatureSet.DriverTemperatureProtection.ShutDown].Rows;
        object[] shutDownRow = new object[bo.mm(1)];
        shutDownRow[bo.mm(0)] = message.Data[bo.mm(9)];
        shutDownRows.Add(shutDownRow);
    }
}
