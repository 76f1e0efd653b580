using CommLayer;
using DeviceLayerInterface;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Utility;

namespace FeatureCctMultiChannel
{
    /// <summary>
    /// Implements the FeatureGenerics IFeaturePlugin.
    /// </summary>
    public class FeatureCctMultiChannel : IFeaturePlugin
    {
        /// <summary>
        /// Gets the feature ID.
        /// </summary>
        /// <value>
        /// The feature ID.
        /// </value>
        public string FeatureId
        {
            get
            {
                return FeatureSet.CctMultiChannel.FeatureId;
            }
        }

        /// <summary>
        /// Gets the script.
        /// </summary>
        /// <param name="scriptId">Name of the script Id.</param>
        /// <param name="commManager">The comm manager.</param>
        /// <returns>Requested feature script</returns>
        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            // Script IDs map to script versions; the curve-count script uses V2.
            if (scriptId == ScriptMappingValue.CctMultiChannelParameters.DefaultScriptID)
            {
                return new CctMultiChannelScriptV1(commManager);
            }
            else if (scriptId == ScriptMappingValue.CctMultiChannelParameters.NumberOfCurvesScriptID)
            {
                return new CctMultiChannelScriptV2(commManager);
            }

            // Unknown script IDs yield null, so callers must check the result.
            return null;
        }

        /// <summary>
        /// Creates the model from the given input.
        /// </summary>
        /// <param name="featureVersion">The feature version.</param>
        /// <param name="featureId">Feature id for which model or viewModel to be created</param>
        /// <param name="readableName">Readable name for the feature</param>
        /// <param name="specialParametersObject">object that contains needed specific information at the moment of creation</param>
        /// <returns>returns requested FeatureViewModel</returns>
        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, object specialParametersObject = null)
        {
            // The optional featureId and readableName arguments are ignored; the feature's own ID
            // and short name are always used.
            return new CctMultiChannelViewModel(FeatureSet.CctMultiChannel.FeatureId, FeatureSet.CctMultiChannel.ShortName, featureVersion);
        }

        /// <summary>
        /// Gets the data handler
        /// </summary>
        /// <returns>returns requested FeatureDataHandlerBase</returns>
        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null)
        {
           // A view model of another type becomes null through the as cast and is passed to the
           // data handler as null.
           return new CctMultiChannelDataHandler(viewModel as CctMultiChannelViewModel);
        }

        /// <summary>
        /// Initialize the view model based on <see cref="IDeviceProperties"/>
        /// </summary>
        /// <param name="properties">Device current properties</param>
        /// <param name="viewModel">View model belonging to this feature id</param>
        /// <param name="readNode">Read node cortex object.</param>
        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
            // Device properties are passed along, but the shown initializer only checks the
            // model's type and version.
            CctViewModelInitializer.InitializeCctViewModel(properties, viewModel);
        }
    }
}
