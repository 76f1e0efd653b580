/*
 * Turns the view model's single integer AloMin value into a one-row DataTable package for saving,
 * and turns such a package back into a validated copy of the model when loading. It also sends
 * device reads and writes through the feature's script, and stores values received from the device
 * in the temporary model. The script must be an AloMinScript, because both ReadConfiguration and
 * WriteConfiguration cast it to that type.
 */
using System.Data;
using FeatureAloMin;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using Utility;

#pragma warning disable RECS0017 // Possible compare of value type with 'null'

#region Data handler

/// <summary>
/// The handler responsible for saving and loading files for <see cref="AloMinViewModel"/>.
/// </summary>
internal class AloMinDataHandler : FeatureDataHandlerBase, IFileDataHandler
{
    /// <summary>
    /// Instantiates new data handler, specifically associating it with upplied model instance.
    /// </summary>
    /// <param name="model">The data model to associate to the specific handler..</param>
    public AloMinDataHandler(AloMinViewModel model) : base(model, FeatureSet.AloMin)
    {
    }

    #region Auxiliaries

    /// <summary>
    /// Casts the base model to the feature's concrete data type so that AloMinValue and the feature
    /// id extension can be accessed.
    /// </summary>
    private AloMinViewModelData Model => (AloMinViewModelData)base.Model;

    private AloMinViewModelData TempModel => (AloMinViewModelData)base.TempModel;

    #endregion

    #region IFileDataHandler implementations

    /// <inheritdoc/>
    public bool IsDataValidForSaving()
    {
        return base.Model.IsValid;
    }

    /// <inheritdoc/>
    public FeatureData GetFeatureData(bool allowSaving)
    {
        //Initialize an empty data package.
        FeatureData data = new FeatureData(FeatureId, Model.FeatureIdExtension, Model.FeatureVersion);

        // An invalid model still returns a package, but one with no item data, after the error has
        // been reported.
        if (!Model.IsValid)
        {
            string errorMessage = string.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, FeatureId);
            InvokeErrorMessage(errorMessage, null);
            return data;
        }

        // The table name, the column name and the item key are all the same feature string, and
        // SetFeatureData and HandleFeatureDataReceived look the value up by that string.
        DataTable AloMinValue = new DataTable(FeatureSet.AloMin.AloMinValue);

        AloMinValue.Columns.Add(FeatureSet.AloMin.AloMinValue, typeof(int));

        AloMinValue.Rows.Add(Model.AloMinValue.Value);

        FeatureItemData AloMinValueData = new FeatureItemData()
        {
            ItemName = FeatureSet.AloMin.AloMinValue,
            FeatureData = AloMinValue,
        };

        data.ItemData.Add(AloMinValueData.ItemName, AloMinValueData);

        return data;
    }

    /// <inheritdoc/>
    public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
    {
        // A package without the AloMin item is rejected with null, and the current model is left
        // unchanged.
        if (!data.ItemData.ContainsKey(FeatureSet.AloMin.AloMinValue))
        {
            string errorMessage = string.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, FeatureId);
            InvokeErrorMessage(errorMessage, null);
            return null;
        }

        // The loaded value goes into a clone, so the live model changes only if the caller accepts
        // the returned view model.
        AloMinViewModelData tempValue = (AloMinViewModelData)Model.Clone();

        FeatureItemData AloMinValueData = data.ItemData[FeatureSet.AloMin.AloMinValue];

        // Reads only the first row and expects the stored cell to be an int.
        tempValue.AloMinValue.Value = (int)AloMinValueData.FeatureData.Rows[0][FeatureSet.AloMin.AloMinValue];

        // Validation runs after the value is set, so the returned model's validity reflects the
        // loaded value.
        tempValue.Validate();

        return tempValue;
    }

    #endregion

    #region Device loading resolution

    /// <inheritdoc/>
    public override void ReadConfiguration()
    {
        AloMinScript aloMinScript = (AloMinScript)Script;

        ExecuteReadWriteFunction(() => aloMinScript.QueueNodeApply(this.ReadNode), FeatureSet.AloMin.AloMinValue);
    }

    /// <inheritdoc/>
    public override void WriteConfiguration()
    {
        AloMinScript aloMinScript = (AloMinScript)Script;

        // The value is copied into a local before queueing, so the write uses the model value as
        // it was at the time of this call.
        int aloMinValue = Model.AloMinValue.Value;

        ExecuteReadWriteFunction(() => aloMinScript.QueueNodeValue(aloMinValue, this.WriteNode), FeatureSet.AloMin.AloMinValue);
    }

    #endregion

    #region Data receive handler

    /// <inheritdoc/>
    public override void HandleFeatureDataReceived(string featureName)
    {
        DataTable receivedData = Script.GetData(featureName);

        switch (featureName)
        {

            // The when-guard compares the name to a value that does not have to be a compile-time
            // constant.
            case string name when name == FeatureSet.AloMin.AloMinValue:
                TempModel.AloMinValue.Value = (int)receivedData.Rows[0][FeatureSet.AloMin.AloMinValue];
                break;

        }
    }

    #endregion

}

#endregion
