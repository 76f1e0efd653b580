using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using CommLayer;
using DeviceLayerInterface;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using FeatureGenerics.DataHandler;
using Utility;

namespace FeatureDtlUnlock
{
    /// <summary>
    /// Base class for the DTL Unlock feature of the Driver
    /// </summary>
    public class FeatureDtlUnlock : IFeaturePlugin
    {
        #region Constants

        /// <summary>
        /// View model ID for DTL Unlock feature
        /// </summary>
        public string FeatureId => FeatureSet.DtlUnlock.FeatureId;

        #endregion

        #region Script / View model

        /// <summary>
        /// Saved script instance
        /// </summary>
        private DtlUnlockScript _script;

        /// <summary>
        /// Saved instance of View model
        /// </summary>
        private DtlUnlockViewModel _viewModel;

        /// <summary>
        /// Saved instance of Data handler
        /// </summary>
        private DtlUnlockDataHandler _dataHandler;


        #endregion

        #region Create script/view model/data handler

        /// <summary>
        /// Creates and returns an instance of the DTL Unlock Script Class
        /// </summary>
        /// <param name="scriptId">ID of the script to be returned, if provided it must match to the DTL Unlock featureID</param>
        /// <param name="commManager">Reference to the driver communication with the device</param>
        /// <param name="specialParametersObject">Optional parameters that might be needed in specific cases</param>
        /// <returns>An instance of the DTL Unlock Script Class that extends the FeatureScript abstract class</returns>
        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            // The match is against Strings.FeatureId, not FeatureSet.DtlUnlock.FeatureId; any
            // other id, including null, returns null and leaves the stored script unchanged.
            if (scriptId == Strings.FeatureId)
            {
                _script = new DtlUnlockScript(commManager);
                return _script;
            }
            return null;
        }

        /// <summary>
        /// Creates and returns an instance of the DTL Unlock ViewModel Class
        /// </summary>
        /// <param name="featureVersion">Feature version of the View model</param>
        /// <param name="featureId">The id of the View model to be returned. If provided it must match to the DTL Unlock FeatureID</param>
        /// <param name="readableName">Name of the feature</param>
        /// <param name="specialParametersObject">Optional parameters that might be needed in specific cases</param>
        /// <returns>an instance of the DtlUnlockViewModel Class that extends the FeatureViewModel abstract class</returns>
        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, object specialParametersObject = null)
        {
            // IsUnlockStatusAvailable is carried over from the previous view model, because it is
            // set only after a read and would otherwise reset to false each time a new view model
            // is created.
            var isUnlockTimerAvailable = false;
            if (_viewModel != null)
                isUnlockTimerAvailable = _viewModel.IsUnlockStatusAvailable;

            // Each call replaces the stored view model; the old instance is not detached here.
            _viewModel = new DtlUnlockViewModel(FeatureSet.DtlUnlock.FeatureId, FeatureSet.DtlUnlock.ShortName, featureVersion)
            {
                IsUnlockStatusAvailable = isUnlockTimerAvailable
            };

            return _viewModel;
        }

        /// <summary>
        /// Initialize View model
        /// </summary>
        /// <param name="properties">Properties defined in the driver</param>
        /// <param name="viewModel">Active driver view model</param>
        /// <param name="readNode">If data was not read out from the driver the read data might be saved in the device model. Defaults to null.</param>
        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
            // Type checks and the null check on the view model happen in the mapper, which throws
            // for a wrong or missing model.
            DtlUnlockMapper.ApplyProperties(properties, viewModel);
        }

        /// <summary>
        /// Creates the Data handler for the provided View model.
        /// </summary>
        /// <param name="viewModel">View model that the data handler will operate with</param>
        /// <param name="featureSet">Feature set of the device. Defaults to null.</param>
        /// <param name="privilegesData">generic privileges data</param>
        /// <returns>New instance of DTL Unlock Data handler</returns>
        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null)
        {
            // When the view model is not a DtlUnlockViewModel, the "as" cast passes null to the
            // handler.
            _dataHandler = new DtlUnlockDataHandler(viewModel as DtlUnlockViewModel);
            return _dataHandler;
        }

        #endregion


    }
}
