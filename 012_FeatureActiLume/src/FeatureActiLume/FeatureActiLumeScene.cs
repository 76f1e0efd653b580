using CommLayer;
using DeviceLayerInterface;
using FeatureActiLume.DataHandler;
using FeatureActiLume.ViewModel;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Utility;

namespace FeatureActiLume
{
    /// <summary>
    /// Plug-in of the ActiLume scene feature (083 builds one per scene id), shaped like FeatureActiLumeMode.
    /// </summary>
    public class FeatureActiLumeScene : IFeaturePlugin
    {
        public string FeatureId => FeatureSet.ActiLumeScene.FeatureId;

        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            // The special parameter is the full functionality flag; without it no script is made.
            if ((dynamic)specialParametersObject == null) return null;

            switch (scriptId)
            {
                case "ActiLumeSceneScript":
                    return new ActiLumeSceneScript(commManager, (dynamic)specialParametersObject);
            }

            return null;
        }

        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null,
            string readableName = null, object specialParametersObject = null)
        {
            if ((dynamic)specialParametersObject == null) return null;

            // A parameters object lacking SceneId or FullFunctionality yields no view model.
            try
            {
                return new ActiLumeSceneViewModel(
                    FeatureSet.ActiLumeScene.FeatureId, FeatureSet.ActiLumeScene.ShortName,
                    (int)((dynamic)specialParametersObject).SceneId,
                    (bool)((dynamic)specialParametersObject).FullFunctionality, featureVersion,
                    (int?)((dynamic)specialParametersObject).SceneId);
            }
            catch (Microsoft.CSharp.RuntimeBinder.RuntimeBinderException)
            {
                return null;
            }
        }

        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
            SceneNodeBinder.BindSceneNode(properties, viewModel, readNode);
        }

        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null)
        {
            return new ActiLumeSceneDataHandler(viewModel as ActiLumeSceneViewModel);
        }
    }
}
