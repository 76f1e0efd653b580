/*
 * Concrete feature view model that subscribes to events when constructed. When copying from
 * another model, it detaches those subscriptions for the base copy, raises one change notification
 * and then reattaches them.
 */
using FeatureGenerics.ViewModel;

namespace FeatureOemTraceability
{
    public sealed class OemTraceabilityViewModel : OemTraceabilityViewModelData
    {
        #region Construction

        public OemTraceabilityViewModel(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            SubscribeEvents();
        }

        #endregion

        #region Methods

        public override void Copy(FeatureViewModel model)
        {
            UnsubscribeEvents();

            base.Copy(model);

            // Raised once, after every field is copied and while the handlers are still detached.
            InvokeViewModelChanged(false);

            SubscribeEvents();
        }

        #endregion
    }
}
