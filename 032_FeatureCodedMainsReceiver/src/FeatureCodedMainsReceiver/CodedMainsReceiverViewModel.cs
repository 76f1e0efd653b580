/*
 * Copy pulls in another model's values with event subscriptions detached. It then reattaches them
 * and raises a single view-model-changed notification with false.
 */
using FeatureGenerics.ViewModel;
using Utility;

namespace FeatureCodedMainsReceiver
{
    public class CodedMainsReceiverViewModel : CodedMainsReceiverViewModelData
    {
        public CodedMainsReceiverViewModel(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
        }

        #region Methods
        public override void Copy(FeatureViewModel model)
        {
            UnsubscribeEvents();
            base.Copy(model);
            SubscribeEvents();

            InvokeViewModelChanged(false);
        }
        #endregion
    }
}
