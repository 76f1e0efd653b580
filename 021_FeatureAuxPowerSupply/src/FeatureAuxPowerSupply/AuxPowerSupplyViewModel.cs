/*
 * Concrete aux supply view model that subscribes to its own events when constructed. It pauses
 * those subscriptions while copying from another model, then raises one change notification.
 */
using FeatureGenerics.ViewModel;

namespace FeatureAuxPowerSupply
{
    public sealed class AuxPowerSupplyViewModel : AuxPowerSupplyViewModelData
    {
        public AuxPowerSupplyViewModel(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null) : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            base.SubscribeEvents();
        }

        public override void Copy(FeatureViewModel model)
        {
            // Unsubscribing first keeps base.Copy's field updates from reaching the handlers one
            // by one; a single InvokeViewModelChanged follows instead.
            base.UnsubscribeEvents();
            base.Copy(model);
            base.SubscribeEvents();
            base.InvokeViewModelChanged(false);
        }
    }
}
