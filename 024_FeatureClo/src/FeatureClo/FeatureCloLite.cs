/*
 * Plugs the CLO Lite feature into the host: it answers for the CloLite feature id, builds a
 * CloLiteViewModel and its data handler, and serves one script id.
 */
using CommLayer;
using DeviceLayerInterface;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Utility;

namespace FeatureClo
{
    public class FeatureCloLite : IFeaturePlugin
    {
        private const string LiteScriptId = "<lite script id>";

        public string FeatureId
        {
            get { return FeatureSet.CloLite.FeatureId; }
        }

        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet, PrivilegesData privilegesData = null)
        {
            // The as cast gives null when the view model is not a CloLiteViewModel, and that null
            // is passed on to the handler.
            return new CloLiteDataHandler(viewModel as CloLiteViewModel);
        }

        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            // The Lite script id maps to CloNetworkScript, the same script class FeatureClo
            // returns for its network id.
            if (scriptId == LiteScriptId)
                return new CloNetworkScript(commManager);

            return null;
        }

        public FeatureViewModel GetViewModel(int featureVersion, string featureId, string readableName, object specialParametersObject = null)
        {
            // Id and short name come from FeatureSet.CloLite; the featureId and readableName
            // arguments are not used.
            return new CloLiteViewModel(FeatureSet.CloLite.FeatureId, FeatureSet.CloLite.ShortName, featureVersion, null);
        }

        /// <summary>
        /// Device properties are not applied here, so the Lite view model keeps its constructor
        /// values.
        /// </summary>
        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
        }
    }
}
