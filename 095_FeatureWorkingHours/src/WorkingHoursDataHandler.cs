using DeviceLayerInterface;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using FeatureWorkingHours;
using NetworkLayout;
using System.Data;
using System.Linq;
using Utility;

/// <summary>
/// Moves the working-hours value between device scripts, the view model and saved feature data
/// tables.
/// </summary>
internal class WorkingHoursDataHandler : FeatureDataHandlerBase, IFileDataHandler
{
    public WorkingHoursDataHandler(WorkingHoursViewModel model) : base(model, FeatureSet.WorkingHours)
    {

    }

    #region Properties
    /// <summary>
    /// These casts assume the model and temp model are WorkingHoursViewModelData and throw
    /// otherwise.
    /// </summary>
    private WorkingHoursViewModelData ModelTyped => (WorkingHoursViewModelData)Model;

    private WorkingHoursViewModelData ModelTempTyped => (WorkingHoursViewModelData)TempModel;
    #endregion

    #region Public Methods
    /// <summary>
    /// Determines whether [is data valid for saving].
    /// </summary>
    /// <returns></returns>
    public bool IsDataValidForSaving()
    {
        return Model.IsValid;
    }
    #endregion

    #region IFileDataHandler

    /// <summary>
    /// Gets the feature data.
    /// </summary>
    /// <param name="allowSaving">if set to <c>true</c> [allow saving].</param>
    /// <returns></returns>
    public FeatureData GetFeatureData(bool allowSaving)
    {
        FeatureData data = new FeatureData(FeatureId, Model.FeatureIdExtension, Model.FeatureVersion);

        if (Model is WorkingHoursViewModel currentModel)
        {
            // An invalid model still returns a FeatureData, but with no item in it, so a later
            // load of that data fails the item check in SetFeatureData.
            if (!currentModel.IsValid)
            {
                // ERROR: The feature is not valid
                InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, FeatureId));
                return data;
            }

            // The saved table layout has to match what SetFeatureData reads: one int column named
            // FeatureSet.WorkingHours.Value holding one row.
            DataTable newTable = new DataTable();

            newTable.Columns.Add(FeatureSet.WorkingHours.Value, typeof(int));

            FeatureItemData item = new FeatureItemData
            {
                FeatureData = newTable
            };


            // Set item name to value
            item.ItemName = FeatureSet.WorkingHours.Value;

            data.ItemData.Add(item.ItemName, item);

            newTable.Rows.Add(currentModel.WorkingHours.Value);
        }

        return data;
    }

    /// <summary>
    /// Sets the feature data.
    /// </summary>
    /// <param name="data">The data.</param>
    /// <param name="allowLoadingEnabled">if set to <c>true</c> [allow loading enabled].</param>
    /// <param name="allowLoadingConfiguration">if set to <c>true</c> [allow loading configuration].</param>
    /// <returns></returns>
    public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
    {
        DataTable table;

        if (!data.ItemData.ContainsKey(FeatureSet.WorkingHours.Value))
        {
            // ERROR: Indicated item name is not in data
            InvokeErrorMessage($"{nameof(SetFeatureData)}: View Model does not contain item {FeatureSet.WorkingHours.Value} to get {FeatureId} data");
            return null;
        }

        // Edits go into a clone, so the live model stays untouched until the caller applies the
        // returned one.
        WorkingHoursViewModelData dest = Model.Clone() as WorkingHoursViewModelData;

        // With configuration loading off, the clone keeps the current value and only gets
        // validated again.
        if (allowLoadingConfiguration)
        {
            table = data.ItemData[FeatureSet.WorkingHours.Value].FeatureData;

            // Only the first row is read; an empty table throws here, and a DBNull cell throws
            // inside Field<int>.
            dest.WorkingHours.Value = table.Rows[0].Field<int>(FeatureSet.WorkingHours.Value);
        }

        dest.Validate();

        return dest;
    }
    #endregion IFileDataHandler

    #region Read

    /// <summary>
    /// Reads the configuration.
    /// </summary>
    public override void ReadConfiguration()
    {
        ExecuteReadWriteFunction(() => NodeCommandReadWorkingHours(), FeatureSet.WorkingHours.Value);
    }

    /// <summary>
    /// Reads the working hours from the read node.
    /// </summary>
    private void NodeCommandReadWorkingHours()
    {
        ((WorkingHoursScript)Script).ReadHours(ReadNode);
    }


    #endregion

    #region Write

    /// <summary>
    /// Writes the configuration.
    /// </summary>
    public override void WriteConfiguration()
    {
        WorkingHoursScript script = (WorkingHoursScript)Script;
        // The value is taken from the current model when the queued write runs.
        ExecuteReadWriteFunction(() => script.WriteHours(ModelTyped.WorkingHours.Value, WriteNode), FeatureSet.WorkingHours.Value);
    }

    #endregion Write

    #region Process Messages
    /// <summary>
    /// Handles the feature data received.
    /// </summary>
    /// <param name="featureName">Name of the feature.</param>
    public override void HandleFeatureDataReceived(string featureName)
    {
        if (featureName == FeatureSet.WorkingHours.Value)
        {
            DataTable table = Script.GetData(featureName);

            // The received value goes into the temp model, not the live one, and it expects at
            // least one row in the script table.
            ModelTempTyped.WorkingHours.Value = table.Rows[0].Field<int>(FeatureSet.WorkingHours.Value);
        }
    }
    #endregion
}
