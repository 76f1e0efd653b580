/*
 * Plugs the device-info feature into the host by handing out its view model, its script and its
 * data handler.
 */
using CommLayer;
using DeviceLayerInterface;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Utility;

namespace FeatureDeviceInfo
{
    public class FeatureDeviceInfo : IFeaturePlugin
    {
        public string FeatureId => Utility.FeatureSet.DeviceInfo.FeatureId;

        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager,object specialParametersObject = null) {
            // Only the DeviceData script id yields a script; any other id returns null.
            return scriptId == DeviceInfoScripts.DeviceData ? new DeviceMemoryConfigurator(commManager) : null;
        }

        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, object specialParametersObject = null) {
            // The featureId, readableName and special-parameter arguments are ignored, and
            // identity always comes from FeatureSet.DeviceInfo.
            return new DeviceInfoViewModel(Utility.FeatureSet.DeviceInfo.FeatureId, Utility.FeatureSet.DeviceInfo.ShortName, featureVersion);
        }

        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null) {
        }

        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null) {
            // The as cast passes null for any model that is not a DeviceInfoViewModel, including a
            // clone, which is a DeviceInfoViewModelData.
            return new DeviceInfoDataHandler(viewModel as DeviceInfoViewModel);
        }

    }
}
