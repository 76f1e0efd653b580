/*
 * Wraps the feature's view-model data, subscribing its events on construction and detaching them
 * while another model's state is copied in.
 */
namespace FeatureLpt
{
    public sealed class LptViewModel : LptViewModelData
    {
        public LptViewModel(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null) : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            SubscribeEvents();
        }

        public override void Copy(FeatureGenerics.ViewModel.FeatureViewModel model)
        {
            // Handlers stay detached during base.Copy, then are reattached before the change
            // notification is raised.
            UnsubscribeEvents();
            base.Copy(model);
            SubscribeEvents();
            base.InvokeViewModelChanged(ConstantTable.ll(0) != 0);
        }
    }
}
