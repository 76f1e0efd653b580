/*
 * Plugs the LED variant of Dynadim into the host. It uses DynadimmerDataHandler2 and fills its
 * view model through DynadimmerScheduleMapper. It also builds the same DynadimmerViewModel type
 * under the DynadimLed id and short name.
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
    public class FeatureDynadimmerLed : IFeaturePlugin
    {
        public string FeatureId => FeatureSet.DynadimLed.FeatureId;

        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet,
            PrivilegesData privilegesData = null) => new DynadimmerDataHandler2(viewModel as DynadimmerViewModel);

        /// <summary>
        /// Only S.DynadimLedAlgorithm yields a script, a new DynadimmerLedFeature bound to
        /// commManager. Every other id returns null.
        /// </summary>
        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager,
            object specialParametersObject = null)
        {
            if (scriptId == S.DynadimLedAlgorithm)
                return new DynadimmerLedFeature(commManager);
            return null;
        }

        /// <summary>
        /// featureId, readableName and the special parameters are ignored.
        /// </summary>
        public FeatureViewModel GetViewModel(int featureVersion, string featureId, string readableName,
            object specialParametersObject = null)
        {
            return new DynadimmerViewModel(FeatureSet.DynadimLed.FeatureId, FeatureSet.DynadimLed.ShortName,
                featureVersion);
        }

        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel,
            NetworkNode readNode = null)
        {
            DynadimmerScheduleMapper.MapViewModel(properties, viewModel);
        }
    }
}
