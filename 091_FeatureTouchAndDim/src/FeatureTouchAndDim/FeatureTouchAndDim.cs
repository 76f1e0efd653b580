/*
 * Plugs the touch-and-dim feature into the feature framework. It reports the feature id, returns
 * one script object for each of four script ids, builds the view model and fills it from device
 * properties. It also wraps that view model in a data handler.
 */
using CommLayer;
using CommLayerInterface;
using DeviceLayerInterface;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Utility;
using FeatureGenerics.Scripts;

namespace FeatureTouchAndDim
{
    public class FeatureTouchAndDim : IFeaturePlugin
    {
        #region IFeature Members

        public string FeatureId
        {
            get
            {
                return FeatureSet.TouchAndDim.FeatureId;
            }
        }

        /// <summary>
        /// Compares scriptId with four script ids in turn and returns a new script bound to
        /// commManager. Any other id yields null, so callers must check the result.
        /// </summary>
        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            if (scriptId == Script.GetAddress)
            {
                return new BrownOutLevelFeature(commManager);
            }
            else if (scriptId == Script.GetFromDevice)
            {
                return new IgnoreToggleLimitsFeature(commManager);
            }
            else if (scriptId == Script.SetToDevice)
            {
                return new TouchAndDimController(commManager);
            }
            else if (scriptId == Script.Test)
            {
                return new TouchAndDimFeature(commManager);
            }
            return null;
        }

        /// <summary>
        /// featureId, readableName and specialParametersObject are not read. The id and short name
        /// always come from FeatureSet.TouchAndDim, and only featureVersion varies.
        /// </summary>
        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, object specialParametersObject = null)
        {
            return new TouchAndDimViewModel(FeatureSet.TouchAndDim.FeatureId, FeatureSet.TouchAndDim.ShortName, featureVersion);
        }

        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
            PropertiesMapper.ApplyViewModel(properties, viewModel);
        }

        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null)
        {
            // The as-cast passes null to the handler when viewModel is not a TouchAndDimViewModel,
            // instead of throwing here.
            return new TouchAndDimDataHandler(viewModel as TouchAndDimViewModel);
        }

        #endregion
    }
}
