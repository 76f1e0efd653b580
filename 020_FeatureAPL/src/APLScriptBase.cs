using System;
using CommLayer;
using NetworkLayout;
using System.Data;
using Utility;
using CommLayerInterface;
using FeatureGenerics.Scripts;

/// <summary>
/// Base for device scripts of the Apl feature. It owns the single-column int table that subclasses
/// fill through AppendValueRow.
/// </summary>
abstract class APLScriptBase : FeatureScript
{
    #region Constructor
    /// <summary>
    /// Constructor for APLScriptBase
    /// </summary>
    /// <param name="CommManager">Communication Manager object</param>
    protected APLScriptBase(ICommunicationManager commManager)
        : base(commManager)
    {
        //Create the corresponding feature data DataTable from FeatureSet such that it acts as a reference to the table being used in the script

        // Create a new DataTable named after the FeatureSet's Apl value parameter
        DataTable featureApl = new DataTable(FeatureSet.Apl.Value);
        // Associate it with the feature data dictionary maintained inside the parent class
        FeatureData.Add(FeatureSet.Apl.Value, featureApl);

        // Add columns through code
        featureApl.Columns.Add(FeatureSet.Apl.Value, typeof(int));
    }

    #endregion

    /// <summary>
    /// Reads feature data from product over network
    /// </summary>
    /// <param name="node">Node to get data from</param>
    internal void ReadNodeValue(NetworkNode node)
    {
        //Clear previous set of values from the data table
        FeatureData[FeatureSet.Apl.Value].Clear();

        // The table is cleared first, so after the queued read it holds only rows added for this
        // request.
        QueueAction(() => this.ReadFromDevice(node), FeatureSet.Apl.Value, ReadWriteStatus.Read, node);
    }

    /// <summary>
    /// Method to write Feature configuration over the network
    /// </summary>
    /// <param name="node">Node to write data to</param>
    internal void WriteNodeValue(int APLValue, NetworkNode node)
    {
        // Zero is allowed and negatives are rejected before anything is queued, so a bad value
        // never reaches the device and the table keeps its old rows.
        if (APLValue < 0)
        {
            throw new ArgumentException(
                string.Format(FeatureGenerics.FeatureGenericStrings.Script_FeatureValueNotWithinRange, ResourceStrings.LookupString(18582), ResourceStrings.LookupString(18529)));
        }

        //Clear previous set of values from the data table
        FeatureData[FeatureSet.Apl.Value].Clear();

        // Method queued to write feature data over the network
        QueueAction(() => this.OnValueWritten(APLValue, node), FeatureSet.Apl.Value, ReadWriteStatus.Write, node);
    }

    /// <summary>
    /// Internal method used to add data for Feature Apl to the DataTable
    /// </summary>
    /// <param name="APLValue">Value for Feature Apl</param>
    protected void AppendValueRow(int APLValue)
    {
        // The table is registered in the constructor, so this lookup always finds it. Each call
        // adds one row, and readers use only row 0.
        DataRowCollection row_Apl = FeatureData[FeatureSet.Apl.Value].Rows;
        row_Apl.Add(new object[] { APLValue });
    }

    /// <summary>
    /// Subclasses must read the device and store results through AppendValueRow.
    /// </summary>
    protected abstract void ReadFromDevice(NetworkNode node);
    /// <summary>
    /// Runs through QueueAction for the write; the value given has already passed the range check.
    /// </summary>
    protected abstract void OnValueWritten(int value, NetworkNode node);
    protected abstract void ProcessMessage(CommunicationMessage message);
}
