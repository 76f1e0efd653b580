using System.Data;
using FeatureAlo;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using Utility;

/// <summary>
/// ALO data handler class contains the logic to read to and write from layout
/// for its corresponding data
/// </summary>
internal class AloDataHandler : FeatureDataHandlerBase, IFileDataHandler
{
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="model">ViewModel object</param>
    public AloDataHandler(AloViewModel model)
        : base(model, FeatureSet.Alo)
    {
    }

    /// <summary>
    /// Shared counter value
    /// </summary>
    public static int SharedCount { get; set; }

    /// <summary>
    /// Configuration ViewModel data of ALO
    /// </summary>
    private AloViewModelData AloModel
    {
        get { return (AloViewModelData)Model; }
    }

    /// <summary>
    /// Temporary ViewModel data of ALO
    /// </summary>
    private AloViewModelData AloTempModel
    {
        get { return (AloViewModelData)TempModel; }
    }


    #region Overrides

    /// <summary>
    /// This method reads ALO enabled and associated reply from Script layer
    /// and updates Configuration Model, if required.
    /// </summary>
    public override void ReadEnabled()
    {
        AloFeatureScript aloScript = this.Script as AloFeatureScript;
        if (aloScript != null)
            ExecuteReadWriteFunction(() =>
            {
                aloScript.RefreshEnabled(this.ReadNode);
            }, FeatureSet.Alo.Enabled);

        PwmFeatureScriptBase aloPwmScript = this.Script as PwmFeatureScriptBase;
        if (aloPwmScript != null)
            ExecuteReadWriteFunction(() =>
            {
                aloPwmScript.ReadEnabledState(this.ReadNode);
            }, FeatureSet.Alo.Enabled);
    }

    /// <summary>
    /// This method reads ALO Configuration value and associated replies
    /// from Script layer and updates Configuration Model, if required.
    /// </summary>
    public override void ReadConfiguration()
    {
        // Value
        AloFeatureScript aloScript = this.Script as AloFeatureScript;
        if (aloScript != null)
            ExecuteReadWriteFunction(() =>
            {
                aloScript.RefreshValue(this.ReadNode);
            }, FeatureSet.Alo.Value);

        AloPwmScriptV1 aloPwmScriptV1 = this.Script as AloPwmScriptV1;
        // Everything below applies only to AloPwmScriptV1; any other script stops after the plain
        // value read above.
        if (aloPwmScriptV1 == null)
            return;

        // Auto brightness control enabled
        ExecuteReadWriteFunction(() =>
        {
            aloPwmScriptV1.ReadAocState(this.ReadNode);
        }, FeatureSet.Alo.AocEnabled);

        // Value
        ExecuteReadWriteFunction(() =>
        {
            aloPwmScriptV1.ReadValueState(this.ReadNode);
        }, FeatureSet.Alo.Value);

        // PWM attributes
        ExecuteReadWriteFunction(() =>
        {
            aloPwmScriptV1.ReadPwmState(this.ReadNode);
        }, FeatureSet.Alo.PwmCtrl);
    }

    /// <summary>
    /// This method writes ALO Configuration and associated request to Script layer.
    /// </summary>
    public override void WriteConfiguration()
    {
        bool isAloWrite = AloModel.IsAloWrite;
        bool enabled = (this.AloModel.FeatureEnabled);
        int aloValue = AloModel.AloValue.Value;

        AloFeatureScript aloScript = this.Script as AloFeatureScript;
        if (aloScript != null)
            ExecuteReadWriteFunction(() =>
            {
                aloScript.QueueWrite(enabled, aloValue, this.WriteNode);
            }, FeatureSet.Alo.Value);

        AloPwmScriptV1 aloPwmScriptV1 = this.Script as AloPwmScriptV1;
        if (aloPwmScriptV1 == null)
            return;

        // AloPwmScriptV1 also receives the value with its range. If it derives from
        // AloFeatureScript, the value is queued twice.
        ExecuteReadWriteFunction(() =>
        {
            aloPwmScriptV1.SetValueWithRange(enabled, aloValue, this.WriteNode);
        }, FeatureSet.Alo.Value);

        // PWM attributes are written here only when the change does not come from ALO itself
        if (!isAloWrite)
            ExecuteReadWriteFunction(() =>
            {
                // AloModel is read when the delegate runs, not captured earlier. The PWM write
                // therefore sends the model's AocEnabled and PwmWidth at that moment.
                aloPwmScriptV1.SetPwmState(AloModel.AocEnabled, AloModel.PwmWidth, this.WriteNode);
            }, FeatureSet.Alo.PwmCtrl);
    }


