/*
 * Adds event subscription on top of Dali207ViewModelData. It subscribes on construction, and Copy
 * unsubscribes, copies, resubscribes, then raises a change notification.
 */
using FeatureGenerics.ViewModel;
using FeatureGenerics.Validator;

namespace FeatureDali207
{
    public sealed class Dali207ViewModel : Dali207ViewModelData
    {
        public Dali207ViewModel(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null) : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            SubscribeEvents();
        }

        public override void Copy(FeatureViewModel model)
        {
            UnsubscribeEvents();
            // Dali207ViewModelData.Copy raises InvokeViewModelChanged(true) itself while events
            // are unsubscribed, so one Copy raises it twice.
            base.Copy(model);
            SubscribeEvents();
            InvokeViewModelChanged(true);
        }
    }
}
