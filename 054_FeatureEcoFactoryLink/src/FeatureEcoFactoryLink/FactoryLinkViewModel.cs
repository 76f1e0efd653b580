using FeatureGenerics.ViewModel;

namespace FeatureEcoFactoryLink
{
    /// <summary>
    /// The factory link view model.
    /// </summary>
    public sealed class FactoryLinkViewModel : FactoryLinkViewModelData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FactoryLinkViewModel"/> class.
        /// </summary>
        /// <param name="featureId">
        /// The feature id.
        /// </param>
        /// <param name="readableName">
        /// The readable name.
        /// </param>
        /// <param name="featureVersion">
        /// The feature version.
        /// </param>
        /// <param name="featureIdExtension">
        /// The feature id extension.
        /// </param>
        public FactoryLinkViewModel(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            // Subscribed at construction so changes raise events from the start.
            this.SubscribeEvents();
        }

        /// <summary>
        /// The copy.
        /// </summary>
        /// <param name="model">
        /// The model.
        /// </param>
        public override void Copy(FeatureViewModel model)
        {
            // Events are detached while the base class overwrites the values, so per-property
            // handlers do not fire on a half-copied state; a single change notification follows
            // before handlers are reattached.
            this.UnsubscribeEvents();

            base.Copy(model);

            this.InvokeViewModelChanged();

            this.SubscribeEvents();
        }
    }
}
