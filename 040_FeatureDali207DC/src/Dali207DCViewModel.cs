/*
 * Subscribes to events once constructed; Copy detaches those subscriptions while the base class
 * copies the other model's data, reattaches them afterwards, and then raises a view model change
 * notification with false.
 */
using FeatureGenerics.ViewModel;

namespace FeatureDali207DC
{
    public sealed class Dali207DCViewModel : Dali207DCViewModelData
    {
        public Dali207DCViewModel(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
           : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            SubscribeEvents();
        }

        public override void Copy(FeatureViewModel model)
        {
            UnsubscribeEvents();

            base.Copy(model);

            SubscribeEvents();

            InvokeViewModelChanged(false);
        }
    }
}
