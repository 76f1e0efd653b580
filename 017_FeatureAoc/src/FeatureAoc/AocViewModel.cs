/*
 * A view model that subscribes its events on construction and copies three mode settings from
 * another model.
 */
namespace FeatureAoc
{
    public sealed class AocViewModel : AocViewModelData
    {
        #region Construction and Finalization

        public AocViewModel(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null) : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            SubscribeEvents();
        }

        #endregion

        #region Public Inherited methods

        public override void Copy(FeatureGenerics.ViewModel.FeatureViewModel model)
        {
            // Unsubscribing first keeps handlers attached by SubscribeEvents from firing per
            // assignment; one change notification follows.
            UnsubscribeEvents();

            base.Copy(model);

            var reloadTimeModel = model as AocViewModelData;

            // A null or wrong-type model throws here, after base.Copy ran and with events still
            // unsubscribed.
            if (!(reloadTimeModel is AocViewModelData))
            {
                throw new System.ArgumentException("Copy invalid: model must be of type ReloadTimeViewModel");
            }

            EnablingMode = reloadTimeModel.EnablingMode;
            DefaultMode = reloadTimeModel.DefaultMode;
            ShowNtcOnLedSetWarning = reloadTimeModel.ShowNtcOnLedSetWarning;

            SubscribeEvents();

            InvokeViewModelChanged(true);
        }

        #endregion
    }
}
