using FeatureGenerics.ViewModel;
using Utility;

namespace FeatureDriverTemperatureProtection
{
    /// <summary>
    /// View model of the driver temperature protection feature
    /// </summary>
    public sealed class DriverTemperatureProtectionViewModel : DriverTemperatureProtectionViewModelData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DriverTemperatureProtectionViewModel"/> class.
        /// </summary>
        /// <param name="featureId">The feature id for which the view model is being created.</param>
        /// <param name="readableName">The readable name of the feature.</param>
        /// <param name="featureVersion">Current informID</param>
        /// <param name="featureIdExtension">Extended feature id. (Default : Null)</param>
        public DriverTemperatureProtectionViewModel(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            // The view model subscribes during construction, so Copy must unsubscribe before it
            // can subscribe again without doubling the handlers.
            this.SubscribeEvents();
        }

        /// <summary>
        /// Copies the specified source.
        /// </summary>
        /// <param name="model">The source.</param>
        public override void Copy(FeatureViewModel model)
        {
            // Handlers are removed before the base copy so that the properties it changes raise
            // none of this model's handlers.
            this.UnsubscribeEvents();
            // The changed state is reset before copying, so data copied from the source does not
            // count as a change.
            this.InvokeViewModelChanged(false);
            base.Copy(model);
            // The handlers are attached again after the copy so that they observe only edits made
            // from this point on.
            this.SubscribeEvents();
        }
    }
}
