/*
 * Connects the driver temperature protection feature to the plugin interface. It chooses a script
 * object by script id, builds a view model for a feature version, passes device properties to the
 * mapper that fills that view model, and wraps a view model in a data handler. The methods share
 * no state, and each call returns a new object.
 */
using CommLayer;
using DeviceLayerInterface;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Utility;

namespace FeatureDriverTemperatureProtection
{
    using Utility.CommunicationBase.VC;

    public class FeatureDriverTemperatureProtection : IFeaturePlugin
    {
        public string FeatureId => FeatureSet.DriverTemperatureProtection.FeatureId;

        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, 
            object specialParametersObject = null)
        {
            // Write-values requests get the base script and reset requests get the extended one;
            // any other id returns null, so callers must check the result.
            if (scriptId == Scripts.WriteDeviceValues)
            {
                return new TemperatureProtectionBase(commManager);
            }

            if (scriptId == Scripts.DeviceReset)
            {
                return new TemperatureProtectionExtended(commManager);
            }

            return null;
        }
        
        /// <summary>
        /// View Model construction
        /// </summary>
        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null,
            object specialParametersObject = null)
        {
            return new DriverTemperatureProtectionViewModel(Utility.FeatureSet.DriverTemperatureProtection.FeatureId, Utility.FeatureSet.DriverTemperatureProtection.ShortName, featureVersion);
        }

        /// <summary>
        /// View Model Data Initializatiion with Contoller's Values.
        /// </summary>
        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
            // Throws when viewModel is null or not DriverTemperatureProtectionViewModelData;
            // properties that lack the feature's interface leave the device values unread.
            DriverTemperatureViewModelMapper.ValidateAndApply(properties, viewModel);
        }

        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null,
            PrivilegesData privilegesData = null)
        {
            // If viewModel is another type, the as-cast hands null to the handler.
            return new DriverTemperatureProtectionHandler(viewModel as DriverTemperatureProtectionViewModel);
        }
    }
}
