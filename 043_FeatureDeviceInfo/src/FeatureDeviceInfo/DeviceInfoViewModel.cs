/*
 * Wraps the device-info model so its event subscriptions run from construction on and are paused
 * while another model's values are copied in.
 */
using FeatureGenerics.Validator;
using FeatureGenerics.ViewModel;
using Utility;

namespace FeatureDeviceInfo
{
    public sealed class DeviceInfoViewModel : DeviceInfoViewModelData
    {
        public DeviceInfoViewModel(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            SubscribeEvents();
        }

        public override void Copy(FeatureViewModel model)
        {
            UnsubscribeEvents();
            base.Copy(model);
            // Base Copy has already raised this event once, so it fires twice, and both times
            // happen before the handlers are reattached.
            InvokeViewModelChanged(true);
            SubscribeEvents();
        }
    }
}
