/*
 * Connects the TxPower feature to the generic feature framework. It hands out a script for the
 * TXPOWER script id, a view model, a validation step and a data handler, all keyed to the same
 * TxPower feature id.
 */
using DeviceLayerInterface;
using NetworkLayout;
using Utility;
using CommLayer;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using FeatureGenerics.DataHandler;

namespace FeatureTxPower
{
    public class FeatureTxPower : IFeaturePlugin
    {
        public string FeatureId => FeatureSet.TxPower.FeatureId;

        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            switch (scriptId)
            {
                case FeatureScript.TXPOWER:
                    return new TxPowerMemoryBankHandler(commManager);
                // Any other script id yields null, so callers have to handle a missing script.
                default:
                    return null;
            }
        }

        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, object specialParametersObject = null)
        {
            // The featureId and readableName arguments are ignored: the id and short name come
            // from FeatureSet.TxPower, and only the version is passed through.
            return new TxPowerViewModel(
                FeatureSet.TxPower.FeatureId,
                FeatureSet.TxPower.ShortName,
                featureVersion);
        }

        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkLayout.NetworkNode readNode = null)
        {
            TxPowerValidator.ValidateModel(properties, viewModel);
        }

        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null)
        {
            return new TxPowerDataHandler(viewModel);
        }
    }
}
