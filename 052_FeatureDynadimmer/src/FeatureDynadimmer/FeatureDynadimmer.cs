/*
 * Plugs the Dynadim feature into the host by mapping script ids to handler objects and building
 * its view model and data handler. GetViewModel always creates a DynadimmerViewModel under the
 * Dynadim id and short name. InitializeViewModel then fills it from device properties through
 * DynadimmerMapper. GetDataHandler expects that same view model type.
 */
using CommLayer;
using DeviceLayerInterface;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Utility;

namespace FeatureDynadimmer
{
    public class FeatureDynadimmer : IFeaturePlugin
    {
        public string FeatureId => FeatureSet.Dynadim.FeatureId;

        /// <summary>
        /// The `as` cast passes null to the handler if the view model is of another type.
        /// </summary>
        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet,
            PrivilegesData privilegesData = null) => new DynadimmerDataHandler(viewModel as DynadimmerViewModel);

        /// <summary>
        /// Each of the four known ids gets a new handler bound to the given communication manager.
        /// Any other id, including null, returns null.
        /// </summary>
        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager,
            object specialParametersObject = null)
        {
            if (scriptId == S.DynadimSpecify)
                return new DynadimFeatureHandler(commManager);
            if (scriptId == S.DynadimSpecifyCct)
                return new OverrideFeatureHandler(commManager);
            if (scriptId == S.DynadimAlogrithm)
                return new DynadimmerFeature(commManager);
            if (scriptId == S.DynadimAlogrithmCct)
                return new DynadimScenesFeature(commManager);
            return null;
        }

        /// <summary>
        /// featureId, readableName and the special parameters are ignored, so the result depends
        /// only on featureVersion.
        /// </summary>
        public FeatureViewModel GetViewModel(int featureVersion, string featureId, string readableName,
            object specialParametersObject = null)
        {
            return new DynadimmerViewModel(FeatureSet.Dynadim.FeatureId, FeatureSet.Dynadim.ShortName, featureVersion);
        }

        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel,
            NetworkNode readNode = null)
        {
            DynadimmerMapper.MapViewModel(properties, viewModel);
        }
    }
}
