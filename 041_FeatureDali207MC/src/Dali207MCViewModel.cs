/*
 * A feature view model that subscribes its events when it is built. On Copy it unsubscribes them,
 * copies the other model through the base class, subscribes again and then invokes a view-model
 * change with false.
 */
using FeatureGenerics.ViewModel;

namespace FeatureDali207MC
{
    public sealed class Dali207MCViewModel : Dali207MCViewModelData
    {
        public Dali207MCViewModel(
            string featureId, 
            string readableName, 
            int featureVersion, 
            int? featureIdExtension = null)
                : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            SubscribeEvents();
        }

        public bool IsPartialWrite { get; set; }

        public override void Copy(FeatureViewModel model)
        {
            UnsubscribeEvents();
            base.Copy(model);
            SubscribeEvents();
            InvokeViewModelChanged(false);
        }
    }
}
