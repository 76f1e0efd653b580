/*
 * Serves as the driver addressing plug-in: it maps script ids to script objects, creates the
 * driver addressing view model, fills it from device properties through
 * DriverAddressingPropertyApplier, and wraps it in a DriverAddressingDataHandler.
 * InitializeViewModel and GetDataHandler both act on a view model passed in, so one must exist
 * before either is called.
 */
using CommLayer;
using DeviceLayerInterface;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Utility;

namespace FeatureDriverAddressing
{
    /// <summary>
    /// Driver Addressing feature plug-in.
    /// </summary>
    /// <seealso cref="FeatureGenerics.Interfaces.IFeaturePlugin" />
    public class FeatureDriverAddressing : IFeaturePlugin
    {
        #region Property
        /// <inheritdoc />
        public string FeatureId => FeatureSet.DriverAddressing.FeatureId;
        #endregion Property

        #region Method
        /// <inheritdoc />
        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            // The ids are compared with ordinal string equality; the read id yields a
            // GroupAddressingDriver and the write id a PersonalityAddressingDriver.
            if (scriptId == AddressingScriptId.READ_DATA)
                return new GroupAddressingDriver(commManager);
            else if (scriptId == AddressingScriptId.WRITE_DATA)
                return new PersonalityAddressingDriver(commManager);

            // Any other id, including null, yields null, so callers must check the result.
            return null;
        }

        /// <inheritdoc />
        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, object specialParametersObject = null)
        {
            // The id and name always come from the DriverAddressing feature set; only
            // featureVersion is taken from the caller.
            return new DriverAddressingViewModel(FeatureSet.DriverAddressing.FeatureId, FeatureSet.DriverAddressing.ShortName, featureVersion);
        }

        /// <inheritdoc />
        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
            DriverAddressingPropertyApplier.ApplyProperties(properties, viewModel);
        }

        /// <inheritdoc />
        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null)
        {
            // The as cast gives null when the view model is not a DriverAddressingViewModel, and
            // that null is what the handler receives.
            return new DriverAddressingDataHandler(viewModel as DriverAddressingViewModel);
        }
        #endregion Method
    }
}
