/*
 * Abstract base for a tunable white feature script. Its constructor registers one DataTable per
 * setting in FeatureData, and subclasses supply the device reads, writes and message handling
 * through the abstract members. The internal queue methods do not talk to the node directly. Each
 * wraps a call to an abstract read or write method in a delegate and hands it to QueueAction with
 * a key, a ReadWriteStatus and the node, so the device I/O happens when the queued action runs,
 * not when the method is called.
 */
using FeatureGenerics.Scripts;
using System.Data;
using Utility;
using CommLayerInterface;
using CommLayer;
using NetworkLayout;
using DeviceLayerInterface;
using static Utility.FeatureSet;

internal abstract class TunableWhiteScript : FeatureScript
{
    internal abstract void ConfigureNode(NetworkNode node);

    internal abstract void ReadConfiguration(NetworkNode node);

    internal abstract void ClearConfiguration(NetworkNode node);

    /// <summary>
    /// ReadTcOffset is the only one of these reads that this class invokes, through the delegate
    /// queued by ClearTcOffset; the others are left for subclasses to call.
    /// </summary>
    protected abstract void ReadSystemFailure(NetworkNode node);

    protected abstract void ReadSystemFailurePageStart(NetworkNode node);

    protected abstract void ReadFlexTuneProperties(NetworkNode node);

    protected abstract void ReadTcOffset(NetworkNode node);

    /// <summary>
    /// Receives the byte array passed to QueueValues unchanged; the byte layout of the listed
    /// values is decided entirely by the subclass.
    /// </summary>
    protected abstract void WriteValues(byte[] values, NetworkNode node);

    /// <summary>
    /// Receives the array given to QueueTcOffsetValues as is; nothing here checks its length or
    /// content.
    /// </summary>
    protected abstract void WriteTcOffset(byte[] values, NetworkNode node);

    /// <summary>
    /// Message handling hooks; this class does not route messages among them, so a subclass decides
    /// how a message reaches the status, response or error handler.
    /// </summary>
    protected abstract void ProcessMessage(CommunicationMessage message);

    protected abstract void ProcessStatusMessage(CommunicationMessage message);

    protected abstract void ProcessResponseMessage(CommunicationMessage message);

    protected abstract void ProcessErrorMessage(CommunicationMessage message);

