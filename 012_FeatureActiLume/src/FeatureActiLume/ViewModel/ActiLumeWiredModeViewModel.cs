/*
 * Represents a wired ActiLume mode that enables both linking options and group 5 only for mode 0,
 * and resubscribes its events around copying state from another model.
 */
namespace FeatureActiLume.ViewModel
{
    using FeatureGenerics.ViewModel;

    public sealed class ActiLumeWiredModeViewModel : ActiLumeWiredModeViewModelData
    {
        public ActiLumeWiredModeViewModel(string featureId, string readableName, int mode, int numberOfModes, bool fullFunctionality, int featureVersion = 1, int? featureIdExtension = new int?()) : base(featureId, readableName, mode, numberOfModes, fullFunctionality, featureVersion, featureIdExtension)
        {
            this.HasGroupBasedLinking = mode == 0;
            this.HasModeBasedLinking = mode == 0;
            this.HasGroup5 = mode == 0;
            this.SubscribeEvents();
        }

        public override void Copy(FeatureViewModel model)
        {
            // Handlers are detached while the base copy overwrites state, then reattached, and a
            // single change notification is raised.
            this.UnsubscribeEvents();
            base.Copy(model);
            this.SubscribeEvents();
            base.InvokeViewModelChanged(false);
        }
    }
}
