/*
 * Moves the coded light feature's single enabled flag between the view model, saved feature data
 * and the device. GetFeatureData and SetFeatureData turn the flag into, and back out of, a
 * one-row, one-column DataTable keyed by the enabled name. ReadEnabled and WriteEnabled queue
 * device work on the CodedLightScriptBase script. A value read from the device comes back through
 * HandleFeatureDataReceived into the temporary model, not the live one.
 */
using CommLayerInterface;
using DeviceLayerInterface;
using FeatureCodedLight;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using System;
using System.Data;
using Utility;

internal class CodedLightDataHandler : FeatureDataHandlerBase, IFileDataHandler
{
    public CodedLightDataHandler(FeatureViewModel viewModel) : base(viewModel, FeatureSet.CodedLight) { }

    /// <summary>
    /// The cast throws if the handler's model is not a CodedLightViewModelData, such as the
    /// CodedLightViewModel the plugin creates.
    /// </summary>
    private CodedLightViewModelData codedLightViewModel
    {
        get { return (CodedLightViewModelData)this.Model; }
    }

    private CodedLightViewModelData codedLightViewModelTemp
    {
        get { return (CodedLightViewModelData)this.TempModel; }
    }

    #region GetSetFeatureData
    public FeatureData GetFeatureData(bool allowSaving)
    {
        // Initialize FeatureData
        FeatureData FeatureData = new FeatureData(this.FeatureId, this.Model.FeatureIdExtension, this.Model.FeatureVersion);
        // Check data is valid
        if (!this.Model.IsValid)
        {
            // Show error
            string message = string.Format(
                FeatureGenerics.FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid,
                this.FeatureId);
            // An invalid model still yields a FeatureData carrying id, extension and version, but
            // with no items.
            this.InvokeErrorMessage(message);
            // End method
            return FeatureData;
        }

        // Set Enabled FeatureData
        if (allowSaving)
        {
            // Enabled
            DataTable dtFeaturesCodedLight = new DataTable(FeatureSet.CodedLight.Enabled);
            // Table and column both use the enabled name, and SetFeatureData and
            // HandleFeatureDataReceived read the value back by that column name.
            dtFeaturesCodedLight.Columns.Add(FeatureSet.CodedLight.Enabled, typeof(bool));
            dtFeaturesCodedLight.Rows.Add(this.codedLightViewModel.FeatureEnabled);
            FeatureItemData Features_CodedLight = new FeatureItemData
            {
                ItemName = FeatureSet.CodedLight.Enabled,
                FeatureData = dtFeaturesCodedLight
            };
            FeatureData.ItemData.Add(Features_CodedLight.ItemName, Features_CodedLight);
        }

        // Return feature data
        return FeatureData;
    }

    public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
    {
        // Check feature data contains the enabled item
        if (!data.ItemData.ContainsKey(FeatureSet.CodedLight.Enabled))
        {
            // Show error
            string message = String.Format(
                FeatureGenerics.FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues,
                this.FeatureId);
            this.InvokeErrorMessage(message);

            // Null tells the caller that loading failed, and the current model is left untouched.
            return null;
        }

        // Initialize variables
        var viewModel = (CodedLightViewModelData)this.codedLightViewModel.Clone();

        if (allowLoadingEnabled)
        {
            FeatureItemData feature = data.ItemData[FeatureSet.CodedLight.Enabled];
            // Only the first row is read, so an enabled item whose table has no rows would throw
            // here.
            viewModel.FeatureEnabled = (bool)feature.FeatureData.Rows[0][FeatureSet.CodedLight.Enabled];
        }

        // Validate
        viewModel.Validate();

        return viewModel;
    }

    public bool IsDataValidForSaving() { return this.Model.IsValid; }
    #endregion GetSetFeatureData

    #region ReadWrite
    public override void ReadEnabled()
    {
        // The cast throws InvalidCastException unless the handler's script derives from
        // CodedLightScriptBase.
        ExecuteReadWriteFunction(() => ((CodedLightScriptBase)Script).QueueReadNode(this.ReadNode), FeatureSet.CodedLight.Enabled);
    }

    public override void WriteEnabled()
    {
        // The value written is the live model's flag, not the temporary model's.
        ExecuteReadWriteFunction(() => ((CodedLightScriptBase)Script).QueueWriteNode(this.codedLightViewModel.FeatureEnabled, this.WriteNode), FeatureSet.CodedLight.Enabled);
    }

    public override void HandleFeatureDataReceived(string featureName)
    {
        var _tempData = Script.GetData(featureName);

        if (featureName == FeatureSet.CodedLight.Enabled)
        {
            // The device value lands in TempModel, and other feature names are ignored.
            this.codedLightViewModelTemp.FeatureEnabled = (bool)_tempData.Rows[0][FeatureSet.CodedLight.Enabled];
        }
    }
    #endregion ReadWrite
}
