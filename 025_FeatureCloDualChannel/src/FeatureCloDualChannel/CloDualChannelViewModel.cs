/*
 * A feature view model whose Copy takes over another model's data with its event handlers
 * detached. It then reattaches them and raises one view-model-changed notification.
 */
using FeatureGenerics.ViewModel;

namespace FeatureCloDualChannel
{
    public class CloDualChannelViewModel : CloDualChannelViewModelData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CloDualChannelViewModel"/> class.
        /// </summary>
        public CloDualChannelViewModel(string featureId, 
                                       string readableName, 
                                       int featureVersion = 1, 
                                       int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension) { }



        public override void Copy(FeatureViewModel model)
        { 
            UnsubscribeEvents();

            base.Copy(model);

            SubscribeEvents();

            // Raised once, after resubscribing, so the finished copy is reported in a single
            // notification.
            InvokeViewModelChanged(false);
        }
    }
}
