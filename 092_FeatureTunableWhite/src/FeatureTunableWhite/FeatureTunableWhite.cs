/*
 * Serves as the tunable-white feature's plugin entry point. It maps two script ids to controller
 * and command scripts and chooses the view model and data handler classes by feature version.
 * Version 1 gets TunableWhiteViewModel and TunableWhiteDataHandler2. Any other version gets the
 * without-DALI209 view model and TunableWhiteDataHandler.
 */
using CommLayer;
using DeviceLayerInterface;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Utility;

namespace FeatureTunableWhite
{
    public class FeatureTunableWhite : IFeaturePlugin
    {
        public string FeatureId => FeatureSet.TunableWhite.FeatureId;

        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            // The id match is an exact, case-sensitive string comparison.
            if (scriptId == "XXX_READ_WRITE_PARAMETER_SCRIPT_TO_DO_XXX")
            {
                return new TunableWhiteController(commManager);
            }
            if (scriptId == "XXX_UPDATE_STATUS_SCRIPT_TO_DO_XXX")
            {
                return new TunableWhiteCommands(commManager);
            }

            // Any unmatched script id yields null, so callers must check the result.
            return null;
        }

        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, object specialParametersObject = null)
        {
            if (featureVersion == 1)
            {
                // The view model always gets the fixed FeatureSet id and short name; the featureId
                // and readableName arguments are not used.
                return new TunableWhiteViewModel(FeatureSet.TunableWhite.FeatureId, FeatureSet.TunableWhite.ShortName, featureVersion);
            }
            
            return new TunableWhiteWithoutDALI209ViewModel(FeatureSet.TunableWhite.FeatureId, FeatureSet.TunableWhite.ShortName, featureVersion);
        }

        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
            // Both version paths end in the same binder call.
            if (viewModel.FeatureVersion == 1)
            {
                TunableWhitePropertyBinder.BindFeatureModel(properties, viewModel);
                return;
            }

            TunableWhitePropertyBinder.BindFeatureModel(properties, viewModel);
        }

        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null)
        {
            if (viewModel.FeatureVersion == 1)
            {
                return new TunableWhiteDataHandler2(viewModel);
            }

            return new TunableWhiteDataHandler(viewModel);
        }
        
    }
}
