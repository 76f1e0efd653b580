using FeatureGenerics.ViewModel;

namespace FeatureLumiStep
{
    /// <summary>
    /// The view model of the Feature LumiStep.
    /// The view model provides parameters that have to be configured in the user application to successfully
    /// configure the behavior of LumiStep.
    /// </summary>
    public sealed class LumiStepViewModel : LumiStepViewModelData
    {
        #region Public Constructors

        /// <summary>
        /// Constructor of the view model.
        /// </summary>
        /// <param name="featureId">The parameter featureID has to contain the FeatureID from the FeatureSet file .</param>
        /// <param name="readableName">The parameter readable name has to contain the Readable name from the FeatureSet file</param>
        /// <param name="featureVersion">The parameter readable name has to contain the FeatureVersion from the FeatureSet file</param>
        /// <param name="featureIdExtension">The optional parameter has to contain the FeatureIDExtension from the FeatureSet file if present </param>
        public LumiStepViewModel(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null) :
            base(featureId, readableName, featureVersion, featureIdExtension)
        {
            // Handlers are attached at construction; Copy detaches them and attaches them again
            // around the copy.
            SubscribeEvents();
        }

        #endregion

        #region Override Methods

        /// <summary>
        /// Copies the content of the provided <see cref="FeatureViewModel"/> into the object.
        /// </summary>
        /// <param name="model"><see cref="FeatureViewModel"/> to copy from.</param>
        public override void Copy(FeatureViewModel model)
        {
            // unsubscribes all the events.
            UnsubscribeEvents();

            // notifies the user application about copying of the model happens.
            InvokeViewModelChanged(false);

            // copies all the properties to the object.
            base.Copy(model);

            // subscribes all the events.
            SubscribeEvents();
        }
        #endregion
    }
}
