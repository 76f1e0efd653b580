/*
 * Sealed view model for the daylight-saving feature that subscribes its events on construction and
 * detaches them while another model's values are copied in.
 */
using FeatureGenerics.ViewModel;
using Utility;

namespace FeatureDloDls
{
    public sealed class DloDlsViewModel : DloDlsViewModelData
    {
        public DloDlsViewModel(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null) : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            SubscribeEvents();
        }

        public override void Copy(FeatureViewModel model)
        {
            // Handlers stay detached while base.Copy replaces the values and are reattached only
            // after the change notification.
            UnsubscribeEvents();
            base.Copy(model);
            InvokeViewModelChanged(false);
            SubscribeEvents();
        }
    }
}
