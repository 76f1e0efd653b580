using FeatureGenerics.ViewModel;

namespace FeatureActiLume.ViewModel
{
    /// <summary>
    /// Class holding information about the features scene's viewModel
    /// </summary>
    public sealed class ActiLumeSceneViewModel : ActiLumeSceneViewModelData
    {
        /// <summary>
        /// <see cref="ActiLumeSceneViewModel"/>
        /// </summary>
        public ActiLumeSceneViewModel(
                                        string featureId,
                                        string readableName,
                                        int scene,
                                        bool fullFunctionality,
                                        int featureVersion = 1,
                                        int? featureIdExtension = null) : base(featureId, readableName, scene, fullFunctionality, featureVersion, featureIdExtension)
        {
            // Subscribing after the base constructor finishes means setup done by the base raises
            // no change events here.
            SubscribeEvents();
        }

        /// <summary>
        /// Overrides the copy method while keeping its common functionality
        /// </summary>
        public override void Copy(FeatureViewModel model)
        {
            // Detaching while the base copies stops every copied field from raising its own event;
            // one change notification is raised after resubscribing.
            UnsubscribeEvents();
            base.Copy(model);
            SubscribeEvents();
            InvokeViewModelChanged(false);
        }
    }
}
