/*
 * A sealed view model for the self-contained emergency feature that hands its identity arguments
 * to SelfContainedEmergencyViewModelData and starts change tracking as soon as it is constructed.
 */
using FeatureGenerics.ViewModel;
using System;

namespace FeatureSelfContainedEmergency
{
    public sealed class SelfContainedEmergencyViewModel : SelfContainedEmergencyViewModelData
    {
        public SelfContainedEmergencyViewModel(string featureId, string readableName, int featureVersion = 1, Nullable<int> featureIdExtension = null) : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            // Publish subscribe events for change tracking.
            this.SubscribeEvents();
        }

        /// <summary>
        /// Copy the data to the model
        /// </summary>
        /// <param name="model"></param>
        public override void Copy(FeatureViewModel model)
        {
            SelfContainedEmergencyViewModelData selfContainedEmergencyViewModel;
            // Change tracking is switched off while base.Copy writes the fields and the type is
            // checked, and switched back on afterwards.
            this.UnsubscribeEvents();
            base.Copy(model);
            // The type check runs only after base.Copy has already copied the base data.
            selfContainedEmergencyViewModel = model as SelfContainedEmergencyViewModelData;
            if (selfContainedEmergencyViewModel == null)
            {
                throw new ArgumentException("The model is not of the class SelfContainedEmergencyViewModel");
            }
            this.SubscribeEvents();

            // The whole copy is then reported through a single InvokeViewModelChanged call.
            this.InvokeViewModelChanged(false);
        }
    }
}
