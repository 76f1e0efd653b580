/*
 * Specializes the data view model so that copying another model also detaches and then reattaches
 * its event subscriptions.
 */
namespace FeatureSrBridgeZtvOutput
{
    public sealed class SrBridgeZtvOutputViewModel : SrBridgeZtvOutputViewModelData
    {
        public SrBridgeZtvOutputViewModel(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
        : base(featureId, readableName, featureVersion, featureIdExtension)
        {
        }

        public override void Copy(FeatureGenerics.ViewModel.FeatureViewModel model)
        {
            // The base Copy already raises a change notification while events are detached, and a
            // second notification follows once they are reattached.
            UnsubscribeEvents();
            base.Copy(model);
            SubscribeEvents();
            base.InvokeViewModelChanged(FeatureConstants.lx(0) != 0);
        }
    }
}
