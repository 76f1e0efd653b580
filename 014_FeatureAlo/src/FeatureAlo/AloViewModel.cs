/*
 * Concrete Alo view model that subscribes to its events when built, detaches them while base.Copy
 * takes another model's values, then reattaches them.
 */
using FeatureGenerics.ViewModel;

namespace FeatureAlo
{
    public sealed class AloViewModel : AloViewModelData
    {
        public AloViewModel(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            SubscribeEvents();
        }

        public override void Copy(FeatureViewModel model)
        {
            UnsubscribeEvents();
            base.Copy(model);
            SubscribeEvents();
        }
    }
}
