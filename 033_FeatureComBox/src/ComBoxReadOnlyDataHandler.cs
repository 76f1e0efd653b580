/*
 * Connects the read-only device info feature to its script and view model. ReadConfiguration
 * queues the device info read on the script. When the script reports the data,
 * HandleFeatureDataReceived copies the first table row into the temporary model. Saving and
 * loading carry no values: only the identity fields are written out, and loading returns a copy of
 * the current model.
 */
using FeatureComBox;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using Utility;

// ReSharper disable once InconsistentNaming
internal class ComBoxReadOnlyDataHandler : FeatureDataHandlerBase, IFileDataHandler
{
    internal ComBoxReadOnlyDataHandler(ComBoxReadOnlyViewModel viewModel) 
        : base(viewModel, FeatureSet.ComBoxReadOnly)
    {
    }

    private new ComBoxReadOnlyViewModelData TempModel => (ComBoxReadOnlyViewModelData)base.TempModel;

    private new ComBoxReadOnlyViewModelData Model => (ComBoxReadOnlyViewModelData)base.Model;

    public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
    {
        return (ComBoxReadOnlyViewModelData)Model.Clone();
    }

    public FeatureData GetFeatureData(bool allowSaving)
    {
        FeatureData data = new FeatureData(FeatureId, Model.FeatureIdExtension, Model.FeatureVersion);

        // An invalid model still yields the same identity-only data; the only difference is the
        // error message it raises.
        if (!Model.IsValid)
        {
            InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, FeatureId));
            return data;
        }

        return data;
    }

    public bool IsDataValidForSaving()
    {
        return Model.IsValid;
    }

    public override void ReadConfiguration()
    {
        // Read write access
        ComBoxReadOnlyScript comBoxReadOnlyScript = (ComBoxReadOnlyScript)Script;
        ExecuteReadWriteFunction(() => comBoxReadOnlyScript.QueueDeviceInfoRead(ReadNode), FeatureSet.ComBoxReadOnly.DeviceInfo);
    }

    public override void HandleFeatureDataReceived(string featureName)
    {
        // Set parameters 
        System.Data.DataTable table = Script.GetData(featureName);
        
        // Assumes the table holds at least one row, since an empty table throws here. Each column
        // holds a string, so these casts match what AddDeviceInfoRow stored.
        TempModel.CommercialDesignationLlc.Value = (string)table.Rows[0][FeatureSet.ComBoxReadOnly.CommercialDesignationLlc];
        TempModel.ModemHwSwVersion.Value = (string)table.Rows[0][FeatureSet.ComBoxReadOnly.ModemHwSwVersion];
        TempModel.CommercialDesignation10Nc.Value = (string)table.Rows[0][FeatureSet.ComBoxReadOnly.CommercialDesignation10Nc];
        TempModel.SwVersion.Value = (string)table.Rows[0][FeatureSet.ComBoxReadOnly.SwVersion];
        TempModel.CtcId.Value = (string)table.Rows[0][FeatureSet.ComBoxReadOnly.CtcId];
    }
}
