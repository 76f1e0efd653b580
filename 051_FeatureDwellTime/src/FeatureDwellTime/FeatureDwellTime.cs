using CommLayer;
using DeviceLayerInterface;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Utility;

namespace FeatureDwellTime
{
    public class FeatureDwellTime : IFeaturePlugin
    {
        #region IFeaturePlugin

        public string FeatureId => FeatureSet.DwellTime.FeatureId;

        /// <summary>
        /// The feature has a single script, used for every script id.
        /// </summary>
        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            return new DwellTimeDeviceScript(commManager);
        }

        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, object specialParametersObject = null)
        {
            return new DwellTimeViewModel(FeatureSet.DwellTime.FeatureId, FeatureSet.DwellTime.ShortName, featureVersion);
        }

        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
        }

        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null)
        {
            return new DwellTimeDataHandler(viewModel as DwellTimeViewModel);
        }

        #endregion
    }
}
