/*
 * Plugs the CLO HID feature into the host: it answers for the CloHid feature id, builds a
 * CloHidViewModel and its data handler, and serves a single script id.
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
    public class FeatureCloHid : IFeaturePlugin
    {
        private const string HidScriptId = "<hid script id>";

        public string FeatureId
        {
            get { return FeatureSet.CloHid.FeatureId; }
        }

        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet, PrivilegesData privilegesData = null)
        {
            // The as cast gives null when the view model is not a CloHidViewModel, and that null
            // is what the handler receives.
            return new CloHidDataHandler(viewModel as CloHidViewModel);
        }

        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            if (scriptId == HidScriptId)
                return new CloHidScript2(commManager);

            return null;
        }

        public FeatureViewModel GetViewModel(int featureVersion, string featureId, string readableName, object specialParametersObject = null)
        {
            // Id and short name come from FeatureSet.CloHid; the featureId and readableName
            // arguments are not used.
            return new CloHidViewModel(FeatureSet.CloHid.FeatureId, FeatureSet.CloHid.ShortName, featureVersion, null);
        }

        /// <summary>
        /// Nothing is read from the device properties here, so the view model keeps the values its
        /// constructor set.
        /// </summary>
        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
        }
    }
}
