using System.Linq;

using FeatureGenerics.ViewModel;


namespace FeatureActiLume.ViewModel
{
    /// <summary>
    /// Sealed mode view model whose Copy overwrites its state from any FeatureViewModel, with
    /// change notifications turned off while the copy runs.
    /// </summary>
    public sealed class ActiLumeModeViewModel : ActiLumeModeViewModelData
    {
        /// <summary>
        /// featureVersion defaults to 1 and featureIdExtension to null when callers leave them out.
        /// </summary>
        public ActiLumeModeViewModel(
            string featureId,
            string readableName,
            int mode,
            bool fullFunctionality,
            int featureVersion = 1,
            int? featureIdExtension = null)
            : base(featureId, readableName, mode, fullFunctionality, featureVersion, featureIdExtension)
        {
            // Hooks up change events as soon as construction ends, so Copy can assume a
            // subscription exists that it has to drop and restore.
            this.SubscribeEvents();
        }

        /// <summary>
        /// Copy overloaded by base types.  This specialization does not care what the base type is - it just copies the information as it unsubscribes/resubscribes as needed.
        /// </summary>
        /// <param name="model"></param>
        public override void Copy(FeatureViewModel model)
        {
            // To allow proper copying, we need to unsubscribe this instance from events...
            base.UnsubscribeEvents();
            // ... then base type will copy fields which could be notified from this instance ...
            base.Copy(model);
            // ... then create new events
            base.SubscribeEvents();

            // Force fields notifications
            base.InvokeViewModelChanged(true);
        }
    }

}
