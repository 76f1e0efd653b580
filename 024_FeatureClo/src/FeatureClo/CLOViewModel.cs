using FeatureGenerics;
using FeatureGenerics.ViewModel;

namespace FeatureClo
{
    #region CLOViewModel class

    public sealed class CLOViewModel : CLOViewModelData
    {
        #region Constructor/Destructor

        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="featureId">Unique identifier for the feature type</param>
        /// <param name="readableName">Readable feature name</param>
        /// <param name="featureVersion">Feature version</param>
        public CLOViewModel(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null) : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            SubscribeEvents();
        }

        #endregion

        #region Copy

        /// <summary>
        /// Handlers are detached during the copy so the copied data raises no change events
        /// part-way through. A single change notification follows once they are reattached.
        /// </summary>
        public override void Copy(FeatureViewModel model)
        {
            // Remove the events
            UnsubscribeEvents();

            // Copy the actual data
            base.Copy(model);

            SubscribeEvents();

            // Notify that the data has changed
            InvokeViewModelChanged(true);
        }

        #endregion
    }

    #endregion
}
