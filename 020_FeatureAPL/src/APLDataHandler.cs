using System;
using System.Linq;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using Utility;
using System.Data;
using NetworkLayout;
using FeatureGenerics.Scripts;
using CommLayer;
using FeatureGenerics.ViewModel;
using FeatureAPL;

/// <summary>
/// Feature data handler for the Apl setting. It moves one int value between the view model, saved
/// feature data and the device script, all under the FeatureSet.Apl.Value key.
/// </summary>
internal class APLDataHandler : FeatureDataHandlerBase, IFileDataHandler
{
    public APLDataHandler(APLViewModel viewModel)
        : base(viewModel, FeatureSet.Apl)
    {
    }

    /// <summary>
    /// Model corresponding to the currently loaded values over the network
    /// </summary>
    private APLViewModelData APLViewModel
    {
        get
        {
            // Throws InvalidCastException if the base model is not an APLViewModelData.
            return (APLViewModelData)Model;
        }
    }

    /// <summary>
    /// Model corresponding to the last requested values by the user. 
    /// </summary>
    private APLViewModelData APLViewModelTemp
    {
        get
        {
            return (APLViewModelData)TempModel;
        }
    }

    #region Save methods

    /// <summary>
    /// Returns whether data present in the view model is valid for saving
    /// </summary>
    /// <returns></returns>
    public bool IsDataValidForSaving()
    {
        return Model.IsValid;
    }

    /// <summary>
    /// Gets data corresponding to the feature from view model and updates it in featureData object, provided allowSaving
    /// is true
    /// </summary>
    /// <param name="allowSaving">A flag indicating whether data from the viewModel should be used for updating feature data or not</param>
    public FeatureData GetFeatureData(bool allowSaving)
    {
        // Always returns a FeatureData, even when nothing is saved; then ItemData stays empty and
        // callers cannot tell why.
        FeatureData featureData = new FeatureData(FeatureId, Model.FeatureIdExtension, Model.FeatureVersion);

        // If view model is valid, fill DataTable with the updated values
        if (APLViewModel.IsValid)
        {
            if (allowSaving)
            {
                // The table, its column and the item key all share the FeatureSet.Apl.Value name,
                // and SetFeatureData reads it back by that same name.
                FeatureItemData itemdata = default(FeatureItemData);
                {
                    // Prepare DataTable corresponding to feature Add  
                    System.Data.DataTable APLData = new System.Data.DataTable(FeatureSet.Apl.Value);
                    // Add columns through code						
                    APLData.Columns.Add(FeatureSet.Apl.Value, typeof(int));

                    // Added Row through code
                    APLData.Rows.Add(new object[] { APLViewModel.APLValue.Value });

                    // Prepare and add corresponding feature item data to featureData
                    itemdata = new FeatureItemData() { ItemName = FeatureSet.Apl.Value, FeatureData = APLData };
                    // Dictionary.Add throws on a duplicate key, but featureData is new here, so
                    // the key can only be added once.
                    featureData.ItemData.Add(itemdata.ItemName, itemdata);
                };
            }
        }
        else
        {
            // An invalid model gives a warning and an empty FeatureData, not an exception.
            InvokeErrorMessage(ResourceStrings.LookupString(18646), null);
        }
        return featureData;
    }
    #endregion

    /// <summary>
    /// Method to prepare and return a view model containing the loaded feature data
    /// </summary>
    /// <param name="data">Data from the product to be set in the view model</param>
    /// <param name="allowLoadingEnabled">Whether allowed to load enabled feature status</param>
    /// <param name="allowLoadingConfiguration">Whether allowed to load configuration</param>
    /// <returns></returns>
    public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
    {
        // A missing Apl item stops loading and returns null even when configuration loading is
        // off, so callers must handle null.
        if (!data.ItemData.ContainsKey(FeatureSet.Apl.Value))
        {
            InvokeErrorMessage(string.Format(FeatureGenerics.FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, FeatureId));
            return null;
        }
        // Works on a clone so a failed or partial load leaves the live model unchanged.
        APLViewModelData viewModel = (APLViewModelData)APLViewModel.Clone();

        // If configuration loading required, update val w configuration data
        if (allowLoadingConfiguration)
        {
            // Always true here, since the guard above already returned when the key was absent.
            if (data.ItemData.ContainsKey(FeatureSet.Apl.Value))
            {
                FeatureItemData itemData = data.ItemData[FeatureSet.Apl.Value];
                // Takes only the first row. An empty table throws IndexOutOfRangeException, and a
                // non-int cell throws InvalidCastException.
                viewModel.APLValue.Value = (int)itemData.FeatureData.Rows[0][FeatureSet.Apl.Value];
            }
        }
        // The clone is validated before it is returned, so its IsValid shows the loaded value.
        viewModel.Validate();
        return viewModel;
    }

