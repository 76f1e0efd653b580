/*
 * Concrete view model for the read-only device info feature. It keeps its event subscriptions
 * detached while another model's values are copied in, then raises one change notification and
 * subscribes again.
 */
using FeatureGenerics.ViewModel;

namespace FeatureComBox
{
    public sealed class ComBoxReadOnlyViewModel : ComBoxReadOnlyViewModelData
    {
        public ComBoxReadOnlyViewModel(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null) 
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            SubscribeEvents();
        }

        public override void Copy(FeatureViewModel model)
        {
            // Unsubscribe events to
            UnsubscribeEvents();

            // Copy model
            base.Copy(model);

            // Invoke view model changede
            InvokeViewModelChanged(true);

            // Subscribe to events
            SubscribeEvents();
        }
    }
}
