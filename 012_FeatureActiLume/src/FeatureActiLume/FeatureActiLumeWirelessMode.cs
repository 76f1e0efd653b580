using CommLayerInterface;
using DeviceLayerInterface;
using FeatureActiLume.ViewModel;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Scripts;
using FeatureGenerics.Interfaces;
using FeatureGenerics.ViewModel;
using CommLayer;
using NetworkLayout;
using Utility;

namespace FeatureActiLume
{
    /// <summary>
    /// Implementation of Actilume (Wireless) mode feature globally.
    /// Provides operations required on script and data handling level.
    /// </summary>
    public class FeatureActiLumeWirelessMode : IFeaturePlugin
    {
        public string FeatureId
        {
            get
            {
                return FeatureSet.ActiLumeWirelessMode.FeatureId;
            }
        }

        // This method returns the respective script object by accepting a
        // scriptId and CommMmanager for communication, if the scriptId is same.
        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            // Script ids are compared against StringTable entries, so the plain-text ids never
            // appear in this file.
            if (scriptId == StringTable.Get(14475))
            {
                return new ActiLumeWirelessModeScript(commManager);
            }
            else if (scriptId == StringTable.Get(14486))
            {
                return new GeneralDataFeature(commManager);
            }
            // Any other script id yields null rather than an exception.
            return null;
        }

        /// <summary>
        /// Get ViewModel currosponding to this feature.
        /// </summary>
        /// <param name="readableName">To be shown in UI, not used in framework.</param>
        /// <returns> Returns ActiLumeWirelessModeViewModel.</returns>
        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, object specialParametersObject = null)
        {
            // The parameter is bound dynamically, so the view model constructor overload is
            // resolved at run time from the object's actual type, and a mismatch fails only then.
            dynamic properties = specialParametersObject;
            if (properties == null)
            {
                // Without special parameters no view model is built, and callers must handle a
                // null result.
                return null;
            }

            // The same properties object (the mode profile id) is passed twice, once as mode and
            // once as the feature id extension.
            ActiLumeWirelessModeViewModel viewModel = new ActiLumeWirelessModeViewModel(FeatureSet.ActiLumeWirelessMode.FeatureId, FeatureSet.ActiLumeWirelessMode.ShortName, (int)properties, featureVersion, (int?)properties);
            return viewModel;
        }

        // Supported from IFeaturePlugin, it initializes the ViewModel object
        // from the device properties and the read node.
        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
            WirelessModeNodeUpdater.UpdateNodeFromModel(properties, viewModel, readNode);
        }

        // Supported from IFeaturePlugin, it will generate/supports DataHandler
        // object by accepting viewmodel
        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null)
        {
            // The as cast gives the handler null when the view model is of another type, instead
            // of throwing here.
            return new ActiLumeWirelessModeDataHandler(viewModel as ActiLumeWirelessModeViewModel);
        }
    }
}
