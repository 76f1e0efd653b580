using System;
using FeatureGenerics.ViewModel;

namespace FeatureMinDimLevel
{
    /// <summary>
    ///  View model for the Feature MinDimLevel that keeps its event subscriptions across copies
    /// </summary>
    public sealed partial class MinDimLevelViewModel : MinDimLevelViewModelData
    {
        public MinDimLevelViewModel(string featureId, string readableName, int featureVersion = 1, Int32? featureIdExtension = null) :
            base(featureId, readableName, featureVersion, featureIdExtension)
        {
            SubscribeEvents();
        }

        /// <summary>
        /// Events are unsubscribed while the base copy raises its own change notification, then
        /// subscribed again, and a second notification is sent with false.
        /// </summary>
        public override void Copy(FeatureViewModel model)
        {
            UnsubscribeEvents();
            base.Copy(model);
            SubscribeEvents();
            InvokeViewModelChanged(false);
        }
    }
}