    /// <summary>
    /// This method reads the ALO data reply received from layout
    /// and updates configuration Model and backup Model accordingly.
    /// </summary>
    /// <param name="featureName">Feature to be handled (Eg: Alo).</param>
    public override void HandleFeatureDataReceived(string featureName)
    {
        if (featureName == FeatureSet.Alo.Enabled)
        {
            // Enabled and value replies update the temporary model only during an ALO write; the
            // PWM reply below uses the opposite condition.
            if (AloTempModel.IsAloWrite)
            {
                DataTable aloNodeData = Script.GetData(featureName);
                // This assumes the reply table has at least one row and a bool in the Enabled
                // column. An empty table or a DBNull cell throws here.
                AloTempModel.FeatureEnabled = (bool)aloNodeData.Rows[0][FeatureSet.Alo.Enabled];
            }
        }

        if (featureName == FeatureSet.Alo.Value)
        {
            if (AloTempModel.IsAloWrite)
            {
                DataTable aloValueNodeData = Script.GetData(featureName);
                AloTempModel.AloValue.Value = (int)aloValueNodeData.Rows[0][FeatureSet.Alo.Value];
            }
        }

        // The PWM reply fills three items from three separate tables, and the period is read
        // first. If the width or enabled table is missing or empty, the period has already been
        // applied.
        if (featureName == FeatureSet.Alo.PwmCtrl)
            if (!AloTempModel.IsAloWrite)
            {
                // PWM Period
                DataTable pwmctrlNodeData = Script.GetData(FeatureSet.Alo.PwmPeriod);
                AloTempModel.PwmPeriod = (int)pwmctrlNodeData.Rows[0][FeatureSet.Alo.PwmPeriod];

                // PWM Width
                pwmctrlNodeData = Script.GetData(FeatureSet.Alo.PwmPulseWidth);
                AloTempModel.PwmWidth = (int)pwmctrlNodeData.Rows[0][FeatureSet.Alo.PwmPulseWidth];

                // PWM Enabled
                pwmctrlNodeData = Script.GetData(FeatureSet.Alo.PwmEnabled);
                AloTempModel.PwmEnabled = (bool)pwmctrlNodeData.Rows[0][FeatureSet.Alo.PwmEnabled];
            }

        // Auto-brightness replies update the temporary model whatever the ALO write flag says.
        if (featureName == FeatureSet.Alo.AocValue)
        {
            DataTable aocValueNodeData = Script.GetData(featureName);

            AloTempModel.AocValue = (int)aocValueNodeData.Rows[0][FeatureSet.Alo.AocValue];
        }

        if (featureName == FeatureSet.Alo.AocEnabled)
        {
            DataTable pwmctrlNodeData = Script.GetData(featureName);
            bool autoBrightnessCtrlEn = (bool)pwmctrlNodeData.Rows[0][FeatureSet.Alo.AocEnabled];

            // Auto brightness control
            AloTempModel.AocEnabled = autoBrightnessCtrlEn;
        }
    }

    #endregion

    #region public methods

    /// <summary>
    /// This method checks whether ALO ViewModel is valid for saving when user press 'Save'
    /// </summary>
    /// <returns>Returns true if ViewModel is valid for saving, otherwise false</returns>
    public bool IsDataValidForSaving()
    {
        return Model.IsValid;
    }


