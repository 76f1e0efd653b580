/*
 * Adds event subscription to CloLiteViewModelData: events are attached on construction, and Copy
 * detaches them while base.Copy overwrites values, raises one ViewModelChanged, then reattaches
 * them.
 */
using FeatureGenerics.ViewModel;

namespace FeatureClo
{
    public sealed class CloLiteViewModel : CloLiteViewModelData
    {
        public CloLiteViewModel(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null) 
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            SubscribeEvents();
        }

        public override void Copy(FeatureViewModel model)
        {
            UnsubscribeEvents();

            base.Copy(model);
            InvokeViewModelChanged(false);

            SubscribeEvents();
        }
    }
}
