/*
 * Wraps the Fcc view model data so that its event subscriptions are set up on construction and
 * suspended while another model's values are copied in, then restored.
 */
using FeatureGenerics;
using FeatureGenerics.ViewModel;
using static Utility.FeatureSet;

namespace FeatureFcc
{
    public sealed class FccViewModel : FccViewModelData
    {
        #region Ctor/Dtor

        public FccViewModel(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = default(int?)) :
            base(featureId, readableName, featureVersion, featureIdExtension)
        {
            SubscribeEvents();
        }

        #endregion

        public override void Copy(FeatureViewModel model)
        {
            UnsubscribeEvents();

            // Throws ArgumentException unless model is an FccViewModelData.
            base.Copy(model);

            InvokeViewModelChanged(FeatureEnabled);

            SubscribeEvents();
        }
    }
}
