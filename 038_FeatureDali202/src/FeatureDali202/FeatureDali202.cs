/*
 * Exposes the Dali202 feature to the host through its plugin interface: it hands out the script,
 * view model and data handler for this feature id. The view model's id, name and version feed the
 * data handler the caller builds from it.
 */
using CommLayer;
using DeviceLayerInterface;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Utility;

namespace FeatureDali202
{
    public class FeatureDali202 : IFeaturePlugin
    {
        public string FeatureId => FeatureSet.Dali202.FeatureId;

        /// <summary>
        /// Returns null for any script id other than "ScriptDali202".
        /// </summary>
        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            if (scriptId == "ScriptDali202")
            {
                return new Dali202Script(commManager);
            }

            return null;
        }

        /// <summary>
        /// Ignores featureId, readableName and specialParametersObject; the id and short name
        /// always come from FeatureSet.Dali202.
        /// </summary>
        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, object specialParametersObject = null)
        {
            return new Dali202ViewModel(FeatureSet.Dali202.FeatureId, FeatureSet.Dali202.ShortName, featureVersion);
        }

        /// <summary>
        /// Does nothing, so the view model keeps the values it already holds.
        /// </summary>
        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
        }

        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null)
        {
            return new Dali202FeatureDataHandler(viewModel);
        }
    }
}
