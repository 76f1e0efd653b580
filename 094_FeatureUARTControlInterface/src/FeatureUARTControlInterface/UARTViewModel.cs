/*
 * Wraps the UART view model data so that event subscriptions are set up at construction and set up
 * again around each Copy from another feature view model.
 */
using FeatureGenerics.ViewModel;
using CommLayer;
using NetworkLayout;
using Utility;

namespace FeatureUARTControlInterface
{
    public sealed class UARTViewModel : UARTViewModelData
    {
        public UARTViewModel(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null) :
            base(featureId, readableName, featureVersion, featureIdExtension)
        {
            SubscribeEvents();
        }

        public override void Copy(FeatureViewModel model)
        {
            // Subscriptions are dropped before the base copy and restored after it, and only then
            // are listeners told that the model changed.
            UnsubscribeEvents();
            base.Copy(model);
            SubscribeEvents();

            InvokeViewModelChanged(false);
        }
    }
}
