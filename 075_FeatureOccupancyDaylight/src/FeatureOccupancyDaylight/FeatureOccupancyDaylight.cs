using DeviceLayerInterface;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using CommLayer;
using NetworkLayout;
using Utility;

namespace FeatureOccupancyDaylight
{
    /// <summary>
    /// Plugin entry point that hands out the read and write scripts, the view model and the data
    /// handler for the occupancy and daylight feature.
    /// </summary>
    public class FeatureOccupancyDaylight : IFeaturePlugin
    {
        #region IFeaturePlugin Members

        /// <summary>
        /// Gets the id of this feature.
        /// </summary>
        public string FeatureId => FeatureSet.OccupancyDaylight.FeatureId;

        /// <summary>
        /// Gets the script with the given script id.
        /// </summary>
        /// <param name="scriptId">The id of the script which is to be returned.</param>
        /// <param name="commManager">The communication manager.</param>
        /// <param name="specialParametersObject">A special parameter object available in some cases. Default: null</param>
        /// <returns>The script instance.</returns>
        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            // An unknown script id yields null rather than an exception, so callers must check the
            // result.
            switch (scriptId)
            {
                case var id when id == FeatureSet.OccupancyDaylight.ReadScriptId:
                    // The read script id maps to the node script and the write script id to the
                    // feature script.
                    return new OccupancyDaylightNode(commManager);
                case var id when id == FeatureSet.OccupancyDaylight.WriteScriptId:
                    return new OccupancyFeature(commManager);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Gets a view model of this feature.
        /// </summary>
        /// <param name="featureVersion">The version of the feature.</param>
        /// <param name="featureId">The id of the feature. This Parameter is mandatory.</param>
        /// <param name="readableName">The readable name of the feature.</param>
        /// <param name="specialParametersObject">A special parameter object available in rare cases. Default: null</param>
        /// <returns>The model of this feature.</returns>
        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, object specialParametersObject = null)
        {
            // The featureId and readableName arguments are ignored; the id and short name always
            // come from the feature set, and only the version is taken from the caller.
            return new OccupancyDaylightViewModel(FeatureSet.OccupancyDaylight.FeatureId, FeatureSet.OccupancyDaylight.ShortName, featureVersion);
        }

        /// <summary>
        /// Initializes the view model according to the supplied device properties.
        /// </summary>
        /// <param name="properties">The device properties.</param>
        /// <param name="viewModel">The view model.</param>
        /// <param name="readNode">Optional parameter for network node selection in the module panel. Default: null</param>
        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
            // Fills the given view model from the device properties; the optional read node is not
            // used.
            ModelApplier.ApplyViewModel(properties, viewModel);
        }

        /// <summary>
        /// Creates a new handler bound to the given view model; the feature set and privileges
        /// arguments are not used.
        /// </summary>
        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null)
        {
            return new FeatureOccupancyDaylightHandler(viewModel);
        }


        #endregion

    }
}
