/*
 * Plugs the outdoor MTP feature into the feature framework: it builds an MTPOutdoorViewModel,
 * wraps it in an MtpOutdoorDataHandler, fills it from device properties through
 * MtpOutdoorValidator, and hands out a LightEngineSettings script for one script id.
 */
using CommLayer;
using DeviceLayerInterface;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using FeatureMtpIndoor.Outdoor;
using NetworkLayout;
using Utility;

namespace FeatureMtpIndoor
{
    /// <summary>
    /// This is the feature plugin that will be loaded from DLL
    /// </summary>
    public class FeatureMtpOutdoor : IFeaturePlugin
    {
        public string FeatureId => FeatureSet.MtpOutdoor.FeatureId;

        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet, PrivilegesData privilegesData = null)
        {
            // The as cast yields null when the view model is not an MTPOutdoorViewModel, and that
            // null is passed on to the handler unchanged.
            return new MtpOutdoorDataHandler(viewModel as MTPOutdoorViewModel);
        }

        /// <summary>
        /// Get the communication script.
        /// </summary>
        /// <param name="scriptId"></param>
        /// <param name="commManager"></param>
        /// <returns></returns>
        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            // Only the id equal to ResourceLookup.sy(31420) gets a script; any other id, null
            // included, falls through to return null.
            if (scriptId == ResourceLookup.sy(31420))
            {
                return new LightEngineSettings(commManager);
            }
            return null;
        }

        public FeatureViewModel GetViewModel(int featureVersion, string featureId, string readableName, object specialParametersObject = null)
        {
            return new MTPOutdoorViewModel(FeatureSet.MtpOutdoor.FeatureId, FeatureSet.MtpOutdoor.ShortName, featureVersion);
        }

        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
            MtpOutdoorValidator.ValidateAndApply(properties, viewModel);
        }
    }
}
