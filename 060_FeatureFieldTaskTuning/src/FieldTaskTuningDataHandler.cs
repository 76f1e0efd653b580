/*
 * Moves the single integer tuning value between the view model, saved feature data and the device.
 * SetFeatureData loads the value into a cloned model, and GetFeatureData saves it back as a
 * one-column, one-row table under the same item name. ReadConfiguration and WriteConfiguration
 * queue device work on the script. HandleFeatureDataReceived then copies a received value into
 * TempModel, not Model.
 */
using System.Data;

using FeatureFieldTaskTuning;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using Utility;

internal class FieldTaskTuningDataHandler : FeatureDataHandlerBase, IFileDataHandler
{
    public FieldTaskTuningDataHandler(FeatureViewModel viewModel) : base(viewModel, FeatureSet.FieldTaskTuning) { }

    /// <summary>
    /// Both properties cast the base-class models to this feature's model type, so the cast throws
    /// if the base holds another model type.
    /// </summary>
    private FieldTaskTuningViewModelData Model { get { return (FieldTaskTuningViewModelData)base.Model; } }
    private FieldTaskTuningViewModelData TempModel { get { return (FieldTaskTuningViewModelData)base.TempModel; } }

    public bool IsDataValidForSaving()
    {
        return Model.IsValid;
    }

    public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
    {
        // When the item is missing, an error message is raised and null is returned instead of a
        // model.
        if (!data.ItemData.ContainsKey(FeatureSet.FieldTaskTuning.FieldTaskTuningValue))
        {
            string readableText = string.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, FeatureId);
            string invariantText = null;
            InvokeErrorMessage(readableText, invariantText);
            return null;
        }

        // The clone keeps the current Model unchanged; the caller gets the new model and decides
        // whether to adopt it.
        FieldTaskTuningViewModelData newModel = (FieldTaskTuningViewModelData)Model.Clone();

        FeatureItemData featureItem = data.ItemData[FeatureSet.FieldTaskTuning.FieldTaskTuningValue];
        // Only the first row is read, so an empty table throws here rather than reporting an
        // error.
        newModel.FieldTaskTuningValue.Value = featureItem.FeatureData.Rows[0].Field<int>(FeatureSet.FieldTaskTuning.FieldTaskTuningValue);

        // Validation runs, but an invalid model is still returned; its state shows in IsValid.
        newModel.Validate();
        return newModel;
    }

    public FeatureData GetFeatureData(bool allowSaving)
    {
        FeatureData data = new FeatureData(FeatureId, Model.FeatureIdExtension, Model.FeatureVersion);

        // An invalid model raises an error but still returns the FeatureData, with no items
        // instead of null.
        if (!Model.IsValid)
        {
            string readableText = string.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, FeatureId);
            string invariantText = null;
            InvokeErrorMessage(readableText, invariantText);
            return data;
        }

        FeatureItemData fieldTaskTuning = new FeatureItemData();
        fieldTaskTuning.FeatureData = PersistFieldTaskTuning();
        fieldTaskTuning.ItemName = FeatureSet.FieldTaskTuning.FieldTaskTuningValue;
        data.ItemData.Add(fieldTaskTuning.ItemName, fieldTaskTuning);

        return data;
    }

    public override void ReadConfiguration()
    {
        // If the script is not a TuningValueWriter, the call returns without queueing anything or
        // reporting an error.
        if (!TestScriptType<TuningValueWriter>())
            return;

        TuningValueWriter scriptV1 = (TuningValueWriter)Script;

        ExecuteReadWriteFunction(() => scriptV1.QueueRead(ReadNode), FeatureSet.FieldTaskTuning.FieldTaskTuningValue);
    }

    public override void WriteConfiguration()
    {
        if (!TestScriptType<TuningValueWriter>())
            return;

        TuningValueWriter scriptV1 = (TuningValueWriter)Script;

        // The value comes from Model, not TempModel, and QueueWrite throws ArgumentException for
        // values outside 300 to 1000.
        ExecuteReadWriteFunction(() => scriptV1.QueueWrite(Model.FieldTaskTuningValue.Value, WriteNode), FeatureSet.FieldTaskTuning.FieldTaskTuningValue);
    }

    public override void HandleFeatureDataReceived(string featureName)
    {
        DataTable datatable = Script.GetData(featureName);

        // Data for any other feature name is ignored.
        if (featureName == FeatureSet.FieldTaskTuning.FieldTaskTuningValue)
        {
            // The received value lands in TempModel, leaving Model untouched; an empty result
            // table throws here.
            TempModel.FieldTaskTuningValue.Value = datatable.Rows[0].Field<int>(FeatureSet.FieldTaskTuning.FieldTaskTuningValue);
        }
    }

    private bool TestScriptType<T>()
    {
        return Script is T;
    }

    private DataTable PersistFieldTaskTuning()
    {
        DataTable datatable = new DataTable(FeatureSet.FieldTaskTuning.FieldTaskTuningValue);
        datatable.Columns.Add(FeatureSet.FieldTaskTuning.FieldTaskTuningValue, typeof(int));
        // The one value fills the table's single column, matching the layout SetFeatureData reads
        // back from row 0.
        datatable.Rows.Add(Model.FieldTaskTuningValue.Value);
        return datatable;
    }
}
