using DeviceLayerInterface.FeatureProperties;
using FeatureGenerics.ViewModel;
using FeatureGenerics;
using Utility;

namespace FeatureStartFadeUpTime
{
    /// <summary>
    /// ViewModel containing all attributes for FeatureStartFadeUpTime and event subscription
    /// </summary>
    public sealed class AdjustableStartupTimeViewModel : AdjustableStartupTimeViewModelData
    {
        /// <summary>
        /// Initializes a new instance of the AdjustableStartupTimeViewModel class.
        /// </summary>
        /// <param name="featureId">The feature identifier.</param>
        /// <param name="readableName">Name of the readable.</param>
        /// <param name="featureVersion">The feature version.</param>
        /// <param name="featureIdExtension">The feature identifier extension.</param>
        public AdjustableStartupTimeViewModel(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            // Subscribing only after the base constructor has built the parameter dictionary, so
            // handlers attach to the parameters that already exist.
            SubscribeEvents();
        }

        /// <summary>
        /// Copies the data of the given model into this instance.
        /// </summary>
        /// <param name="model">The feature view model to copy from</param>
        public override void Copy(FeatureViewModel model)
        {
            // Events are detached while the base copy replaces data, so the copy does not raise a
            // change for each value; one change is raised afterwards.
            UnsubscribeEvents();
            base.Copy(model);

            base.InvokeViewModelChanged(false);
            // Re-attached last, so later edits raise events again.
            SubscribeEvents();
        }
    }
}
