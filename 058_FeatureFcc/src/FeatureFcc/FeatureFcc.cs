using FeatureGenerics;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using FeatureGenerics.Interfaces;
using System.Linq;
using CommLayer;
using DeviceLayerInterface;
using NetworkLayout;
using Utility;
using static Utility.FeatureSet;

namespace FeatureFcc
{
    /// <summary>
    /// Entry point the configuration tool uses to obtain the script, view model and data handler
    /// for this feature.
    /// </summary>
    public class FeatureFcc : IFeaturePlugin
    {
        #region IFeaturePlugin

        /// <summary>
        /// Gets the id of the feature
        /// </summary>
        /// <remarks>
        /// Defined id as the representation of the string value of
        /// <see cref="Utility.FeatureId"/> 
        /// </remarks>
        public string FeatureId => Fcc.FeatureId;

        /// <summary>
        /// Get Script by scriptId
        /// </summary>
        /// <param name="scriptId">name of script to return</param>
        /// <param name="commManager">The communication manager</param>
        /// <param name="specialParametersObject"></param>
        /// <returns>Script object</returns>
        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            // The script id is matched case-sensitively against one literal; any other id,
            // including null, returns null, so callers must handle a missing script.
            switch (scriptId)
            {
                case "FccScript":
                    return new CrcSettingsStore(commManager);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Get the feature view model
        /// </summary>
        /// <param name="featureVersion">The feature version</param>
        /// <param name="featureId">the id of the feature</param>
        /// <param name="readableName">the feature name</param>
        /// <param name="specialParametersObject">Not relevant for this implementation</param>
        /// <returns>The new viewModel</returns>
        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, object specialParametersObject = null)
        {
            // The featureId and readableName arguments are ignored; the view model always uses the
            // feature's own id and short name, and only the version is passed through.
            return new FccViewModel(Fcc.FeatureId, Fcc.ShortName, featureVersion);
        }

        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
            // Nothing is read from the device properties here, so the view model keeps the
            // defaults set in its constructor.
            return;
        }

        /// <summary>
        /// Get a data handler that contains the logic to get/set data from/to the device
        /// </summary>
        /// <param name="viewModel">the feature view model</param>
        /// <param name="featureSet">the device features</param>
        /// <param name="privilegesData"></param>
        /// <returns> the feature data handler</returns>
        public FeatureGenerics.DataHandler.FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, FeatureGenerics.DataHandler.PrivilegesData privilegesData = null)
        {
            // The feature set argument is not passed on; only the view model and privileges reach
            // the data handler.
            return new FccDataHandler(viewModel, privilegesData);
        }

        #endregion
    }

}
