using CommLayer;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using static FeatureGenerics.Validator.ViewModelValidator;
using FeatureMtpIndoor.Lite;
using FeatureMtpIndoor.Outdoor;
using DeviceLayerInterface;
using NetworkLayout;
using Utility;
using FeatureMtpIndoor.NtcOnLedSet;
using FeatureGenerics.Validator;

namespace FeatureMtpIndoor
{
    /// <summary>
    /// This is the feature plugin that will be loaded from DLL
    /// </summary>
    public class FeatureMtpIndoor : IFeaturePlugin
    {
        /// <summary>
        /// Storing a classic feature ID.
        /// </summary>
        public virtual string FeatureId => FeatureSet.MtpIndoor.FeatureId;

        /// <summary>
        /// This will return all instances that is using to handle data in the feature
        /// </summary>
        /// <param name="viewModel"></param>
        /// <param name="featureSet"></param>
        /// <param name="privilegesData"></param>
        /// <returns></returns>
        public virtual FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet, PrivilegesData privilegesData = null)
        {
            // The view model is cast with "as", so a view model of another type reaches the
            // handler as null rather than throwing here. The feature set is fixed to MtpIndoor and
            // the featureSet argument is not used.
            return new MtpIndoorDataHandler(viewModel as MTPIndoorViewModel, FeatureSet.MtpIndoor);
        }

        /// <summary>
        /// This will return all instances that is using to communicate in the feature
        /// </summary>
        /// <param name="scriptId"></param>
        /// <param name="commManager"></param>
        /// <returns></returns>
        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            // Each script ID is compared against a resource string; an ID that matches none of the
            // checks yields null, so callers must handle a missing script.
            if (scriptId == ResourceLookup.sy(31465))
            {
                return new DimmingController(commManager);
            }
            if (scriptId == ResourceLookup.sy(31484))
            {
                return new SecondDimmingController(commManager);
            }
            if (scriptId == ResourceLookup.sy(31472))
            {
                return new ResistanceFeature(commManager);
            }
            if (scriptId == ResourceLookup.sy(31364))
            {
                return new EnabledFeature(commManager);
            }
            if (scriptId == ResourceLookup.sy(31384))
            {
                return new NtcSettingsController(commManager);
            }
            return null;
        }

        /// <summary>
        /// Return the feature view model
        /// </summary>
        public virtual FeatureViewModel GetViewModel(int featureVersion, string featureId, string readableName, object specialParametersObject = null)
        {
            // The featureId and readableName arguments are ignored; the ID and short name always
            // come from FeatureSet.MtpIndoor, together with the schedule limit validator
            // callbacks.
            return new MTPIndoorViewModel(FeatureSet.MtpIndoor.FeatureId, FeatureSet.MtpIndoor.ShortName,
                ScheduleLimitValidator.CheckViewModel, ScheduleLimitValidator.ProcessViewModel, featureVersion);
        }

        /// <summary>
        /// Will initialize the view model with information from the device if there is any.
        /// The properties are the device properties and the node is the network node of the device.
        /// </summary>
        /// <param name="properties"></param>
        /// <param name="viewModel"></param>
        /// <param name="readNode"></param>
        public virtual void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
            // Virtual so that the NTC-on-LED-set feature can apply its own device properties
            // instead.
            MtpIndoorMapper.ApplyDeviceProperties(properties, viewModel);
        }
    }
}
