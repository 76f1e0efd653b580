/*
 * A sealed view model that subscribes to events when constructed. When copying another model it
 * unsubscribes for the base copy, resubscribes, and then raises a view-model-changed notification.
 */
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using Utility;

namespace FeatureClo {
    public sealed class CloHidViewModel : CloHidViewModelData {


        public CloHidViewModel(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
          : base(featureId, readableName, featureVersion, featureIdExtension) {

            this.SubscribeEvents();
        }



        public override void Copy(FeatureViewModel model) {
            this.UnsubscribeEvents();


            base.Copy(model);

            this.SubscribeEvents();


            base.InvokeViewModelChanged(false);
        }
    }
}
