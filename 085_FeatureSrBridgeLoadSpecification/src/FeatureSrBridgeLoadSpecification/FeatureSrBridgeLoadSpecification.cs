/*
 * Connects the SR bridge load specification feature to the plugin framework. It selects one of two
 * scripts by script id, builds the feature's view model, fills that model from device properties
 * and wraps it in a data handler. GetDataHandler works with the model that GetViewModel creates,
 * since it casts to that type.
 */
using CommLayer;
using DeviceLayerInterface;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Utility;

namespace FeatureSrBridgeLoadSpecification
{
    public class FeatureSrBridgeLoadSpecification : IFeaturePlugin
    {
        #region Public Properties

        public string FeatureId
        {
            get
            {
                return FeatureSet.SrBridgeLoadSpecification.FeatureId;
            }
        }
        #endregion Public Properties

        #region IFeaturePlugin Methods

        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            if (scriptId == ScriptId.MarshallingTableExtractionScriptId)
            {
                return new SrBridgeLoadSpecificationMemoryAccess(commManager);
            }
            else if (scriptId == ScriptId.MarshallingTableCreationScriptId)
            {
                return new AlternateLoadSpecificationScript(commManager);
            }

            // Any other script id gives null, so callers must handle a missing script.
            return null;
        }

        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null,
            object specialParametersObject = null)
        {
            // The featureId and readableName arguments are ignored: id and name always come from
            // FeatureSet, and only the version comes from the caller.
            return new SrBridgeLoadSpecificationViewModel(FeatureSet.SrBridgeLoadSpecification.FeatureId,
                FeatureSet.SrBridgeLoadSpecification.ShortName, featureVersion);
        }
        
        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
            // readNode is not used, so initialization depends only on the device properties.
            ViewModelInitializer.Initialize(properties, viewModel);
        }
        
        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, 
            PrivilegesData privilegesData = null)
        {
            // The as cast yields null for any other view model type, and that null goes into the
            // handler; featureSet and privilegesData are not used.
            SrBridgeLoadSpecificationViewModel errorDetectionLayerViewModel = viewModel as SrBridgeLoadSpecificationViewModel;
            return new SrBridgeLoadSpecificationDataHandler(errorDetectionLayerViewModel);
        }

        #endregion IFeaturePlugin Methods
    }
}