    /// <summary>
    /// This method retrieves ALO FeatureData from Configuration ViewModel.
    /// </summary>
    /// <param name="allowSaving">Indicates whether feature data can be saved, using this method.</param>
    public FeatureData GetFeatureData(bool allowSaving)
    {
        FeatureData featureData =
            new FeatureData(FeatureId, Model.FeatureIdExtension, Model.FeatureVersion);

        // An invalid model still returns a FeatureData with its ids but no items. Callers receive
        // no null and get an error message instead.
        if (Model.IsValid)
        {
            // Store values in data table
            DataTable aloValueDataTable = new DataTable(FeatureSet.Alo.Value);
            aloValueDataTable.Columns.Add(FeatureSet.Alo.Value, typeof(int));
            // Only the value and the enabled state are saved. PWM and auto-brightness settings are
            // not stored, and SetFeatureData rebuilds them on load.
            aloValueDataTable.Rows.Add(AloModel.AloValue.Value);

            FeatureItemData aloValueItemData = new FeatureItemData();
            aloValueItemData.ItemName = FeatureSet.Alo.Value;
            aloValueItemData.FeatureData = aloValueDataTable;
            // Dictionary.Add throws on a duplicate key, so each item name may appear only once per
            // FeatureData.
            featureData.ItemData.Add(aloValueItemData.ItemName, aloValueItemData);

            // Store values in data table
            DataTable enabledColDataTable = new DataTable(FeatureSet.Alo.Enabled);
            enabledColDataTable.Columns.Add(FeatureSet.Alo.Enabled, typeof(bool));
            enabledColDataTable.Rows.Add(Model.FeatureEnabled);

            FeatureItemData enabledItemData = new FeatureItemData();
            enabledItemData.ItemName = FeatureSet.Alo.Enabled;
            enabledItemData.FeatureData = enabledColDataTable;
            featureData.ItemData.Add(enabledItemData.ItemName, enabledItemData);
        }
        else
        {
            // Indicate the user that error has occurred while saving the data.
            string errorMsg = string.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid,
                FeatureId);
            InvokeErrorMessage(errorMsg, null);
        }

        // Return the data table, which contains the Configuration ViewModel values
        return featureData;
    }

    /// <summary>
    /// This method sets all the values of FeatureData which includes as FeatureDataTable
    /// to the ViewModel corresponding to the FeatureId.
    /// </summary>
    /// <param name="data">Complete set of values to be used to update the ViewModel.</param>
    /// <param name="allowLoadingEnabled">Get a value indicating whether feature enabled value
    /// can be loaded from feature data.</param>
    /// <param name="allowLoadingConfiguration">Get a value indicating whether feature configuration
    /// value can be loaded from feature data.</param>
    /// <returns>FeatureViewModel corresponding to the Id</returns>
    public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
    {
        // If Feature value or the Enabled items is not available, then show warning and exit the method.
        if (data.ItemData.ContainsKey(FeatureSet.Alo.Enabled) == false ||
            data.ItemData.ContainsKey(FeatureSet.Alo.Value) == false)
        {
            string errorMsg =
                string.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, FeatureId);

            InvokeErrorMessage(errorMsg, null);
            // A null return means nothing was loaded, and the current model stays as it was.
            return null;
        }

        // Changes go to a clone, so the live model changes only if the caller accepts the returned
        // view model.
        AloViewModelData viewModel = (AloViewModelData)Model.Clone();

        if (allowLoadingEnabled)
        {
            FeatureItemData enabledColItemData = data.ItemData[FeatureSet.Alo.Enabled];
            viewModel.FeatureEnabled = (bool)enabledColItemData.FeatureData.Rows[0][FeatureSet.Alo.Enabled];
        }

        if (allowLoadingConfiguration)
            if (data.ItemData.ContainsKey(FeatureSet.Alo.Value))
            {
                FeatureItemData aloItemData = data.ItemData[FeatureSet.Alo.Value];
                viewModel.AloValue.Value = (int)aloItemData.FeatureData.Rows[0][FeatureSet.Alo.Value];
                // PWM is switched on exactly when auto-brightness is on, since no PWM state is
                // saved in the file.
                viewModel.PwmEnabled = viewModel.AocEnabled;
                // The width is derived after PwmEnabled and the value are set, because it is
                // computed from the view model passed in.
                viewModel.PwmWidth = AloUtility.CalculatePwmWidthValue(viewModel);
            }
        // Validation runs even when neither flag loads anything, so the returned clone always
        // carries a fresh validity state.
        viewModel.Validate();
        return viewModel;
    }

    #endregion
}
