/*
 * Multi-channel view model whose copy detaches its events while values are taken over.
 */
using FeatureGenerics.ViewModel;

namespace FeatureCloMultiChannel
{
    public class CloMultiChannelViewModel : CloMultiChannelViewModelData
    {
        public CloMultiChannelViewModel(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension) { }




        public override void Copy(FeatureViewModel model)
        {
            // Events are unsubscribed during base.Copy and subscribed again after, then one change
            // notification is raised.
            UnsubscribeEvents();

            base.Copy(model);
            SubscribeEvents();

            InvokeViewModelChanged(false);
        }
    }
}
