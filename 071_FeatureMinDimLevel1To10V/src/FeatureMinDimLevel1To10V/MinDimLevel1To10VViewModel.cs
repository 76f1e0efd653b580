/*
 * Defines a sealed view model that subscribes its change events when it is built. Its Copy
 * validates the source model and copies it while those events are detached, then raises one change
 * notification.
 */
using System.Diagnostics.CodeAnalysis;
using FeatureGenerics.ViewModel;

namespace FeatureMinDimLevel1To10V
{
    public sealed class MinDimLevel1To10VViewModel : MinDimLevel1To10VViewModelData
    {
        public MinDimLevel1To10VViewModel(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null) : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            // This subscription is paired with the unsubscribe and resubscribe bracket in Copy.
            SubscribeEvents();
        }

        [SuppressMessage(category: "ReSharper", checkId: "RedundantOverridenMember", Justification = "This is a complex situation where it is required to keep the front door of the virtual method copy")]
        public override void Copy(FeatureViewModel model)
        {
            // Events stay detached while validating and copying so the copy raises no partial
            // change notifications. They are reattached even if validation throws.
            UnsubscribeEvents();

            try
            {
                MinDimValidation.ValidateViewModel(model);

                base.Copy(model);
            }
            finally
            {
                SubscribeEvents();
            }

            // This runs once, after the whole copy has succeeded. If validation or copying throws,
            // the exception leaves the method after the finally block, and no notification is
            // raised.
            InvokeViewModelChanged(true);
        }
    }
}
