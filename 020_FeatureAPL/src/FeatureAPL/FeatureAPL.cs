/*
 * Plugin entry for the APL feature: it reports the feature id and hands out the APL script, view
 * model and data handler. It delegates view-model initialization from device properties to
 * APLViewModelInitializer.
 */
using CommLayer;
using DeviceLayerInterface;
using FeatureGenerics;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using NetworkLayout;
using FeatureGenerics.ViewModel;
using Utility;
using DeviceLayerInterface.FeatureProperties;
using FeatureGenerics.Validator;
using FeatureGenerics.DataHandler;

namespace FeatureAPL
{
    public class FeatureAPL : IFeaturePlugin
    {                        
        #region Interface Functions

        public string FeatureId { get { return FeatureSet.Apl.FeatureId; } }

        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            // Only this script id is served; any other id returns null.
            if (scriptId == "FEATURE_APL_SCRIPT")
            {
                return new ConfigDevice(commManager);
            }

            return null;
        }

        /// <summary>
        /// The featureId and readableName arguments are not used; the id and short name always come
        /// from FeatureSet.Apl.
        /// </summary>
        public FeatureGenerics.ViewModel.FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, object specialParametersObject = null)
        {
            //Parameters are: featureId, readableName, FeatureVersion
            return new APLViewModel(FeatureSet.Apl.FeatureId, FeatureSet.Apl.ShortName, featureVersion);
        }

        public void InitializeViewModel(IDeviceProperties properties, FeatureGenerics.ViewModel.FeatureViewModel viewModel, NetworkNode readNode = null)
        {
            APLViewModelInitializer.InitializeFromProperties(properties, viewModel);
        }

        public FeatureDataHandlerBase GetDataHandler(FeatureGenerics.ViewModel.FeatureViewModel viewModel, Utility.IFeatures featureSet = null, PrivilegesData privilegesData = null)
        {
            // The "as" cast yields null for anything that is not APLViewModel, including a plain
            // APLViewModelData such as one produced by Clone, so the handler would then receive
            // null.
            return new APLDataHandler((viewModel as APLViewModel));
        }
        #endregion
    }
}
