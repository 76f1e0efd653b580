using FeatureGenerics.ViewModel;

namespace FeatureCorridor
{
    /// <summary>
    /// Corridor mode feature view model.
    /// </summary>
    public sealed class CorridorViewModel : CorridorViewModelData
    {
        public CorridorViewModel(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            SubscribeEvents();
        }

        public override void Copy(FeatureViewModel model)
        {
            UnsubscribeEvents();
            base.Copy(model);
            InvokeViewModelChanged(true);
            SubscribeEvents();
        }
    }
}
