/*
 * Builds the dual channel feature's view model and subscribes its events at construction. Copy
 * takes over another dual channel model's data with those subscriptions detached, then reattaches
 * them and raises a change notification.
 */
using FeatureGenerics.ViewModel;
using Utility;
using System;

namespace FeatureAocDualChannel
{
    /// <inheritdoc />
    public sealed class AocDualChannelViewModel : AocDualChannelViewModelData
    {
        /// <inheritdoc />
        public AocDualChannelViewModel(String featureId, String readableName, Int32 featureVersion = 1, Int32? featureIdExtension = null) :
            base(featureId, readableName, featureVersion, featureIdExtension)
        {
            SubscribeEvents();
        }

        /// <inheritdoc />
        public override void Copy(FeatureViewModel model)
        {
            // Subscriptions are detached before base.Copy runs and reattached only after it
            // returns.
            UnsubscribeEvents();
            if (model is AocDualChannelViewModelData m)
            {
                base.Copy(model);
            }
            else
            {
                // Any model not derived from AocDualChannelViewModelData is rejected here, before
                // base.Copy runs.
                throw new ArgumentException($"Invalid cast for {nameof(AocDualChannelViewModelData)}!");
            }
            SubscribeEvents();
            // A single change notification follows the whole copy.
            InvokeViewModelChanged(false);
        }
    }
}
