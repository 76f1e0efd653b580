/*
 * Defines the common shape of a self-contained emergency feature. The constructor registers three
 * byte-column tables in FeatureData. Each internal entry point empties the table it concerns, then
 * passes the matching abstract read or write to QueueAction for the given node, tagged with a
 * table key and ReadWriteStatus.Start. Subclasses supply the node I/O and message handling, while
 * this class decides which table is cleared and under which key the work is queued.
 */
using System.Data;

using Utility;

using CommLayer;

using NetworkLayout;

using FeatureGenerics.Scripts;

using CommLayerInterface;

/// <summary>
/// The four read and write abstracts are called only from the internal methods below; HandleMessage
/// is declared for subclasses but not called in this class.
/// </summary>
abstract class SelfContainedEmergencyFeature : FeatureScript
{
    // Keys into AddressTable: the battery capacity write offset (as WriteBatteryCapacity's mn(9))
    // and the battery type's index in the 8-byte values reply (its last byte).
    protected const int START_BATTERY_CAPACITY_ADDR = 9;
    protected const int START_BATTERY_TYPE_ADDR = 7;

    protected abstract void ReadNodeSettings(NetworkNode node);
    protected abstract void WriteNodeValues(byte[] values, NetworkNode node);
    protected abstract void WriteBatteryType(byte value, NetworkNode node);
    protected abstract void WriteBatteryCapacity(byte value, NetworkNode node);
    protected abstract void HandleMessage(CommunicationMessage message);

    protected SelfContainedEmergencyFeature(ICommunicationManager commManager) : base(commManager)
    {
        DataTable _battery;
        DataTable _batteryType;

        // The values table holds six byte columns. Battery capacity and battery type each get
        // their own single-column table, so the write methods can clear them separately.
        var table_values = new DataTable(FeatureSet.SelfContainedEmergency.Values);
        table_values.Columns.Add(FeatureSet.SelfContainedEmergency.EmOutputPowerPct, typeof(byte));
        table_values.Columns.Add(FeatureSet.SelfContainedEmergency.EmRegion, typeof(byte));
        table_values.Columns.Add(FeatureSet.SelfContainedEmergency.EmDurationTestAcceptTime, typeof(byte));
        table_values.Columns.Add(FeatureSet.SelfContainedEmergency.EmSelfTestMode, typeof(byte));
        table_values.Columns.Add(FeatureSet.SelfContainedEmergency.EmFunctionTestInterval, typeof(byte));
        table_values.Columns.Add(FeatureSet.SelfContainedEmergency.EmDurationTestInterval, typeof(byte));
        FeatureData.Add(FeatureSet.SelfContainedEmergency.Values, table_values);

        _battery = new DataTable(FeatureSet.SelfContainedEmergency.EmBatteryCapacity);
        _battery.Columns.Add(FeatureSet.SelfContainedEmergency.EmBatteryCapacity, typeof(byte));
        FeatureData.Add(FeatureSet.SelfContainedEmergency.EmBatteryCapacity, _battery);

        _batteryType = new DataTable(FeatureSet.SelfContainedEmergency.EmBatteryType);
        _batteryType.Columns.Add(FeatureSet.SelfContainedEmergency.EmBatteryType, typeof(byte));
        FeatureData.Add(FeatureSet.SelfContainedEmergency.EmBatteryType, _batteryType);
    }

    internal void RefreshNodeData(NetworkNode node)
    {
        // A refresh empties all three tables, but it queues its one action only under the Values
        // key.
        FeatureData[FeatureSet.SelfContainedEmergency.Values].Clear();
        FeatureData[FeatureSet.SelfContainedEmergency.EmBatteryCapacity].Clear();
        FeatureData[FeatureSet.SelfContainedEmergency.EmBatteryType].Clear();

        QueueAction(() =>
        {
            ReadNodeSettings(node);
        },
        FeatureSet.SelfContainedEmergency.Values, ReadWriteStatus.Start, node);
    }

    internal void SubmitNodeValues(byte[] values, NetworkNode node)
    {
        // Only the values table is cleared, so both battery tables keep their contents during a
        // values write.
        FeatureData[FeatureSet.SelfContainedEmergency.Values].Clear();

        QueueAction(() =>
        {
            WriteNodeValues(values, node);
        },
        FeatureSet.SelfContainedEmergency.Values, ReadWriteStatus.Start, node);
    }

    internal void SubmitBatteryType(byte value, NetworkNode node)
    {
        FeatureData[FeatureSet.SelfContainedEmergency.EmBatteryType].Clear();

        QueueAction(() =>
        {
            WriteBatteryType(value, node);
        },
        FeatureSet.SelfContainedEmergency.EmBatteryType, ReadWriteStatus.Start, node);
    }

    internal void SubmitBatteryCapacity(byte value, NetworkNode node)
    {
        // The clear runs at call time, before the write is queued, so the table is already empty
        // whenever the queued action later runs.
        FeatureData[FeatureSet.SelfContainedEmergency.EmBatteryCapacity].Clear();

        QueueAction(() =>
        {
            WriteBatteryCapacity(value, node);
        },
        FeatureSet.SelfContainedEmergency.EmBatteryCapacity, ReadWriteStatus.Start, node);
    }
}