    /// <summary>
    /// Initializes a new instance of the <see 
    /// cref="TunableWhiteScript"/>.
    /// </summary>
    /// <param name="commManager">A communication manager.</param>
    protected TunableWhiteScript(ICommunicationManager commManager)
        : base(commManager)
    {
        // Every table except DutyCycles follows one pattern: the FeatureData key, the table name
        // and its single column name are the same constant. Code can therefore index a table and
        // its column with one name.
        DataTable dataTable = new DataTable(TunableWhite.ConfigurationMethod);
        // ConfigurationMethod and LightOutputOverTc are stored as byte, while most other settings
        // use ushort, so rows must supply values that convert to these types.
        dataTable.Columns.Add(TunableWhite.ConfigurationMethod, typeof(byte));
        FeatureData.Add(TunableWhite.ConfigurationMethod, dataTable);

        DataTable dataTableCoolX = new DataTable(TunableWhite.CoolX);
        dataTableCoolX.Columns.Add(TunableWhite.CoolX, typeof(ushort));
        FeatureData.Add(TunableWhite.CoolX, dataTableCoolX);

        DataTable dataTableCoolY = new DataTable(TunableWhite.CoolY);
        dataTableCoolY.Columns.Add(TunableWhite.CoolY, typeof(ushort));
        FeatureData.Add(TunableWhite.CoolY, dataTableCoolY);

        DataTable dataTableWarmPhysicalCoolest = new DataTable(TunableWhite.TcPhysicalCoolest);
        dataTableWarmPhysicalCoolest.Columns.Add(TunableWhite.TcPhysicalCoolest, typeof(ushort));
        FeatureData.Add(TunableWhite.TcPhysicalCoolest, dataTableWarmPhysicalCoolest);

        DataTable dataTableCoolRatedLm = new DataTable(TunableWhite.CoolRatedLm);
        dataTableCoolRatedLm.Columns.Add(TunableWhite.CoolRatedLm, typeof(ushort));
        FeatureData.Add(TunableWhite.CoolRatedLm, dataTableCoolRatedLm);

        DataTable dataTableCoolRatedCurrent = new DataTable(TunableWhite.CoolRatedCurrent);
        dataTableCoolRatedCurrent.Columns.Add(TunableWhite.CoolRatedCurrent, typeof(ushort));
        FeatureData.Add(TunableWhite.CoolRatedCurrent, dataTableCoolRatedCurrent);

        DataTable dataTableWarmX = new DataTable(TunableWhite.WarmX);
        dataTableWarmX.Columns.Add(TunableWhite.WarmX, typeof(ushort));
        FeatureData.Add(TunableWhite.WarmX, dataTableWarmX);

        DataTable dataTableWarmY = new DataTable(TunableWhite.WarmY);
        dataTableWarmY.Columns.Add(TunableWhite.WarmY, typeof(ushort));
        FeatureData.Add(TunableWhite.WarmY, dataTableWarmY);

        DataTable dataTableWarmPhysicalWarmest = new DataTable(TunableWhite.TcPhysicalWarmest);
        dataTableWarmPhysicalWarmest.Columns.Add(TunableWhite.TcPhysicalWarmest, typeof(ushort));
        FeatureData.Add(TunableWhite.TcPhysicalWarmest, dataTableWarmPhysicalWarmest);

        DataTable dataTableWarmRatedLm = new DataTable(TunableWhite.WarmRatedLm);
        dataTableWarmRatedLm.Columns.Add(TunableWhite.WarmRatedLm, typeof(ushort));
        FeatureData.Add(TunableWhite.WarmRatedLm, dataTableWarmRatedLm);

        DataTable dataTableWarmRatedCurrent = new DataTable(TunableWhite.WarmRatedCurrent);
        dataTableWarmRatedCurrent.Columns.Add(TunableWhite.WarmRatedCurrent, typeof(ushort));
        FeatureData.Add(TunableWhite.WarmRatedCurrent, dataTableWarmRatedCurrent);

        DataTable dataTableLightOutputOverTc = new DataTable(TunableWhite.LightOutputOverTc);
        dataTableLightOutputOverTc.Columns.Add(TunableWhite.LightOutputOverTc, typeof(byte));
        FeatureData.Add(TunableWhite.LightOutputOverTc, dataTableLightOutputOverTc);

        DataTable dataTablePowerOnTc = new DataTable(TunableWhite.PowerOnTc);
        dataTablePowerOnTc.Columns.Add(TunableWhite.PowerOnTc, typeof(ushort));
        FeatureData.Add(TunableWhite.PowerOnTc, dataTablePowerOnTc);

        DataTable dataTableCoolAOC = new DataTable(TunableWhite.CoolAOC);
        dataTableCoolAOC.Columns.Add(TunableWhite.CoolAOC, typeof(ushort));
        FeatureData.Add(TunableWhite.CoolAOC, dataTableCoolAOC);

        DataTable dataTableWarmAOC = new DataTable(TunableWhite.WarmAOC);
        dataTableWarmAOC.Columns.Add(TunableWhite.WarmAOC, typeof(ushort));
        FeatureData.Add(TunableWhite.WarmAOC, dataTableWarmAOC);

        // DutyCycles is the one table with two columns, a byte for DutyCycle and a ushort for
        // Mirek, so a single row carries both values; adding to or reordering these columns
        // changes what any row written to this table must supply.
        DataTable dataTableDutyCycles = new DataTable(TunableWhite.DutyCycles);

        dataTableDutyCycles.Columns.Add(TunableWhite.DutyCycle, typeof(byte));
        dataTableDutyCycles.Columns.Add(TunableWhite.Mirek, typeof(ushort));

        FeatureData.Add(TunableWhite.DutyCycles, dataTableDutyCycles);

        DataTable dataTableTcCoolest = new DataTable(TunableWhite.TcCoolest);
        dataTableTcCoolest.Columns.Add(TunableWhite.TcCoolest, typeof(ushort));
        FeatureData.Add(TunableWhite.TcCoolest, dataTableTcCoolest);

        DataTable dataTableTcWarmest = new DataTable(TunableWhite.TcWarmest);
        dataTableTcWarmest.Columns.Add(TunableWhite.TcWarmest, typeof(ushort));
        FeatureData.Add(TunableWhite.TcWarmest, dataTableTcWarmest);

        DataTable dataTableSystemFailureTc = new DataTable(TunableWhite.SystemFailureTc);
        dataTableSystemFailureTc.Columns.Add(TunableWhite.SystemFailureTc, typeof(ushort));

        FeatureData.Add(TunableWhite.SystemFailureTc, dataTableSystemFailureTc);

        DataTable dataTableTcOffset = new DataTable(TunableWhite.TcOffset);
        // TcOffset is the one signed 16-bit column, so unlike the ushort settings it can hold
        // negative values such as -100.
        dataTableTcOffset.Columns.Add(TunableWhite.TcOffset, typeof(short));

        FeatureData.Add(TunableWhite.TcOffset, dataTableTcOffset);

        DataTable dataTableFlexTuneProperties = new
            DataTable(TunableWhite.FlexTuneProperties);
        // FlexTuneProperties is held as a 32-bit int rather than one of the 8- or 16-bit types
        // used elsewhere.
        dataTableFlexTuneProperties.Columns.Add(TunableWhite.FlexTuneProperties, 
            typeof(int));

        FeatureData.Add(TunableWhite.FlexTuneProperties, dataTableFlexTuneProperties);
    }

