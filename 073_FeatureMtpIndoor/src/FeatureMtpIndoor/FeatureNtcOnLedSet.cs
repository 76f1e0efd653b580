/*
 * Reuses the indoor MTP plugin and inherits its GetScript, so the same scripts are served, while
 * swapping in the NtcOnLedSet feature id, view model and property mapper.
 */
using DeviceLayerInterface;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using FeatureMtpIndoor.Lite;
using FeatureMtpIndoor.NtcOnLedSet;
using NetworkLayout;
using Utility;

namespace FeatureMtpIndoor
{
    /// <summary>
    /// This is the feature plugin that will be loaded from DLL
    /// </summary>
    public class FeatureNtcOnLedSet : FeatureMtpIndoor
    {
        public override string FeatureId => FeatureSet.NtcOnLedSet.FeatureId;

        public override FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet, PrivilegesData privilegesData = null)
        {
            // The indoor data handler is reused with the NtcOnLedSet feature set; because of the
            // as cast, a view model that is not an MTPIndoorViewModel reaches the handler as null.
            return new MtpIndoorDataHandler(viewModel as MTPIndoorViewModel, FeatureSet.NtcOnLedSet);
        }

        public override FeatureViewModel GetViewModel(int featureVersion, string featureId, string readableName, object specialParametersObject = null)
        {
            return new NtcOnLedSetViewModel(FeatureSet.NtcOnLedSet.FeatureId, FeatureSet.NtcOnLedSet.ShortName, featureVersion);
        }

        public override void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
            NtcOnLedSetMapper.ApplyProperties(properties, viewModel);
        }
    }
}
