/*
 * Plugin entry point through which the host obtains this feature's script, view model and data
 * handler. GetViewModel always builds a DaliPowerSupplyViewModel with the feature's fixed id and
 * short name from FeatureSet. GetDataHandler wraps such a model in a DaliPowerSupplyDataHandler.
 */
using CommLayer;
using DeviceLayerInterface;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Utility;

namespace FeatureDaliPowerSupply
{
    /// <summary>
    /// Implements the <see cref="IFeaturePlugin" />.
    /// </summary>
    public class FeatureDaliPowerSupply : IFeaturePlugin
    {
        #region IFeaturePlugin implementations

        public string FeatureId => FeatureSet.DaliPowerSupply.FeatureId;

        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            // Only the script id "DaliPowerSupplyScript" is recognised; any other id yields null,
            // so callers must check the result.
            switch (scriptId)
            {
                case "DaliPowerSupplyScript":
                    return new MemoryBankAccessor(commManager);

                default:
                    return null;
            }
        }

        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, object specialParametersObject = null)
        {
            // create a new model
            var vm = new DaliPowerSupplyViewModel(FeatureSet.DaliPowerSupply.FeatureId, FeatureSet.DaliPowerSupply.ShortName, featureVersion);
            return vm;
        }

        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
        }

        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null)
        {
            // The handler expects a DaliPowerSupplyViewModel, and one returned by GetViewModel
            // meets that requirement.
            return new DaliPowerSupplyDataHandler(viewModel as DaliPowerSupplyViewModel);
        }

        #endregion
    }
}
