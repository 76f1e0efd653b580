using CommLayer;
using DeviceLayerInterface;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Utility;

namespace FeatureCodedMainsReceiver
{
    public class FeatureCodedMainsReceiver : IFeaturePlugin
    {
        #region IFeaturePlugin

        public string FeatureId => FeatureSet.CodedMainsReceiver.FeatureId;

        /// <summary>
        /// The feature has a single script, used for every script id.
        /// </summary>
        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            return new CodedMainsReceiverScript(commManager);
        }

        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, object specialParametersObject = null)
        {
            return new CodedMainsReceiverViewModel(FeatureSet.CodedMainsReceiver.FeatureId, FeatureSet.CodedMainsReceiver.ShortName, featureVersion);
        }

        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
        }

        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null)
        {
            return new CodedMainsReceiverDataHandler(viewModel);
        }

        #endregion
    }
}
