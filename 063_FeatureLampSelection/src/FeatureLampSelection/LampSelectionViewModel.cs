/*
 * Adds event wiring to the lamp-selection view model on top of its data class: the constructor
 * subscribes once the base has built its parameters, and Copy wraps the data copy in an
 * unsubscribe/resubscribe pair before raising a change notification.
 */
using FeatureGenerics;
using FeatureGenerics.ViewModel;

namespace FeatureLampSelection
{
    public sealed partial class LampSelectionViewModel : LampSelectionViewModelData
    {
        #region Construction/Destruction

        public LampSelectionViewModel(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            this.SubscribeEvents();
        }

        #endregion Construction/Destruction

        #region Public Methods

        public override void Copy(FeatureViewModel model)
        {
            // Subscriptions are removed for the duration of base.Copy and restored afterwards, so
            // the order of these three calls matters.
            this.UnsubscribeEvents();
            base.Copy(model);
            this.SubscribeEvents();
            this.InvokeViewModelChanged(false);
        }

        #endregion Public Methods
    }
}
