using CommLayer;
using DeviceLayerInterface;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Utility;

namespace FeatureCodedMains
{
    public class FeatureCodedMains : IFeaturePlugin
    {
        #region IFeaturePlugin

        public string FeatureId => FeatureSet.CodedMains.FeatureId;

        /// <summary>
        /// The feature has a single script, used for every script id.
        /// </summary>
        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            return new CodedMainsDevice(commManager);
        }

        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, object specialParametersObject = null)
        {
            return new CodedMainsViewModel(FeatureSet.CodedMains.FeatureId, FeatureSet.CodedMains.ShortName, featureVersion);
        }

        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
        }

        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null)
        {
            return new CodedMainsDataHandler(viewModel);
        }

        #endregion
    }
}
