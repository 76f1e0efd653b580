/*
 * Plugin entry point for the coded light feature: it reports the feature id and builds the script,
 * view model and data handler. The data handler casts its model to CodedLightViewModelData, which
 * the CodedLightViewModel returned here derives from.
 */
using FeatureGenerics.DataHandler;
using FeatureGenerics.Scripts;
using CommLayer;
using DeviceLayerInterface;
using FeatureGenerics.Interfaces;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Utility;

namespace FeatureCodedLight
{
    public class FeatureCodedLight : IFeaturePlugin
    {
        #region IFeaturePlugin Members

        public string FeatureId
        {
            get { return FeatureSet.CodedLight.FeatureId; }
        }

        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            // A colocation id gives a PassiveBankReader and a device-only id gives a
            // LockableBankController. Any other id returns null, so callers must check the result.
            switch (scriptId)
            {
                case ScriptList.COLOCATION:
                    return new PassiveBankReader(commManager);

                case ScriptList.DEVICE_ONLY:
                    return new LockableBankController(commManager);

                default:
                    return null;
            }
        }

        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, object specialParametersObject = null)
        {
            // The model is built from FeatureSet's id and short name plus the requested version.
            // The featureId, readableName and special parameters arguments do not change the
            // result.
            return new CodedLightViewModel(FeatureSet.CodedLight.FeatureId, FeatureSet.CodedLight.ShortName, featureVersion);
        }

        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        { }

        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null)
        {
            // Each call creates a new handler bound to the given view model.
            return new CodedLightDataHandler(viewModel);
        }
        #endregion IFeaturePlugin Members
    }
}