    #region Discovery

    /// <summary>
    /// Clears the stored color temperature offset and queues a read of the
    /// color temperature offset values from a node.
    /// </summary>
    /// <param name="node">A node.</param>
    internal void ClearTcOffset(NetworkNode node)
    {
        // The table is emptied at call time, but the read that refills it only runs later when the
        // queued action executes. Between the two, readers of TcOffset see no rows.
        FeatureData[TunableWhite.TcOffset].Clear();
        // The action is queued under the TcOffsetValues key, not the TcOffset table key, and with
        // the Uninitialized status, unlike the two write methods below, which pass FromNWK.
        QueueAction(delegate()
            {
                ReadTcOffset(node);
            }, TunableWhite.TcOffsetValues, ReadWriteStatus.Uninitialized, node);
    }

    /// <summary>
    /// Queues a write of COOLX, COOLY, COOLRATEDLM, COOLRATEDCURRENT, WARMX, WARMY,
    /// WARMRATEDLM, WARMRATEDCURRENT, TC_PHYSICAL_CP, TC_PHYSICAL_WP.
    /// </summary>
    /// <param name="values">The values to write.</param>
    /// <param name="node">The node to which the command is sent.</param>
    internal void QueueValues(byte[] values, NetworkNode node)
    {
        // The delegate captures the array reference, not a copy, so any change the caller makes to
        // values before the action runs is what WriteValues sends.
        QueueAction(delegate()
            {
                WriteValues(values, node);
            }
        , TunableWhite.Values, ReadWriteStatus.FromNWK, node);
    }

    /// <summary>
    /// Queues a write of the color temperature offset values.
    /// </summary>
    /// <param name="values">A list of color temperature offset values.</param>
    /// <param name="node">The node to which the command is sent.</param>
    internal void QueueTcOffsetValues(byte[] values, NetworkNode node)
    {
        // This shares the TcOffsetValues key with the read queued by ClearTcOffset but passes
        // FromNWK. The same captured-array rule applies: the caller should not reuse values until
        // the write has run.
        QueueAction(delegate()
            {
                WriteTcOffset(values, node);
            }
        , TunableWhite.TcOffsetValues, ReadWriteStatus.FromNWK, node);
    }

    #endregion Discovery
} // End TunableWhiteScript class.