    #region Network operation methods
    /// <summary>
    /// Module called to read configuration over the network
    /// </summary>
    public override void ReadConfiguration()
    {
        APLScriptBase APLScript;

        // A script of any other type is skipped with no read and no error.
        var script = Script as APLScriptBase;
        if (script != null)
        {
            APLScript = script;
            ExecuteReadWriteFunction(() => APLScript.ReadNodeValue(ReadNode), FeatureSet.Apl.Value);
        }
    }

    /// <summary>
    /// Module called to write configuration over the network
    /// </summary>
    public override void WriteConfiguration()
    {
        APLScriptBase script;

        var script1 = Script as APLScriptBase;
        if (script1 != null)
        {
            script = script1;

            {
                // Sends the value from the loaded model (APLViewModel), not from the temp model.
                ExecuteReadWriteFunction(() => script.WriteNodeValue(APLViewModel.APLValue.Value, WriteNode), FeatureSet.Apl.Value);
            }

        }
    }

    /// <summary>
    /// Method called when a feature value is received from Network from dbfeaturedata
    /// </summary>
    /// <param name="featureName"></param>
    public override void HandleFeatureDataReceived(string featureName)
    {
        // Incoming values are ignored while IsAPLWrite is set on the temp model, so received data
        // does not overwrite a pending user value.
        if (featureName == FeatureSet.Apl.Value && !APLViewModelTemp.IsAPLWrite)
        {
            DataTable dt = Script.GetData(featureName);
            // Field<int> throws on DBNull; an empty table throws on Rows[0].
            APLViewModelTemp.APLValue.Value = dt.Rows[0].Field<int>(FeatureSet.Apl.Value);
        }
    }


    #endregion

}

/// <summary>
/// Class for validating data being used in loading/saving methods
/// </summary>
static class APLViewModelValidator
{
    /// <summary>
    /// Validates data corresponding to loading methods
    /// </summary>
    /// <param name="viewModel">View model of feature to be validated</param>
    /// <exception cref="System.ArgumentException">
    /// Thrown if viewModel passed is not of this feature or is of an unexpected format
    /// </exception>
    internal static void ValidateAplViewModel(FeatureViewModel viewModel)
    {
        if (viewModel == null)
        {
            throw new ArgumentException(FeatureGenericStrings.Validator_ViewModelIsNull);
        }
        else if (!(viewModel is APLViewModelData))
        {
            throw new ArgumentException(string.Format(FeatureGenericStrings.Validator_IncorrectModelProvided, ResourceStrings.LookupString(18621)));
        }
    }

    /// <summary>
    /// Validates data corresponding to saving methods
    /// </summary>
    /// <param name="viewModel">View model of feature to be validated</param>
    /// <exception cref="System.ArgumentException">
    /// Thrown if viewModel passed is not of this feature or is of an unexpected format
    /// </exception>
    internal static void ValidateAplModelForWrite(FeatureViewModel viewModel)
    {
        if (viewModel == null)
        {
            throw new ArgumentException(FeatureGenericStrings.Validator_ViewModelIsNull);
        }
        else if (!(viewModel is APLViewModelData))
        {
            throw new ArgumentException(string.Format(FeatureGenericStrings.Validator_IncorrectModelProvided, ResourceStrings.LookupString(18572)));
        }
    }

}
