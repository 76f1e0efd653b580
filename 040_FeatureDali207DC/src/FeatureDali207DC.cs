/*
 * Acts as this feature's plugin entry point, which the host reaches through IFeaturePlugin. It
 * reports the feature id taken from FeatureSet.Dali207DC. It then creates the script, view model
 * and data handler objects for that feature, and hands view-model setup to
 * Dali207DCViewModelInitializer.
 */
using DeviceLayerInterface;
using DeviceLayerInterface.FeatureProperties;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Utility;

namespace FeatureDali207DC
{
    public class FeatureDali207DC : IFeaturePlugin
    {
        public string FeatureId => FeatureSet.Dali207DC.FeatureId;

        public FeatureScript GetScript(string scriptId, CommLayer.ICommunicationManager commManager, object specialParametersObject = null)
        {
            switch (scriptId)
            {
                // Only the id "Version1" produces a script; any other id returns null.
                case "Version1":
                    return new Dali207DCScriptV1(commManager);

                default:
                    return null;
            }
        }

        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, object specialParametersObject = null)
        {
            // Ignores the featureId, readableName and special-parameter arguments and always takes
            // the id and short name from FeatureSet.Dali207DC.
            return new Dali207DCViewModel(FeatureSet.Dali207DC.FeatureId, FeatureSet.Dali207DC.ShortName, featureVersion);
        }

        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
            // Throws if viewModel is null or is not Dali207DCViewModelData.
            Dali207DCViewModelInitializer.Init(properties, viewModel);
        }

        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null)
        {
            // Builds the handler from the view model alone and ignores the feature set and
            // privileges arguments.
            return new Dali207DCDataHandler(viewModel);
        }
    }
}
