/*
 * Plugs the wired scene feature into the host through IFeaturePlugin, answering for
 * FeatureSet.ActiLumeWiredScene by building its script, view model and data handler and by filling
 * in defaults. GetScript and GetViewModel both return null unless a special parameters object is
 * supplied. GetDataHandler casts its argument with as, so it expects the view model type that
 * GetViewModel builds.
 */
using Utility;
using FeatureGenerics.Interfaces;
using FeatureGenerics.ViewModel;
using FeatureGenerics.Scripts;
using CommLayer;
using DeviceLayerInterface;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using NetworkLayout;
using FeatureActiLume.ViewModel;

namespace FeatureActiLume
{
    public class FeatureActiLumeWiredScene : IFeaturePlugin
    {
        public string FeatureId
        {
            get { return FeatureSet.ActiLumeWiredScene.FeatureId; }
        }

        /// <summary>
        /// The id is compared with a string that StringTable looks up by number. A missing
        /// parameters object or any other id gives null, and the parameters object is handed to the
        /// script whole.
        /// </summary>
        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, dynamic specialParametersObject = null)
        {
            if (specialParametersObject == null)
                return null;

            if (scriptId == StringTable.Get(14630))
                return new ActiLumeWiredSceneScript(commManager, specialParametersObject);

            return null;
        }

        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, dynamic specialParametersObject = null)
        {
            if (specialParametersObject == null) return null;
            // A parameters object without SceneId or FullFunctionality makes the run-time binder
            // throw; that exception is caught below, so the caller gets null instead.
            try
            {
                // The parameters object is dynamic, so its SceneId and FullFunctionality members
                // are bound only at run time; its SceneId is passed twice, as scene and extension.
                return new ActiLumeWiredSceneViewModel(FeatureSet.ActiLumeWiredScene.FeatureId,
                                                        FeatureSet.ActiLumeWiredScene.ShortName,
                                                        (int)specialParametersObject.SceneId,
                                                        (bool)specialParametersObject.FullFunctionality,
                                                        featureVersion,
                                                        (int?)specialParametersObject.SceneId);
            }
            catch (Microsoft.CSharp.RuntimeBinder.RuntimeBinderException)
            {
                return null;
            }
        }

        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
            // Default values come from ActiLumeDefaultsApplier, and readNode, which may be null,
            // is passed on as it is.
            ActiLumeDefaultsApplier.ApplyDefaults(properties, viewModel, readNode);
        }

        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = default, PrivilegesData privilegesData = null)
        {
            return new ActiLumeWiredSceneDataHandler(viewModel as ActiLumeWiredSceneViewModel);
        }
    }
}
