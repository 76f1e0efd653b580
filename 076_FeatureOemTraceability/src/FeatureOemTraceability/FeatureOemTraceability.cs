using CommLayer;
using DeviceLayerInterface;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Utility;

namespace FeatureOemTraceability
{
    /// <summary>
    /// Plug-in entry point of the OEM traceability feature (083 asks for the feature): hands out
    /// the folder's script, view model and data handler. The scripts differ by record
    /// layout (base, extended, with device UID, full); the script ids the device layer hands in come from
    /// 003's hidden capability layout, so the ids here are the script class names and any other id gets
    /// the base layout.
    /// </summary>
    public class FeatureOemTraceability : IFeaturePlugin
    {
        public string FeatureId => FeatureSet.OemTraceability.FeatureId;

        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            switch (scriptId)
            {
                case nameof(OemTraceabilityExtended):
                    return new OemTraceabilityExtended(commManager);
                case nameof(OemTraceabilityWithUid):
                    return new OemTraceabilityWithUid(commManager);
                case nameof(OemTraceabilityFull):
                    return new OemTraceabilityFull(commManager);
                default:
                    return new OemTraceabilityBase(commManager);
            }
        }

        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, object specialParametersObject = null)
        {
            return new OemTraceabilityViewModel(FeatureSet.OemTraceability.FeatureId, FeatureSet.OemTraceability.ShortName, featureVersion);
        }

        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
            OemTraceabilityPopulator.PopulateViewModel(properties, viewModel);
        }

        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null)
        {
            return new OemTraceabilityDataHandler(viewModel as OemTraceabilityViewModel);
        }
    }
}
