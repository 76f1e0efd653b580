/*
 * Sealed view model for the feature that keeps its event subscriptions in step when values are
 * copied into it.
 */
using FeatureGenerics.ViewModel;
using FeatureResetModulesValuesCommand.Properties;
using Utility;

namespace FeatureResetModulesValuesCommand
{
    public sealed class ResetModulesValuesCommandViewModel : ResetModulesValuesCommandViewModelData
    {
        public ResetModulesValuesCommandViewModel(string featureId,
                                             string readableName,
                                             int featureVersion = 1,
                                             int? featureIdExtension = null)
            : base(featureId,
                   readableName,
                   featureVersion,
                   featureIdExtension)
        {
            this.SubscribeEvents();
        }

        public override void Copy(FeatureViewModel model)
        {
            // Handlers are detached while base.Copy overwrites the parameters and reattached
            // afterwards, and then one change notification is raised for the copied state.
            this.UnsubscribeEvents();

            base.Copy(model);

            this.SubscribeEvents();
            this.InvokeViewModelChanged(false);
        }
    }
}
