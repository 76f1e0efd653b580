using FeatureGenerics.ViewModel;
using Utility;

namespace FeatureFccRed
{
    /// <summary>
    ///     View model of the feature FccRed.
    /// </summary>
    public sealed partial class FccRedViewModel : FccRedViewModelData
    {
        #region Constructors

        /// <summary>
        ///     Initializes FccRed VM class.
        /// </summary>
        /// <param name="featureId">The unique ID of the feature.</param>
        /// <param name="readableName">The name of the feature.</param>
        /// <param name="featureVersion">The version of the feature</param>
        /// <param name="featureIdExtension">The feature ID extension values used for template view models.</param>
        public FccRedViewModel(
            string featureId,
            string readableName,
            int featureVersion = 1,
            int? featureIdExtension = null
        ) : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            SubscribeEvents();
        }

        #endregion Constructors

        #region Methods

        #region Public Methods

        /// <summary>
        ///     Copies values of all the properties from the given ViewModel
        /// </summary>
        /// <param name="model">Source ViewModel</param>
        public override void Copy(FeatureViewModel model)
        {
            // Events are detached during the copy so that setting each property does not raise
            // change handling. One change notification is then raised explicitly.
            UnsubscribeEvents();
            base.Copy(model);
            // The argument false is passed through to InvokeViewModelChanged as the single
            // notification for the whole copy.
            InvokeViewModelChanged(false);
            // Events are resubscribed after the copy to restore the state the constructor set up.
            // If base.Copy throws, they stay unsubscribed.
            SubscribeEvents();
        }

        #endregion Public Methods

        #endregion Methods
    }
}
