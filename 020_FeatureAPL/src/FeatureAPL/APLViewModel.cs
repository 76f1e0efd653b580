/*
 * Concrete APL view model that subscribes to its events when it is built. A copy from another
 * model detaches those subscriptions while base state and DefaultMode are overwritten. It then
 * re-attaches them and raises a single change notification.
 */
using FeatureGenerics;
using FeatureGenerics.ViewModel;

namespace FeatureAPL
{
    public sealed class APLViewModel : APLViewModelData
    {
        #region Constructors

        public APLViewModel(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null) :
                                                                                     base(featureId, readableName, featureVersion, featureIdExtension)
        {
            SubscribeEvents();
        }
        #endregion

        public override void Copy(FeatureViewModel model)
        {
            UnsubscribeEvents();
            base.Copy(model);

            // The source is expected to be APLViewModelData, and DefaultMode is read from it
            // directly.
            APLViewModelData modelSource = model as APLViewModelData;

            DefaultMode = modelSource.DefaultMode;

            SubscribeEvents();
            InvokeViewModelChanged(false);
        }
    }
}
