using CommLayer;
using DeviceLayerInterface;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Utility;

namespace FeatureAocMultiChannel
{
    public class FeatureAocMultiChannel : IFeaturePlugin
    {
        public string FeatureId => FeatureSet.AocMultiChannel.FeatureId;

        /// <summary>
        /// Script ids are the script class names; an unknown id returns null.
        /// </summary>
        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            if (scriptId == nameof(AocMultiChannelScriptV1))
            {
                return new AocMultiChannelScriptV1(commManager);
            }
            if (scriptId == nameof(AocMultiChannelScriptV2))
            {
                return new AocMultiChannelScriptV2(commManager);
            }

            return null;
        }

        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, object specialParametersObject = null)
        {
            return new AocMultiChannelViewModel(FeatureSet.AocMultiChannel.FeatureId, FeatureSet.AocMultiChannel.ShortName, featureVersion);
        }

        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
        }

        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null)
        {
            return new AocMultiChannelDataHandler(viewModel as AocMultiChannelViewModel);
        }
    }
}
