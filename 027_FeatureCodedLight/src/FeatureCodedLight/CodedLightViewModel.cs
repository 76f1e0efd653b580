/*
 * Wraps the coded light view model data with event handling: events are subscribed on
 * construction. Copy unsubscribes them while the base copy overwrites the values, raises a view
 * model changed event, then subscribes again.
 */
using FeatureGenerics.ViewModel;

namespace FeatureCodedLight
{
    public sealed class CodedLightViewModel : CodedLightViewModelData
    {
        public CodedLightViewModel(
            string featureId,
            string readableName,
            int featureVersion = 1,
            int? featureIdExtension = null) : base(
                featureId,
                readableName,
                featureVersion,
                featureIdExtension
            )
        {
            // Subscribe Events
            SubscribeEvents();
        }

        #region Public methods
        public override void Copy(FeatureViewModel model)
        {
            // Unsubscribe Events
            UnsubscribeEvents();

            // Copy model
            base.Copy(model);

            // Invoke view model changed event
            InvokeViewModelChanged(true);

            // Subscribe Events
            SubscribeEvents();
        }
        #endregion Public methods
    }
}
