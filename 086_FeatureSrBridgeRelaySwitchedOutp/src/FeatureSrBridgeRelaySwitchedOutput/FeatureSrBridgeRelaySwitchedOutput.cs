/*
 * Exposes the relay switched-output feature as a plugin and moves its single relay-behavior byte
 * between the view model, saved feature data and the device. The plugin hands out a RelayScript,
 * the view model and a SrBridgeRelayDataHandler. The handler reads and writes through the script's
 * queued operations and copies received values from the script's table into TempModel. Saved data
 * and device reads both carry the byte as a one-row, one-column DataTable, and the RelayBehavior
 * key names the item, the table and the column alike.
 */
using CommLayer;
using CommLayerInterface;
using DeviceLayerInterface;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using FeatureSrBridgeRelaySwitchedOutput;
using NetworkLayout;
using Utility;

namespace FeatureSrBridgeRelaySwitchedOutput
{
    public class FeatureSrBridgeRelaySwitchedOutput : IFeaturePlugin
    {
        public string FeatureId => FeatureSet.SrBridgeRelaySwitchedOutput.FeatureId;
        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            // Only script id "8.0.4" is known; any other id yields null, so callers must cope with
            // having no script.
            switch (scriptId)
            {
                case "8.0.4": return new RelayScript(commManager);
                default: return null;
            }
        }

        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, object specialParametersObject = null)
        {
            // The featureId and readableName arguments are not used; the id and short name always
            // come from FeatureSet.
            return new SrBridgeRelaySwitchedOutputViewModel(FeatureSet.SrBridgeRelaySwitchedOutput.FeatureId, FeatureSet.SrBridgeRelaySwitchedOutput.ShortName, featureVersion);
        }

        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel,
            NetworkNode readNode = null)
        {
        }

        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null)
        {
            // The as-cast yields null when the view model is of another type.
            return new SrBridgeRelayDataHandler(viewModel as SrBridgeRelaySwitchedOutputViewModel);
        }
    }
}

internal class SrBridgeRelayDataHandler : FeatureDataHandlerBase, IFileDataHandler
{
    public SrBridgeRelayDataHandler(FeatureViewModel viewModel) : base(viewModel, FeatureSet.SrBridgeRelaySwitchedOutput)
    { }

    private SrBridgeRelaySwitchedOutputViewModelData RelayModel => (SrBridgeRelaySwitchedOutputViewModelData)Model;
    private SrBridgeRelaySwitchedOutputViewModelData TempRelayModel => (SrBridgeRelaySwitchedOutputViewModelData)TempModel;

    public FeatureData GetFeatureData(bool allowSaving)
    {
        FeatureData data = new FeatureData(FeatureId, Model.FeatureIdExtension, Model.FeatureVersion);
        // An invalid model is reported, and the FeatureData is still returned, with no items
        // rather than null.
        if (!RelayModel.IsValid)
        {
            string message = string.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, FeatureId);
            string exception = null;
            InvokeErrorMessage(message, exception);
            return data;
        }

        // When saving is not allowed, the result carries only the id, extension and version.
        if (allowSaving)
        {
            System.Data.DataTable relayTable = new System.Data.DataTable(FeatureSet.SrBridgeRelaySwitchedOutput.RelayBehavior);
            relayTable.Columns.Add(FeatureSet.SrBridgeRelaySwitchedOutput.RelayBehavior, typeof(byte));
            // For example, a RelayBehavior of 1 becomes a single row holding the byte 1, which
            // SetFeatureData later reads back from row 0.
            relayTable.Rows.Add(RelayModel.RelayBehavior.Value);

            FeatureItemData itemData = new FeatureItemData
            {
                ItemName = FeatureSet.SrBridgeRelaySwitchedOutput.RelayBehavior,
                FeatureData = relayTable
            };

            data.ItemData.Add(itemData.ItemName, itemData);
        }

        return data;
    }

    public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
    {
        if (!data.ItemData.ContainsKey(FeatureSet.SrBridgeRelaySwitchedOutput.RelayBehavior))
        {
            string message = string.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, FeatureId);
            string exception = null;
            InvokeErrorMessage(message, exception);
            return null;
        }

        // The new values go into a clone, so the live model is left unchanged and the caller
        // receives the loaded values as the return value.
        SrBridgeRelaySwitchedOutputViewModelData relayModel = (SrBridgeRelaySwitchedOutputViewModelData)RelayModel.Clone();
        if (allowLoadingConfiguration)
        {
            FeatureItemData itemData = data.ItemData[FeatureSet.SrBridgeRelaySwitchedOutput.RelayBehavior];
            // The table must have a row and the cell must hold a boxed byte, or the indexer or the
            // cast throws.
            relayModel.RelayBehavior.Value = (byte)itemData.FeatureData.Rows[0][FeatureSet.SrBridgeRelaySwitchedOutput.RelayBehavior];
        }

        relayModel.Validate();
        return relayModel;
    }

    public bool IsDataValidForSaving()
    {
        return Model.IsValid;
    }

    public override void ReadConfiguration()
    {
        RelayScriptBase script = (RelayScriptBase)Script;
        ExecuteReadWriteFunction(() => script.QueueReadRelayBehavior(ReadNode), FeatureSet.SrBridgeRelaySwitchedOutput.RelayBehavior);
    }

    public override void WriteConfiguration()
    {
        RelayScriptBase script = (RelayScriptBase)Script;
        // The value is copied into the array at this point, so later edits to the model do not
        // change what the queued write sends.
        byte[] data = { RelayModel.RelayBehavior.Value };
        ExecuteReadWriteFunction(() => script.QueueWriteRelayBehavior(data, WriteNode), FeatureSet.SrBridgeRelaySwitchedOutput.RelayBehavior);
    }

    public override void HandleFeatureDataReceived(string featureName)
    {
        // Received values go into TempModel rather than Model, and row 0 is the value the read
        // callback added after QueueReadRelayBehavior cleared the table.
        if (featureName == FeatureSet.SrBridgeRelaySwitchedOutput.RelayBehavior)
        {
            System.Data.DataTable table = Script.GetData(featureName);
            TempRelayModel.RelayBehavior.Value = (byte)table.Rows[0][FeatureSet.SrBridgeRelaySwitchedOutput.RelayBehavior];
        }
    }
}
