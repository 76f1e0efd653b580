using FeatureGenerics.ViewModel;

namespace FeatureTouchAndDim
{
    /// <summary>
    ///   <para>Handles Copy and Refresh.</para>
    /// </summary>
    public sealed class TouchAndDimViewModel : TouchAndDimViewModelData
    {
        /// <summary>
        ///   <para>Creates an instance of <see cref="TouchAndDimViewModel"/>.</para>
        /// </summary>
        /// <param name="featureId">The unique identifier of the feature that is defined in the Product Catalog TouchAndDim.FeatureId.</param>
        /// <param name="readableName">The name of the feature that is defined in the Product Catalog TouchAndDim.FeatureReadableName.</param>
        /// <param name="featureVersion">
        ///   <para>The version of this class so that the client will know the sync status.</para>
        ///   <para>It has a default value but the caller should pass it in from the Product Catalog TouchAndDim.RuntimeFeatureVersion so that when the client syncs with /Features if it encounters a class that is out of sync it will destroy the instance of the property and create a new one.</para>
        /// </param>
        public TouchAndDimViewModel(string featureId, string readableName, int featureVersion = 1,
            int? featureIdExtension = null) : base(featureId, readableName, featureVersion, featureIdExtension)

        {
            // Events are subscribed once here, and Copy later unsubscribes and resubscribes them.
            SubscribeEvents();
        }

        #region Copy

        /// <summary>
        ///   <para><see cref="FeatureViewModel.Copy(FeatureViewModel)" /></para>
        /// </summary>
        /// <param name="model"><see cref="FeatureViewModel.Copy(FeatureViewModel)" /></param>
        public override void Copy(FeatureViewModel model)
        {
            // Events stay unsubscribed while the properties are assigned, so the copied values
            // raise no handlers; they are subscribed again at the end.
            UnsubscribeEvents();

            // The cast throws InvalidCastException unless the model is a TouchAndDimViewModelData (clones are).
            TouchAndDimViewModelData copiedModel = (TouchAndDimViewModelData)model;

            HasTWEnabled = copiedModel.HasTWEnabled;
            base.Copy(copiedModel);

            SubscribeEvents();
        }

        #endregion
    }
}
