/*
 * Keeps the view model's event subscriptions around state changes: the constructor subscribes
 * once, and Copy unsubscribes, copies the base state, resubscribes, then raises one change
 * notification.
 */
namespace FeatureInterfaceSelection
{
    public sealed class InterfaceSelectionViewModel : InterfaceSelectionViewModelData
    {
        #region Constructor
        public InterfaceSelectionViewModel(string featureId, string readableName,
            int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName,
            featureVersion, featureIdExtension)
        {
            this.SubscribeEvents();
        }
        #endregion

        #region Overrides
        public override void Copy(FeatureGenerics.ViewModel.FeatureViewModel model)
        {
            // UnsubscribeEvents comes before base.Copy and SubscribeEvents after it, so any
            // handlers they manage are not attached while base.Copy runs.
            this.UnsubscribeEvents();
            base.Copy(model);
            this.SubscribeEvents();
            base.InvokeViewModelChanged(false);
        }
        #endregion
    }
}
