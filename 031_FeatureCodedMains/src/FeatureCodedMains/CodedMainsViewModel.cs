using FeatureGenerics.ViewModel;

namespace FeatureCodedMains
{
    /// <summary>
    /// Coded mains feature view model.
    /// </summary>
    public sealed class CodedMainsViewModel
        : CodedMainsViewModelData
    {
        /// <summary> 
        /// Creates a new instance of the CodedMainsViewModel class. 
        /// </summary> 
        /// <param name="featureId"> the feature identifier.</param> 
        /// <param name="readableName"> the readable name.</param> 
        /// <param name="featureVersion">the optional feature version, </param> 
        /// <param name="featureIdExtension"> the optional featured identifier extension.</param> 
        /// <returns>A new instance of the <see cref="CodedMainsViewModel"/> class.</returns> 
        public CodedMainsViewModel(
            string featureId,
            string readableName,
            int featureVersion = 1,
            int? featureIdExtension = default
        ) : base(
            featureId,
            readableName,
            featureVersion,
            featureIdExtension
        )
        {
            SubscribeEvents();
        }

        /// <summary> 
        /// Copies the specified model. 
        /// </summary> 
        /// <param name="model">The model.</param> 
        public override void Copy(FeatureViewModel model)
        {
            // Event handlers are detached while base.Copy takes over the values, so the individual
            // property changes it makes do not each fire a notification.
            UnsubscribeEvents();
            base.Copy(model);

            // Listeners are told once, after all copied values are in place, so they never see a
            // half-copied feature.
            InvokeViewModelChanged(true);

            // Handlers are attached again so that later edits notify as before.
            SubscribeEvents();
        }
    }
}
