/*
 * Copy unsubscribes the view model's events while the base copies values, then subscribes them
 * again and raises one view-model-changed notification.
 */
using FeatureGenerics.ViewModel;

namespace FeaturePowerBox
{
    public sealed class PowerBoxViewModel : PowerBoxViewModelData
    {
        public PowerBoxViewModel(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base (featureId, readableName, featureVersion, featureIdExtension)
        {
            SubscribeEvents();
        }

        public override void Copy(FeatureViewModel model)
        {
            UnsubscribeEvents();
            base.Copy(model);
            SubscribeEvents();

            InvokeViewModelChanged(true);
        }
    }
}
