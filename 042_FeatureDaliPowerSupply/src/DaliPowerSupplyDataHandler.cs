/*
 * Moves the DALI power supply feature's single enabled flag between the view model, the device
 * script and saved feature files. Reads and writes are queued on the script under the Enabled item
 * name, and received values land in TempModel rather than Model. For files, GetFeatureData packs
 * the flag into a one-column, one-row table, and SetFeatureData reads that same layout back into a
 * clone of the current model.
 */
using System.Data;

using FeatureDaliPowerSupply;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using Utility;

/// <summary>
/// Implements the <see cref="FeatureDataHandlerBase" />.
/// </summary>
internal class DaliPowerSupplyDataHandler : FeatureDataHandlerBase, IFileDataHandler
{
    #region Properties

    // casted model properties
    private DaliPowerSupplyViewModelData DaliPowerSupplyModel => (DaliPowerSupplyViewModelData)Model;
    /// <summary>
    /// These casts throw InvalidCastException if Model or TempModel holds a view model of another
    /// type.
    /// </summary>
    private DaliPowerSupplyViewModelData DaliPowerSupplyTempModel => (DaliPowerSupplyViewModelData)TempModel;

    #endregion

    #region C'tors and Destructors

    public DaliPowerSupplyDataHandler(DaliPowerSupplyViewModel model) : base(model, FeatureSet.DaliPowerSupply)
    {
    }

    #endregion

    #region FeatureDataHandlerBase implementations

    public override void ReadEnabled()
    {
        ExecuteReadWriteFunction(() => ((DaliPowerSupplyScriptBase)Script).QueueReadEnabled(ReadNode), FeatureSet.DaliPowerSupply.Enabled);
    }

    public override void WriteEnabled()
    {
        // The written value comes from the live Model, not from TempModel.
        ExecuteReadWriteFunction(() => ((DaliPowerSupplyScriptBase)Script).QueueWriteEnabled(Model.FeatureEnabled, WriteNode), FeatureSet.DaliPowerSupply.Enabled);
    }

    #endregion

    #region IFileDataHandler interface

    public bool IsDataValidForSaving()
    {
        return Model.IsValid;
    }

    public FeatureData GetFeatureData(bool allowSaving)
    {
        // we need a data object to contain ONE item
        var featureData = new FeatureData(FeatureId, this.Model.FeatureIdExtension, Model.FeatureVersion);

        // An invalid model still yields a FeatureData object, but its ItemData stays empty after
        // the error is raised.
        if (!Model.IsValid)
        {
            var errorMessage = string.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, FeatureId);
            string errorHelpText = null;

            InvokeErrorMessage(errorMessage, errorHelpText);

            return featureData;
        }

        var currentFeatureItem = new FeatureItemData();

        // Example: with FeatureEnabled true, the table holds one row whose Enabled cell is true,
        // and SetFeatureData reads exactly that row back.
        var table = new DataTable();

        table.Columns.Add(FeatureSet.DaliPowerSupply.Enabled, typeof(bool));

        // add data
        table.Rows.Add(Model.FeatureEnabled);

        currentFeatureItem.ItemName = FeatureSet.DaliPowerSupply.Enabled;
        currentFeatureItem.FeatureData = table;

        featureData.ItemData.Add(currentFeatureItem.ItemName, currentFeatureItem);

        return featureData;
    }

    public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
    {
        if (!data.ItemData.ContainsKey(FeatureSet.DaliPowerSupply.Enabled))
        {
            var errorMessage = string.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, FeatureId);
            string errorHelpText = null;

            InvokeErrorMessage(errorMessage, errorHelpText);

            return null;
        }

        // Cloning leaves the current model untouched, so the caller gets a separate, validated
        // model and decides whether to apply it.
        var newModel = (DaliPowerSupplyViewModelData)this.DaliPowerSupplyModel.Clone();

        var itemData = data.ItemData[FeatureSet.DaliPowerSupply.Enabled];
        // Rows[0] requires the stored table to have at least one row with a bool in the Enabled
        // column; otherwise this throws.
        newModel.FeatureEnabled = (bool)itemData.FeatureData.Rows[0][FeatureSet.DaliPowerSupply.Enabled];

        newModel.Validate();

        return newModel;
    }

    #endregion

    #region Public methods

    public override void HandleFeatureDataReceived(string featureName)
    {
        if (featureName == FeatureSet.DaliPowerSupply.Enabled)
        {
            var data = Script.GetData(featureName);

            // The script clears this table before each queued read or write, so Rows[0] can only
            // hold data added after the latest request.
            DaliPowerSupplyTempModel.FeatureEnabled = (bool)data.Rows[0][FeatureSet.DaliPowerSupply.Enabled];
        }   
    }

    #endregion
}
