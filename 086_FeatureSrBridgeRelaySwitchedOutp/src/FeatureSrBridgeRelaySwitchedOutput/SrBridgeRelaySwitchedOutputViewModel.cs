/*
 * Keeps event subscriptions on the relay view model and suspends them while another model's values
 * are copied in.
 */
using FeatureGenerics.ViewModel;
using Utility;

namespace FeatureSrBridgeRelaySwitchedOutput
{
    public sealed class SrBridgeRelaySwitchedOutputViewModel : SrBridgeRelaySwitchedOutputViewModelData
    {
        public SrBridgeRelaySwitchedOutputViewModel(string featureId, string readableName, int featureVersion = 1,
            int? featureIdExtension = null) :
            base(featureId, readableName, featureVersion, featureIdExtension)
        {
            SubscribeEvents();
        }

        public override void Copy(FeatureViewModel model)
        {
            // Events are detached during base.Copy and reattached in finally, followed by one
            // change notification, even when the copy throws.
            UnsubscribeEvents();
            try
            {
                base.Copy(model);
            }
            finally
            {
                SubscribeEvents();
                InvokeViewModelChanged(false);
            }
        }
    }
}
