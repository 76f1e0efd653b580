/*
 * Moves the feature's single control-output byte between saved file data, the view model and the
 * device script. SetFeatureData turns a file record into a validated copy of the model.
 * GetFeatureData packs the current model value into a one-row table. ReadConfiguration and
 * WriteConfiguration queue script actions against the read or write node.
 * HandleFeatureDataReceived copies a value read from the device into the temporary model. The
 * ControlOutput name is used throughout as the item key, the table name and the column name.
 */
using System.Data;

using Utility;
using FeatureCodedMainsReceiver;
using FeatureGenerics;
using FeatureGenerics.ViewModel;
using FeatureGenerics.DataHandler;

internal class CodedMainsReceiverDataHandler : FeatureDataHandlerBase,
                                               IFileDataHandler
{
    #region Constructors
    public CodedMainsReceiverDataHandler(FeatureViewModel viewModel)
        : base(viewModel, FeatureSet.CodedMainsReceiver)
    {
    }
    #endregion

    #region Private Properties
    private CodedMainsReceiverViewModelData CodedMainsReceiverViewModel
    {
        get { return (CodedMainsReceiverViewModelData)Model; }
    }

    private CodedMainsReceiverViewModelData CodedMainsReceiverTempViewModel
    {
        get { return (CodedMainsReceiverViewModelData)TempModel; }
    }
    #endregion

    #region Public Methods
    public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
    {
        // A record without the ControlOutput item reports an error, and the caller gets null
        // instead of a model.
        if (!data.ItemData.ContainsKey(FeatureSet.CodedMainsReceiver.ControlOutput))
        {
            InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, FeatureId));
            return null;
        }

        // Changes go into a clone, so the live model stays as it is. The clone is what gets
        // returned.
        var tempData = (CodedMainsReceiverViewModelData)CodedMainsReceiverViewModel.Clone();

        // When configuration loading is not allowed, the returned clone keeps the current model's
        // value and is only validated.
        if (allowLoadingConfiguration)
        {
            tempData.SuspendEvents();

            FeatureItemData controlOutput = data.ItemData[FeatureSet.CodedMainsReceiver.ControlOutput];
            // Only row 0 is read, so an empty table throws here. The cast also requires the cell
            // to hold a boxed byte.
            tempData.ControlOutput.Value = (byte)controlOutput.FeatureData.Rows[0][FeatureSet.CodedMainsReceiver.ControlOutput];

            tempData.ResumeEvents();
        }

        tempData.Validate();
        return tempData;
    }

    public FeatureData GetFeatureData(bool allowSaving)
    {
        FeatureData fd = new FeatureData(FeatureId, Model.FeatureIdExtension, Model.FeatureVersion);

        // An invalid model still returns a record with its header values, but with no items. It
        // never returns null.
        if (!CodedMainsReceiverViewModel.IsValid)
        {
            InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, FeatureId));
            return fd;
        }

        // Without permission to save, the record carries only the id, extension and version.
        if (allowSaving)
        {
            var controlOutput = new DataTable(FeatureSet.CodedMainsReceiver.ControlOutput);
  
                controlOutput.Columns.Add(FeatureSet.CodedMainsReceiver.ControlOutput, typeof(byte));
    
            // The value goes into exactly one row, which is the row that SetFeatureData later
            // reads back as row 0.
            controlOutput.Rows.Add(CodedMainsReceiverViewModel.ControlOutput.Value);
    
            FeatureItemData controlOutputItemData = new FeatureItemData() { ItemName = FeatureSet.CodedMainsReceiver.ControlOutput, FeatureData = controlOutput };
    
            fd.ItemData.Add(controlOutputItemData.ItemName, controlOutputItemData);
        }

        return fd;
    }

    public bool IsDataValidForSaving()
    {
        return Model.IsValid;
    }
    #endregion

    #region Protected Methods
    public override void HandleFeatureDataReceived(string featureName)
    {
        if (featureName == FeatureSet.CodedMainsReceiver.ControlOutput)
        {
            // The script's table is cleared before each queued read, so row 0 holds the value from
            // the latest read.
            DataTable dt = Script.GetData(FeatureSet.CodedMainsReceiver.ControlOutput);
            // The value goes to the temporary model, not to the live model.
            CodedMainsReceiverTempViewModel.ControlOutput.Value = dt.Rows[0].Field<byte>(FeatureSet.CodedMainsReceiver.ControlOutput);
        }
    }

    public override void ReadConfiguration()
    {
        // The cast throws unless the assigned script derives from CodedMainsReceiverScriptBase.
        var script = (CodedMainsReceiverScriptBase)Script;

        ExecuteReadWriteFunction(() => script.QueueReadNode(ReadNode), FeatureSet.CodedMainsReceiver.ControlOutput);
    }

    public override void WriteConfiguration()
    {
        var script = (CodedMainsReceiverScriptBase)Script;
        // The byte is copied into a local before queueing. The queued lambda therefore writes this
        // value even if the model changes before the action runs.
        byte data = CodedMainsReceiverViewModel.ControlOutput.Value;
        
        ExecuteReadWriteFunction(() => script.QueueWriteNode(data, WriteNode), FeatureSet.CodedMainsReceiver.ControlOutput);
    }
    #endregion
}
