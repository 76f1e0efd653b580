/*
 * Keeps the TxPower view model's event subscriptions attached after construction and after each
 * Copy.
 */
using FeatureGenerics.ViewModel;

namespace FeatureTxPower
{

    public sealed class TxPowerViewModel : TxPowerViewModelData
    {
        public TxPowerViewModel(string featureId, 
            string readableName, 
            int featureVersion = 1, 
            int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            SubscribeEvents();
        }

        public override void Copy(FeatureViewModel model)
        {
            // Subscriptions are detached while base.Copy overwrites the data and reattached
            // afterwards, then a single change notification is raised with false.
            UnsubscribeEvents();
            base.Copy(model);
            SubscribeEvents();
            InvokeViewModelChanged(false);
        }
    }

}
