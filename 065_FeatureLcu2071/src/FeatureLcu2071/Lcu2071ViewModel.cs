using FeatureGenerics.ViewModel;

namespace FeatureLcu2071
{
    /// <summary>
    /// Represents the view model for the LCU2071 feature.
    /// </summary>
    public sealed class Lcu2071ViewModel : Lcu2071ViewModelData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Lcu2071ViewModel"/> class.
        /// </summary>
        public Lcu2071ViewModel(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            // Each view model holds its subscriptions from construction onward.
            SubscribeEvents();
        }

        /// <inheritdoc />
        public override void Copy(FeatureViewModel model)
        {
            // Handlers are detached while copying so the copy does not raise change events field
            // by field; a single change notice is sent afterwards.
            UnsubscribeEvents();
            base.Copy(model);
            SubscribeEvents();
            InvokeViewModelChanged(false);
        }
    }
}
