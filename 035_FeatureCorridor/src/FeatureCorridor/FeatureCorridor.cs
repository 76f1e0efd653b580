/*
 * Exposes the corridor mode feature to the plugin framework: it creates corridor scripts by id for
 * a given communication manager, builds the corridor view model, fills it from device properties,
 * and wraps it in a data handler.
 */
using CommLayer;
using DeviceLayerInterface;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Utility;

namespace FeatureCorridor
{
    public class FeatureCorridor : IFeaturePlugin
    {
        #region IFeaturePlugin

        /// <summary>
        /// The same FeatureSet.CorridorMode id is used when building the view model, so the plugin
        /// and its model report one id.
        /// </summary>
        public string FeatureId => FeatureSet.CorridorMode.FeatureId;

        /// <summary>
        /// Script ids are the script class names; an unknown id returns null.
        /// </summary>
        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            // Because the cases use nameof, renaming a script class changes the id it answers to;
            // specialParametersObject is not used.
            switch (scriptId)
            {
                case nameof(CorridorLightControl):
                    return new CorridorLightControl(commManager);
                case nameof(CorridorFadeDelayControl):
                    return new CorridorFadeDelayControl(commManager);
                case nameof(CorridorModeFeature):
                    return new CorridorModeFeature(commManager);
                default:
                    return null;
            }
        }

        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, object specialParametersObject = null)
        {
            // Only featureVersion is passed through; any featureId, readableName or special
            // parameters given are ignored.
            return new CorridorViewModel(FeatureSet.CorridorMode.FeatureId, FeatureSet.CorridorMode.ShortName, featureVersion);
        }

        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
            // The state comes from the device properties alone; readNode is not used.
            CorridorPropertyMapper.ApplyCorridorState(properties, viewModel);
        }

        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null)
        {
            // featureSet and privilegesData are not used.
            return new CorridorDataHandler(viewModel);
        }

        #endregion
    }
}
