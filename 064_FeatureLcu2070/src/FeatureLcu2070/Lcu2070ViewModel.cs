using FeatureGenerics;
using FeatureGenerics.ViewModel;

namespace FeatureLcu2070
{
    public sealed class Lcu2070ViewModel : Lcu2070ViewModelData
    {
        /// <summary>
        /// Creates an instance of Lcu2070ViewModel given a featureId, readable name of the feature, and the feature version
        /// </summary>
        public Lcu2070ViewModel(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            SubscribeEvents();
        }

        /// <summary>
        /// Overrides FeatureViewModel.Copy
        /// </summary>
        public override void Copy(FeatureViewModel model)
        {
            // Events are unsubscribed during the base copy so that copying values does not fire
            // handlers for each change; after resubscribing, one change notification is raised.
            UnsubscribeEvents();

            base.Copy(model);
            SubscribeEvents();
            InvokeViewModelChanged(false);
        }
    }
}
