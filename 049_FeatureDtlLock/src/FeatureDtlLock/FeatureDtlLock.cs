/*
 * Plugin entry point for the DTL lock feature, which hands out its script, view model, initializer
 * and data handler. GetViewModel builds a DtlLockViewModel from the FeatureSet id and short name
 * and ignores the optional id and name arguments. InitializeViewModel forwards to
 * DtlLockModelInitializer. GetDataHandler passes the view model cast to DtlLockViewModel, and that
 * cast is null for any other model type.
 */
using CommLayer;
using DeviceLayerInterface;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Utility;

namespace FeatureDtlLock
{
    public class FeatureDtlLock : IFeaturePlugin
    {
        public string FeatureId
        {
            get
            {
                return FeatureSet.DtlLock.FeatureId;
            }
        }

        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            // Only this one script id is served, and any other id gets null instead of an
            // exception.
            if (scriptId == AppConstants.DTLLockFeatureScriptFooValue)
            {
                return new LockedBankWriter(commManager);
            }
            else
            {
                return null; ;
            }
        }

        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, object specialParametersObject = null)
        {
            var viewModel = new DtlLockViewModel(FeatureSet.DtlLock.FeatureId, FeatureSet.DtlLock.ShortName, featureVersion);
            return viewModel;
        }

        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
            DtlLockModelInitializer.InitializeModel(properties, viewModel);
        }

        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null)
        {
            return new DtlLockDataHandler(viewModel as DtlLockViewModel);
        }
    }
}
