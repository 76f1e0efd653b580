/*
 * Acts as the factory that plugs the self-contained emergency feature into the plugin framework,
 * building its view model, a data handler bound to that model, and its single script.
 */
using Utility;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using CommLayer;
using DeviceLayerInterface;

namespace FeatureSelfContainedEmergency
{
    public class FeatureSelfContainedEmergency : IFeaturePlugin
    {
        public string FeatureId => FeatureSet.SelfContainedEmergency.FeatureId;

        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null)
        {
            // The as cast passes null when the view model is of another type; featureSet and
            // privilegesData are not used.
            return new SelfContainedEmergencyDataHandler(viewModel as SelfContainedEmergencyViewModel);
        }

        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            // Only this exact, case-sensitive script id yields a script; any other id falls
            // through to null.
            if (scriptId == "ReadSelfContainedEmergencyFeature")
                return new EmergencyBatteryHandler(commManager);

            return null;
        }

        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, object specialParametersObject = null)
        {
            // The featureId and readableName arguments are ignored, so id and short name come from
            // FeatureSet.
            return new SelfContainedEmergencyViewModel(
                FeatureSet.SelfContainedEmergency.FeatureId, 
                FeatureSet.SelfContainedEmergency.ShortName, 
                featureVersion
            );
        }

        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkLayout.NetworkNode readNode = null)
        {
            FeatureViewModelInitializer.Initialize(properties, viewModel);
        }
    }
}
