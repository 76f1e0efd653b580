/*
 * Wraps the shared view-model data with event subscription: construction subscribes at once, and
 * Copy detaches events, copies from a compatible model, reattaches them and then signals a change.
 */
using System;
using FeatureGenerics.ViewModel;
using Utility;

namespace FeatureAocMultiChannel
{
    public sealed class AocMultiChannelViewModel : AocMultiChannelViewModelData
    {
        public AocMultiChannelViewModel(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension) 
        {
            SubscribeEvents();
        }

        /// <summary>
        /// Copy feature
        /// </summary>
        /// <param name="model">Model with data from which to copy models</param>
        public override void Copy(FeatureViewModel model)
        {
            AocMultiChannelViewModelData data;

            // Events stay detached while the base copy replaces data.
            UnsubscribeEvents();

            if (model is AocMultiChannelViewModelData)
            {
                data = model as AocMultiChannelViewModelData;
                base.Copy(model);
            }
            else
            {
                // Any model not derived from AocMultiChannelViewModelData is rejected before
                // anything is copied.
                throw new ArgumentException(Res.Strings.MODEL_INCOMPATIBLE);
            }
            SubscribeEvents();
            // The change notice fires only after events are subscribed again.
            base.InvokeViewModelChanged();
        }
    }
}
