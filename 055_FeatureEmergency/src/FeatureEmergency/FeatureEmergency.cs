/*
 * Connects the emergency feature to the generic plugin framework. It picks a script by string ID,
 * creates the view model, fills a view model from device properties through
 * EmergencyPropertiesMapper, and builds a data handler over a view model.
 */
using CommLayer;
using DeviceLayerInterface;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Utility;

namespace FeatureEmergency
{
    public class FeatureEmergency : IFeaturePlugin
    {
        public string FeatureId => FeatureSet.Emergency.FeatureId;

        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager,
            object specialParametersObject = null)
        {
            // Any unrecognised ID, including null, falls through to a null return.
            if (scriptId == "ScriptDiscovery")
            {
                return new LightingBankReader(commManager);
            }

            if (scriptId == "ScriptBatteryTestStatus")
            {
                return new LightingBankMaintenance(commManager);
            }

            if (scriptId == "ScriptConfiguration")
            {
                return new LightingBankWriter(commManager);
            }

            return null;
        }

        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null,
            object specialParametersObject = null)
        {
            // The featureId and readableName arguments are ignored; the ID and short name always
            // come from FeatureSet.Emergency.
            return new EmergencyViewModel(FeatureSet.Emergency.FeatureId, FeatureSet.Emergency.ShortName,
                featureVersion);
        }

        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel,
            NetworkNode readNode = null)
        {
            // The mapper throws when viewModel is null or not EmergencyViewModelData.
            EmergencyPropertiesMapper.ApplyDeviceProperties(properties, viewModel);
        }

        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null,
            PrivilegesData privilegesData = null)
        {
            // The as-cast hands the handler null when viewModel is not an EmergencyViewModel.
            return new EmergencyDataHandler(viewModel as EmergencyViewModel);
        }
    }
}
