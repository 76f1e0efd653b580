/*
 * Sealed, concrete view model for the software update feature, created with feature version 1. It
 * subscribes its events when constructed. When copying, it unsubscribes, lets the base copy the
 * data, resubscribes, and then raises a change notification.
 */
using FeatureGenerics.ViewModel;

namespace SoftwareUpdateInterface
{   
    public sealed class SoftwareUpdateViewModel : SoftwareUpdateViewModelData, ISoftwareUpdateViewModel
    {
        public SoftwareUpdateViewModel()
            : base(Utility.FeatureSet.SoftwareUpdate.FeatureId,
                   Utility.FeatureSet.SoftwareUpdate.ShortName,
                   1)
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
