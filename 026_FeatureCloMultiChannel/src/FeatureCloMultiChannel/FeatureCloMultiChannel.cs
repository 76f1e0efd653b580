using CommLayer;
using DeviceLayerInterface;
using DeviceLayerInterface.FeatureProperties;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Utility;

namespace FeatureCloMultiChannel
{
    /// <summary>
    /// Plug-in for the multi-channel CLO feature (the shape of FeatureCloDualChannel): this folder's
    /// scripts, view model and data handler.
    /// </summary>
    public class FeatureCloMultiChannel : IFeaturePlugin
    {
        public string FeatureId => FeatureSet.CloMultiChannel.FeatureId;

        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            switch (scriptId)
            {
                case nameof(CloMultiChannelDefaultScript):
                    return new CloMultiChannelDefaultScript(commManager);
                case nameof(CloMultiChannelExtendedScript):
                    return new CloMultiChannelExtendedScript(commManager);
                default:
                    return null;
            }
        }

        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, object specialParametersObject = null)
        {
            return new CloMultiChannelViewModel(FeatureSet.CloMultiChannel.FeatureId, FeatureSet.CloMultiChannel.ShortName, featureVersion);
        }

        /// <summary>
        /// Takes the step, maximum dim level and channel range from the device's properties where it
        /// gives them.
        /// </summary>
        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
            if (!(properties is IPropertiesCloMultiChannel cloProperties) || !(viewModel is CloMultiChannelViewModelData model))
            {
                return;
            }

            model.StepValue = cloProperties.BurninHoursClipInterval ?? model.StepValue;
            model.MaxDimLevel = cloProperties.MaxPowerLevel ?? model.MaxDimLevel;
            model.MinNumberOfChannels = cloProperties.MultiChannelMinNumberOfChannels ?? model.MinNumberOfChannels;
            model.MaxNumberOfChannels = cloProperties.MultiChannelMaxNumberOfChannels ?? model.MaxNumberOfChannels;
            model.NumberOfActiveChannels.Min = model.MinNumberOfChannels;
            model.NumberOfActiveChannels.Max = model.MaxNumberOfChannels;
        }

        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null)
        {
            return new CloMultiChannelDataHandler(viewModel);
        }
    }
}
