using FeatureGenerics.ViewModel;

namespace FeatureActiLume.ViewModel
{
    /// <summary>
    ///     The ActiLume wired scene view model class.
    /// </summary>
    public sealed class ActiLumeWiredSceneViewModel : ActiLumeWiredSceneViewModelData
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="ActiLumeWiredSceneViewModel"/> class.
        /// </summary>
        /// <param name="featureId">
        ///     ID of this feature.
        /// </param>
        /// <param name="readableName">
        ///     Readable name of feature.
        /// </param>
        /// <param name="scene">
        ///     ActiLume wired scene Number.
        /// </param>
        /// <param name="fullFunctionality">
        ///     Sets full functionality for parameters which only show their full function if they have been used once.
        /// </param>
        /// <param name="featureVersion">
        ///     Version of this feature.
        /// </param>
        /// <param name="featureIdExtension">
        ///     ID-extension to uniquely identify multiple instances of this feature per node.
        /// </param>
        public ActiLumeWiredSceneViewModel(
            string featureId,
            string readableName,
            int scene,
            bool fullFunctionality,
            int featureVersion = 1,
            int? featureIdExtension = null
        )
            : base(
                featureId,
                readableName,
                scene,
                fullFunctionality,
                featureVersion,
                featureIdExtension
            )
        {           
            // Subscribing in the derived constructor means handlers attach only after the base
            // constructor has finished building the model.
            SubscribeEvents();
        }

        /// <inheritdoc/>
        public override void Copy(FeatureViewModel model)
        {
            // Events are detached while the base copy runs so the copy does not raise a change per
            // field. They are reattached afterwards, followed by a single ViewModelChanged.
            // Without the reattach the scene would stop refreshing on later edits.
            UnsubscribeEvents();
            base.Copy(model);
            SubscribeEvents();
            InvokeViewModelChanged(false);
        }
    }
}
