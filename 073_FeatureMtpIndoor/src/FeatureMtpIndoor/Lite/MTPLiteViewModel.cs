/*
 * Keeps the MTP Lite view model subscribed to its events, and on Copy detaches them while the base
 * copy runs, then reattaches them and raises a change notification.
 */
using System;
using FeatureGenerics.ViewModel;



namespace FeatureMtpIndoor.Lite
{
    public sealed class MTPLiteViewModel : MTPLiteViewModelData
    {
        public MTPLiteViewModel
        (
            String featureId,
            String readableName,
            Int32 featureVersion = 1,
            Int32? featureIdExtension = null
        ) : base( featureId, readableName, featureVersion, featureIdExtension)
        {
            SubscribeEvents();
        }

        public override void Copy(FeatureViewModel model)
        {
            // The unsubscribe, copy, resubscribe order keeps the handlers detached during
            // base.Copy.
            UnsubscribeEvents();
            {
                base.Copy(model);
            }
            SubscribeEvents();
            InvokeViewModelChanged(false);
        }
    }
}
