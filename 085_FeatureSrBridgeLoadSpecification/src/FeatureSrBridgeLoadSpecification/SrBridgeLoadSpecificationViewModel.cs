/*
 * Builds the feature's view model on its data base class, and on Copy wraps the base copy between
 * UnsubscribeEvents and SubscribeEvents before calling InvokeViewModelChanged with false.
 */
using FeatureGenerics.ViewModel;
using Utility;

namespace FeatureSrBridgeLoadSpecification
{
    public sealed class SrBridgeLoadSpecificationViewModel : SrBridgeLoadSpecificationViewModelData
    {
        public SrBridgeLoadSpecificationViewModel(string featureId, string readableName, int featureVersion = 1,
            int? featureIdExtension = null) : base(featureId, readableName, featureVersion, featureIdExtension)
        {
        }
        public override void Copy(FeatureViewModel model)
        {
            UnsubscribeEvents();
            base.Copy(model);
            SubscribeEvents();
            // Runs only after subscriptions are restored, so the change notification follows the
            // completed copy.
            InvokeViewModelChanged(false);
        }
    }
}
