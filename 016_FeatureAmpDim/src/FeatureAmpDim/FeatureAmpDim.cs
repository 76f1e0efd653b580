/*
 * Plugs the AmpDim feature into the host by acting as its factory. It hands out the view model,
 * the data handler and the scripts, and it sets view-model defaults through ViewModelApplier.
 */
using CommLayer;
using DeviceLayerInterface;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Utility;

namespace FeatureAmpDim
{
    public class FeatureAmpDim : IFeaturePlugin
    {
        public string FeatureId
        {
            get { return FeatureSet.AmpDim.FeatureId; }
        }

        /// <summary>
        /// The as cast passes null to the handler when the view model is another type; featureSet
        /// and privilegesData are not used.
        /// </summary>
        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet, PrivilegesData privilegesData = null)
        {
            return new AmpDimDataHandler(viewModel as AmpDimViewModel);
        }

        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            // Script ids are compared with enum names, and any other id gives null.
            if (scriptId == FeatureScriptType.MeasureAmpDim.ToString())
            {
                return new AmpDimFeature(commManager);
            }
            else if (scriptId == FeatureScriptType.AmpDimRoundtrip.ToString())
            {
                return new ThresholdConfigurator(commManager);
            }
            return null;
        }

        public FeatureViewModel GetViewModel(int featureVersion, string featureId, string readableName, object specialParametersObject = null)
        {
            // Ids come from FeatureSet.AmpDim, so the featureId and readableName arguments are not
            // used.
            return new AmpDimViewModel(FeatureSet.AmpDim.FeatureId, FeatureSet.AmpDim.ShortName, featureVersion);
        }

        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
            ViewModelApplier.Apply(viewModel);
        }
    }
}
