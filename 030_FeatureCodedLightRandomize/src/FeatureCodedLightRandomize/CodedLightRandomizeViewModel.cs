/*
 * Adds event subscriptions on top of the data model. It subscribes when constructed. During Copy
 * it unsubscribes, copies, resubscribes and then raises a change notification.
 */
namespace FeatureCodedLightRandomize
{
    public sealed class CodedLightRandomizeViewModel : CodedLightRandomizeViewModelData
    {
        public CodedLightRandomizeViewModel(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = default)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            this.SubscribeEvents();
        }
        public override void Copy(FeatureGenerics.ViewModel.FeatureViewModel model)
        {
            this.UnsubscribeEvents();
            base.Copy(model);
            this.SubscribeEvents();
            // The base Copy already raised a notification while subscriptions were off; this one
            // comes after resubscribing.
            this.InvokeViewModelChanged(false);
        }
    }
}
