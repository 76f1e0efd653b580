/*
 * A sealed view model that subscribes its events as soon as it is constructed. Copy takes state
 * from another model, then raises one change notification.
 */
using FeatureGenerics.ViewModel;

namespace FeatureCodedLightPwm
{
    public sealed class CodedLightPwmViewModel : CodedLightPwmViewModelData
    {
        #region Methods
        public CodedLightPwmViewModel(string featureId, string readableName, int featureVersion = 1,
            int? featureIdExtension = null) : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            SubscribeEvents();
        }

        public override void Copy(FeatureViewModel model)
        {
            // Subscriptions are removed before the base copy and restored only after the
            // notification, so the copy runs without them attached.
            UnsubscribeEvents();
            base.Copy(model);
            InvokeViewModelChanged();
            SubscribeEvents();
        }
        #endregion
    }
}
