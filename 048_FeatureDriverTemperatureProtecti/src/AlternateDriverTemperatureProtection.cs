/*
 * Reads and writes a driver's temperature-protection settings through memory-bank calls inherited
 * from the base class, using different bank keys and offsets from the base layout. Each Read
 * method requests a byte range and names a private callback. That callback unpacks the reply into
 * one-column rows appended to FeatureData tables keyed by FeatureSet names. Each Write method
 * packs bytes into a buffer and sends it between an unlock and a lock of the same bank. An extra
 * extended block is read into three more tables.
 */
using System.Collections.Generic;
using System.Data;
using CommLayer;
using CommLayerInterface;
using NetworkLayout;
using Utility;

/// <summary>
/// Keeps the base class's read, write and row flow, but redirects every call to its own bank and
/// offset keys and fills in the extended-settings read that the base leaves empty.
/// </summary>
internal class AlternateDriverTemperatureProtection : DriverTemperatureProtection2
{
    public AlternateDriverTemperatureProtection(ICommunicationManager manager) : base(manager) { }

    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort>() { (ushort)bo.mm(10) };
    }

    protected override void ReadEnabledFlag(NetworkNode node)
    {
        // The length argument matches the size of the buffer that WriteEnabledFlag writes, so the
        // whole flag is read back.
        ReadMemoryBank((ushort)bo.mm(10), (byte)bo.mm(11), (byte)bo.mm(1), OnEnabledFlagReceived, node);
    }

    protected override void WriteEnabledFlag(bool enabled, NetworkNode node)
    {
        byte flag = (byte)(enabled ? bo.mm(1) : bo.mm(0));
        byte[] data = new byte[bo.mm(1)];
        data[bo.mm(0)] = flag;

        // The unlock, write and lock steps work on the same bank key and run in this order. Keep
        // them in step if the bank changes.
        UnlockMemoryBank((ushort)bo.mm(10), node);
        WriteMemoryBank((ushort)bo.mm(10), (byte)bo.mm(11), data, node);
        LockMemoryBank((ushort)bo.mm(10), node);
    }

    protected override void ReadDimLevel(NetworkNode node)
    {
        ReadMemoryBank((ushort)bo.mm(10), (byte)bo.mm(5), (byte)bo.mm(5), OnSettingsReceived, node);
    }

    protected override void ReadExtendedSettings(NetworkNode node)
    {
        ReadMemoryBank((ushort)bo.mm(12), (byte)bo.mm(13), (byte)bo.mm(8), OnExtendedSettingsReceived, node);
    }

    protected override void WriteSettingsBank(Dictionary<string, byte> values, NetworkNode node)
    {
        // The four positions here mirror the ones OnSettingsReceived reads, so a written block
        // reads back into the same tables. Bytes that are not set keep the array default. A key
        // missing from values throws from the dictionary indexer.
        byte[] data = new byte[bo.mm(5)];
        data[bo.mm(0)] = values[FeatureSet.DriverTemperatureProtection.DimLevel];
        data[bo.mm(1)] = values[FeatureSet.DriverTemperatureProtection.StartDim];
        data[bo.mm(3)] = values[FeatureSet.DriverTemperatureProtection.StopDim];
        data[bo.mm(8)] = values[FeatureSet.DriverTemperatureProtection.ShutDown];

        UnlockMemoryBank((ushort)bo.mm(10), node);
        WriteMemoryBank((ushort)bo.mm(10), (byte)bo.mm(5), data, node);
        LockMemoryBank((ushort)bo.mm(10), node);
    }

    private void OnEnabledFlagReceived(CommunicationMessage message)
    {
        DataRowCollection rows = FeatureData[FeatureSet.DriverTemperatureProtection.Enabled].Rows;
        object[] row = new object[bo.mm(1)];
        // Stores true only when the first byte equals the value WriteEnabledFlag writes for
        // enabled. Any other byte reads as false.
        row[bo.mm(0)] = message.Data[bo.mm(0)] == bo.mm(1);
        rows.Add(row);
    }

    private void OnSettingsReceived(CommunicationMessage message)
    {
        // Each setting becomes a one-column row added to its own table. Repeated reads therefore
        // add more rows rather than replacing earlier ones.
        DataRowCollection dimLevelRows = FeatureData[FeatureSet.DriverTemperatureProtection.DimLevel].Rows;
        object[] dimLevelRow = new object[bo.mm(1)];
        dimLevelRow[bo.mm(0)] = message.Data[bo.mm(0)];
        dimLevelRows.Add(dimLevelRow);

        DataRowCollection startDimRows = FeatureData[FeatureSet.DriverTemperatureProtection.StartDim].Rows;
        object[] startDimRow = new object[bo.mm(1)];
        startDimRow[bo.mm(0)] = message.Data[bo.mm(1)];
        startDimRows.Add(startDimRow);

        DataRowCollection stopDimRows = FeatureData[FeatureSet.DriverTemperatureProtection.StopDim].Rows;
        object[] stopDimRow = new object[bo.mm(1)];
        stopDimRow[bo.mm(0)] = message.Data[bo.mm(3)];
        stopDimRows.Add(stopDimRow);

        DataRowCollection shutDownRows = FeatureData[FeatureSet.DriverTemperatureProtection.ShutDown].Rows;
        object[] shutDownRow = new object[bo.mm(1)];
        shutDownRow[bo.mm(0)] = message.Data[bo.mm(8)];
        shutDownRows.Add(shutDownRow);
    }

    private void OnExtendedSettingsReceived(CommunicationMessage message)
    {
        // Unpacks the block requested in ReadExtendedSettings. Three tables each take one byte
        // from their own position in the reply.
        DataRowCollection tMaxStartRows = FeatureData[FeatureSet.DriverTemperatureProtection.TMaxStart].Rows;
        object[] tMaxStartRow = new object[bo.mm(1)];
        tMaxStartRow[bo.mm(0)] = message.Data[bo.mm(0)];
        tMaxStartRows.Add(tMaxStartRow);

        DataRowCollection tMaxStopRows = FeatureData[FeatureSet.DriverTemperatureProtection.TMaxStop].Rows;
        object[] tMaxStopRow = new object[bo.mm(1)];
        tMaxStopRow[bo.mm(0)] = message.Data[bo.mm(1)];
        tMaxStopRows.Add(tMaxStopRow);

        DataRowCollection tMaxShutdownRows = FeatureData[FeatureSet.DriverTemperatureProtection.TMaxShutdown].Rows;
        object[] tMaxShutdownRow = new object[bo.mm(1)];
        tMaxShutdownRow[bo.mm(0)] = message.Data[bo.mm(3)];
        tMaxShutdownRows.Add(tMaxShutdownRow);
    }
}
