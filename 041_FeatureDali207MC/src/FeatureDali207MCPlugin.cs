using CommLayer;
using DeviceLayerInterface;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Utility;

namespace FeatureDali207MC
{
    public class FeatureDali207MC : IFeaturePlugin
    {
        public string FeatureId => FeatureSet.Dali207MC.FeatureId;

        /// <summary>
        /// Script ids are the script class names; an unknown id returns null.
        /// </summary>
        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            switch (scriptId)
            {
                case nameof(Dali207MCScriptV1):
                    return new Dali207MCScriptV1(commManager);
                case nameof(Dali207MCScriptV2):
                    return new Dali207MCScriptV2(commManager);
                default:
                    return null;
            }
        }

        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, object specialParametersObject = null)
        {
            return new Dali207MCViewModel(FeatureSet.Dali207MC.FeatureId, FeatureSet.Dali207MC.ShortName, featureVersion);
        }

        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
            Dali207MCViewModelInitializer.Init(properties, viewModel);
        }

        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null)
        {
            return new Dali207MCDataHandler(viewModel);
        }
    }
}
