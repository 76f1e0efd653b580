/*
 * Plugs the Dali207 feature into the host through IFeaturePlugin, handing out its script, view
 * model, initializer and data handler. GetScript recognises only Dali207.DefaultScriptVersion and
 * returns null for any other id. GetViewModel always uses Dali207.FeatureId and Dali207.ShortName,
 * passing only featureVersion through from its arguments.
 */
using DeviceLayerInterface;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using Utility;
using static Utility.FeatureSet;
using CommLayer;
using NetworkLayout;

namespace FeatureDali207
{
    public class FeatureDali207 : IFeaturePlugin
    {
        public string FeatureId => Dali207.FeatureId;
        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            if (scriptId == Dali207.DefaultScriptVersion)
            {
                return new Dali207ScriptV1(commManager);
            }

            return null;
        }

        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, object specialParametersObject = null)
        {
            return new Dali207ViewModel(Dali207.FeatureId, Dali207.ShortName, featureVersion);
        }

        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
            Dali207ViewModelInitializer.Init(properties, viewModel);
        }

        /// <summary>
        /// featureSet and privilegesData are not passed on; the handler is built from the view
        /// model alone.
        /// </summary>
        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null)
        {
            return new Dali207DataHandler(viewModel);
        }
    }
}
