/*
 * Concrete view model that subscribes its events on construction. Copy detaches them while the
 * base copies values, reattaches them, then raises a single change notification.
 */
namespace FeatureMtpIndoor.NtcOnLedSet
{
    public sealed class NtcOnLedSetViewModel : NtcOnLedSetViewModelData
    {
        public NtcOnLedSetViewModel(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            SubscribeEvents();
        }

        public override void Copy(FeatureGenerics.ViewModel.FeatureViewModel model)
        {
            UnsubscribeEvents();
            base.Copy(model);
            SubscribeEvents();
            InvokeViewModelChanged();
        }
    }
}
