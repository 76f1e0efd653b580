/*
 * Serves as the plugin entry point for the interface selection feature, supplying its view model,
 * data handler and device script. A host would typically call GetViewModel first, then
 * InitializeViewModel with the device properties, and then GetDataHandler with that same view
 * model. GetScript builds the script that the data handler uses for device reads and writes. The
 * view model is always created with this feature's own id and short name.
 */
using CommLayer;
using DeviceLayerInterface;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using FeatureInterfaceSelection;
using NetworkLayout;
using Utility;

namespace FeatureInterfaceSelection
{
    public partial class FeatureInterfaceSelection : IFeaturePlugin
    {
        public string FeatureId
        {
            get
            {
                return FeatureSet.InterfaceSelection.FeatureId;
            }
        }

        /// <summary>
        /// The `as` cast passes null to the handler when the view model is not an
        /// InterfaceSelectionViewModel. The featureSet and privilegesData arguments are not used.
        /// </summary>
        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null)
        {
            return new InterfaceSelectionDataHandler(viewModel as InterfaceSelectionViewModel);
        }

        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            // Only the one matching script id produces a script, and any other id returns null, so
            // callers must check for null.
            switch (scriptId)
            {
                case ScriptId:
                    {
                        return new InterfaceSelectionScript(commManager);
                    }
                default:
                    {
                        return null;
                    }
            }
        }

        /// <summary>
        /// The featureId, readableName and special-parameter arguments are ignored, and only
        /// featureVersion comes from the caller.
        /// </summary>
        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, object specialParametersObject = null)
        {
            return new InterfaceSelectionViewModel(FeatureSet.InterfaceSelection.FeatureId, FeatureSet.InterfaceSelection.ShortName, featureVersion);
        }

        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
            FeatureViewModelInitializer.ApplyViewModel(properties, viewModel);
        }
    }
}
