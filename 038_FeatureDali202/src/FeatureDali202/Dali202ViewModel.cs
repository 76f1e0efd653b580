/*
 * Wires events onto the data view model: it subscribes on construction, and when copying it
 * detaches handlers around the base copy, then raises one change notification.
 */
namespace FeatureDali202
{
    public sealed class Dali202ViewModel : Dali202ViewModelData
    {
        public Dali202ViewModel(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null) :
            base(featureId, readableName, featureVersion, featureIdExtension)
        {
            SubscribeEvents();
        }

        public override void Copy(FeatureGenerics.ViewModel.FeatureViewModel model)
        {
            UnsubscribeEvents();

            base.Copy(model);

            SubscribeEvents();

            InvokeViewModelChanged(false);
        }
    }
}
