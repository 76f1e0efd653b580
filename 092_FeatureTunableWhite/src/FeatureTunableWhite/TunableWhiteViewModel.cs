using FeatureGenerics.ViewModel;

namespace FeatureTunableWhite
{
    /// <summary>
    /// The view model class for the tunable white feature.
    /// </summary>
    public sealed class TunableWhiteViewModel : TunableWhiteViewModelData
    {
        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        public TunableWhiteViewModel(string featureId,
                                    string readableName,
                                    int featureVersion = 1,
                                    int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            SubscribeEvents();
        }

        /// <summary>
        /// Copies the properties and settings from another feature to this one.
        /// </summary>
        public override void Copy(FeatureViewModel model)
        {
            // Event handlers are detached while the base copy overwrites the settings, so the
            // individual changes it makes do not each trigger a handler.
            UnsubscribeEvents();

            base.Copy(model);

            // One change notification is raised for the whole copy after the settings are in
            // place.
            base.InvokeViewModelChanged(true);

            // Handlers are reattached last so later edits are tracked again.
            SubscribeEvents();
        }
    }
}
