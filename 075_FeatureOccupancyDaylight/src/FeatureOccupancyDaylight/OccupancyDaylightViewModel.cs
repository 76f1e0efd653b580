using FeatureGenerics.ViewModel;

namespace FeatureOccupancyDaylight
{
    /// <summary>
    /// Class that handles logic between ViewModel and Script
    /// </summary>
    public sealed class OccupancyDaylightViewModel : OccupancyDaylightViewModelData
    {
        /// <summary>
        /// Feature Occupancy view model constructor
        /// </summary>
        /// <param name="featureId">
        /// Feature identifier
        /// </param>
        /// <param name="readableName">
        /// Feature readable name
        /// </param>
        /// <param name="featureVersion">
        /// Feature version
        /// </param>
        /// <param name="featureIdExtension">
        /// Specifies the extension to the feature ID
        /// </param>
        public OccupancyDaylightViewModel(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            // Subscribe events
            this.SubscribeEvents();
        }

        /// <summary>
        /// Copies the ViewModel
        /// </summary>
        /// <param name="model">
        /// ViewModel to be copied
        /// </param>
        public override void Copy(FeatureViewModel model)
        {
            // Unsubscribe model events
            this.UnsubscribeEvents();

            // Copy ViewModel
            base.Copy(model);

            // Invoke VM changed
            this.InvokeViewModelChanged(true);

            // Subscribe model events
            this.SubscribeEvents();
        }
    }
}
