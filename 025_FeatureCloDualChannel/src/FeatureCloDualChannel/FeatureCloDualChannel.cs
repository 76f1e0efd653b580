using CommLayer;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Utility;

namespace FeatureCloDualChannel
{
    /// <summary>
    /// FeatureCloDualChannel plugin - Main entry point for the Clo Dual Channel feature
    /// </summary>
    public class FeatureCloDualChannel : IFeaturePlugin
    {
        /// <summary>
        /// Gets the feature identifier
        /// </summary>
        public string FeatureId => FeatureSet.CloDualChannel.FeatureId;

        /// <summary>
        /// Gets the appropriate script for the given script ID and communication manager
        /// </summary>
        /// <param name="scriptId">The script identifier</param>
        /// <param name="commManager">The communication manager for device communication</param>
        /// <param name="specialParametersObject">Optional special parameters object (not currently used)</param>
        /// <returns>The script implementation for the given identifier, or null if it is unknown</returns>
        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            if (scriptId == ResourceStrings.la(22457))
                return new CloDualChannelScriptV1(commManager);

            if (scriptId == ResourceStrings.la(22432))
                return new CloDualChannelLegacyScript(commManager);

            if (scriptId == ResourceStrings.la(22347))
                return new CloDualChannelScriptV1(commManager);

            return null;
        }

        /// <summary>
        /// Gets the ViewModel for the Clo Dual Channel feature
        /// </summary>
        /// <param name="featureVersion">The feature version</param>
        /// <param name="featureId">The feature identifier (optional)</param>
        /// <param name="readableName">The readable name (optional)</param>
        /// <param name="specialParametersObject">Optional special parameters object</param>
        /// <returns>A new CloDualChannelViewModel instance</returns>
        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, object specialParametersObject = null)
        {
            return new CloDualChannelViewModel(FeatureSet.CloDualChannel.FeatureId, FeatureSet.CloDualChannel.ShortName, featureVersion);
        }

        /// <summary>
        /// Initializes the ViewModel with device properties
        /// </summary>
        /// <param name="properties">The device properties</param>
        /// <param name="viewModel">The ViewModel to initialize</param>
        /// <param name="readNode">The network node being read (optional)</param>
        public void InitializeViewModel(DeviceLayerInterface.IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
            CloDualChannelViewModelInitializer.Initialize(properties, viewModel);
        }

        /// <summary>
        /// Gets the data handler for the Clo Dual Channel feature
        /// </summary>
        /// <param name="viewModel">The feature ViewModel</param>
        /// <param name="featureSet">The feature set (optional)</param>
        /// <param name="privilegesData">Privileges data (optional)</param>
        /// <returns>A new CloDualChannelDataHandler instance</returns>
        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null)
        {
            return new CloDualChannelDataHandler(viewModel as CloDualChannelViewModel);
        }
    }
}
