using System;
using System.Data;
using CommLayer;
using CommLayerInterface;
using FeatureGenerics.Scripts;
using NetworkLayout;
using Utility;

/// <summary>
/// This class contains the Eol feature script
/// </summary>
internal abstract class EolScript : FeatureScript
{
    /// <summary>
    /// Written values must be whole multiples of this factor, so 1,500 is accepted and 1,250 is
    /// rejected.
    /// </summary>
    private const int VALUE_MULTIPLY_FACTOR = 500;
    /// <summary>
    /// Upper bound of the hour value, itself a multiple of 500 (255 steps of 500).
    /// </summary>
    private const int MAX_EOL_VALUE = 127500;

    /// <summary>
    /// Initializes the given scripts
    /// </summary>
    protected EolScript(ICommunicationManager commManager)
        : base(commManager)
    {
        // create the data tables
        DataTable enabledDataTable = new DataTable(FeatureSet.Eol.Enabled);
        // One table per setting, each keyed by its feature-set name, so a read or write on one
        // setting never clears the other.
        DataTable valueDataTable = new DataTable(FeatureSet.Eol.Value);

        // The column name equals the table name; rows added later must match this type, bool here
        // and int for the value table.
        enabledDataTable.Columns.Add(FeatureSet.Eol.Enabled, typeof(bool));
        valueDataTable.Columns.Add(FeatureSet.Eol.Value, typeof(int));

        // add the data tables to the feature data dictionary
        FeatureData.Add(FeatureSet.Eol.Enabled, enabledDataTable);
        // Dictionary.Add throws on a duplicate key, so both keys must be distinct and this
        // constructor runs once per instance.
        FeatureData.Add(FeatureSet.Eol.Value, valueDataTable);
    }

    /// <summary>
    /// Gets the default step size
    /// </summary>
    protected int DefaultStepSize
    {
        // Must stay equal to the view model's step size, or checks here and in the UI disagree.
        get { return VALUE_MULTIPLY_FACTOR; }
    }

    /// <summary>
    /// Reads the EOL enabled status
    /// </summary>
    internal void QueueEnabledRead(NetworkNode node)
    {
        // clear enabled data
        FeatureData[FeatureSet.Eol.Enabled].Clear();

        // queue the get eol operation
        QueueAction(() => ProcessNode(node), FeatureSet.Eol.Enabled, ReadWriteStatus.GetValue, node);
    }

    /// <summary>
    /// Queued by QueueEnabledRead; the implementation is expected to fill the enabled table through
    /// AddEnabledRow.
    /// </summary>
    protected abstract void ProcessNode(NetworkNode node);

    /// <summary>
    /// Activates the EOL
    /// </summary>
    internal void QueueEnabledWrite(bool enabled, NetworkNode node)
    {
        // clear enabled data
        FeatureData[FeatureSet.Eol.Enabled].Clear();

        // queue the set eol operation
        QueueAction(() => SetEnabledOnNode(enabled, node), FeatureSet.Eol.Enabled, ReadWriteStatus.SetValue, node);
    }

    /// <summary>
    /// Activates the EOL
    /// </summary>
    protected abstract void SetEnabledOnNode(bool enabled, NetworkNode node);

    /// <summary>
    /// Reads the EOl Value
    /// </summary>
    internal void QueueValueRead(NetworkNode node)
    {
        // clear value data
        FeatureData[FeatureSet.Eol.Value].Clear();

        // queue the get eol value operation
        QueueAction(() => ReleaseNode(node), FeatureSet.Eol.Value, ReadWriteStatus.GetValue, node);
    }

    /// <summary>
    /// Queued by QueueValueRead; the implementation is expected to fill the value table through
    /// AddValueRow.
    /// </summary>
    protected abstract void ReleaseNode(NetworkNode node);

    /// <summary>
    /// Sets the EOl
    /// </summary>
    internal void QueueValueWrite(int eolValue, NetworkNode node)
    {
        // Range is checked before the step, so 128,000 is reported as out of range rather than as
        // a bad step.
        if (eolValue < 0)
        {
            // throw exception
            throw new ArgumentException(
                string.Format(
                    FeatureGenerics.FeatureGenericStrings.Script_FeatureValueNotWithinRange,
                    ResourceStringLoader.GetString(20165),
                    ResourceStringLoader.GetString(20030) + MAX_EOL_VALUE));
        }
        else if (eolValue > MAX_EOL_VALUE)
        {
            // Both bounds give the same message, naming the feature and the maximum.
            throw new ArgumentException(
                string.Format(
                    FeatureGenerics.FeatureGenericStrings.Script_FeatureValueNotWithinRange,
                    ResourceStringLoader.GetString(20165),
                    ResourceStringLoader.GetString(20030) + MAX_EOL_VALUE));
        }

        // Sanity check on given eol value:
        // value must be a multiple of the step size
        if (eolValue % DefaultStepSize != 0)
        {
            // Zero passes this check, since 0 % 500 is 0; the table is cleared only after every
            // check passes, so a rejected value leaves old data in place.
            throw new ArgumentException(string.Format(FeatureEol.Strings.libEOL_InvalidEOLStepSize,
                DefaultStepSize));
        }

        // Clear feature data
        FeatureData[FeatureSet.Eol.Value].Clear();
        
        // finally queue the set operation
        QueueAction(() => SetValueOnNode(eolValue, node), FeatureSet.Eol.Value, ReadWriteStatus.SetValue, node);
    }

    /// <summary>
    /// Adds the EOL value to the data table
    /// </summary>
    protected void AddValueRow(int eolValue)
    {
        // One int cell per row in the single column built by the constructor.
        FeatureData[FeatureSet.Eol.Value].Rows.Add(eolValue);
    }

    /// <summary>
    /// Only called with a value that is already checked for range and step.
    /// </summary>
    protected abstract void SetValueOnNode(int value, NetworkNode node);

    /// <summary>
    /// Adds the EOL enabled status to the data table
    /// </summary>
    protected void AddEnabledRow(bool enabled)
    {
        // One bool cell per row in the single column built by the constructor.
        FeatureData[FeatureSet.Eol.Enabled].Rows.Add(enabled);
    }

    /// <summary>
    /// Receives eol responses
    /// </summary>
    protected abstract void HandleMessage(CommunicationMessage message);

    /// <summary>
    /// Sends eol responses received events
    /// </summary>
    protected abstract void HandleAckMessage(CommunicationMessage message);
}
