/*
 * Sealed working-hours view model that subscribes to events on construction; Copy detaches them
 * while another model's data is copied, reattaches them, then reports the change.
 */
using DeviceLayerInterface;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Utility;

namespace FeatureWorkingHours
{
    public sealed class WorkingHoursViewModel : WorkingHoursViewModelData
    {
        #region Constructor
        public WorkingHoursViewModel(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null) : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            SubscribeEvents();
        }

        public override void Copy(FeatureViewModel model)
        {
            UnsubscribeEvents();

            base.Copy(model);

            // Resubscribing here balances the unsubscribe above, restoring the constructor's
            // state.
            SubscribeEvents();
            InvokeViewModelChanged(false);
        }
        #endregion Constructor
    }
}
