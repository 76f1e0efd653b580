using CommLayer;
using DeviceLayerInterface;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using FeatureMtpIndoor.Lite;
using NetworkLayout;
using Utility;

namespace FeatureMtpIndoor
{
    /// <summary>
    /// This is the feature plugin that will be loaded from DLL
    /// </summary>
    public class FeatureMtpLite : IFeaturePlugin
    {
        /// <summary>
        /// The lite feature has its own ID, separate from the indoor feature, and does not derive
        /// from it.
        /// </summary>
        public string FeatureId => FeatureSet.MtpLite.FeatureId;

        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet, PrivilegesData privilegesData = null)
        {
            // A view model that is not an MTPLiteViewModel is passed on as null.
            return new MtpLiteDataHandler(viewModel as MTPLiteViewModel);
        }

        /// <summary>
        /// This will return all instances that is using to communicate in the feature
        /// </summary>
        /// <param name="scriptId"></param>
        /// <param name="commManager"></param>
        /// <returns></returns>
        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            // Only one script ID is supported; any other ID returns null.
            if (scriptId == ResourceLookup.sy(31404))
            {
                return new MtpLiteScript(commManager);
            }
            return null;
        }

        public FeatureViewModel GetViewModel(int featureVersion, string featureId, string readableName, object specialParametersObject = null)
        {
            // The name arguments are ignored in favour of the FeatureSet.MtpLite values.
            return new MTPLiteViewModel(FeatureSet.MtpLite.FeatureId, FeatureSet.MtpLite.ShortName, featureVersion);
        }

        /// <summary>
        /// Nothing is read from the device, so the view model keeps its initial values.
        /// </summary>
        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {

        }
    }
}
