using FeatureGenerics;
using FeatureGenerics.ViewModel;
using Utility;

namespace FeatureAloMin
{
    /// <summary>
    /// A viewmodel class corresponding to the parameter <see cref="FeatureSet.AloMin.FeatureId"/>.
    /// </summary>
    public sealed class AloMinViewModel : AloMinViewModelData
    {
        /// <summary>
        /// Constructs a new viewmodel instance corresponding to the feature <see cref="FeatureSet.AloMin.FeatureId"/>,
        /// </summary>
        /// <param name="featureId">The feature id. Should correspond to one of the <see cref="FeatureSet"/> values.</param>
        /// <param name="readableName">The readable name of the parameter corresponding to the viewmodel data. Should be localized.</param>
        /// <param name="featureVersion">The data feature version. Can be used to distinguish incompatible parameter versions.</param>
        /// <param name="featureIdExtension">An extension to single out parameters that may share id, but still need to be distinguished.</param>
        public AloMinViewModel(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null) :
            base(featureId, readableName, featureVersion, featureIdExtension)
        {
            // Events are subscribed once at construction and paired with the unsubscribe in Copy.
            SubscribeEvents();
        }

        /// <inheritdoc/>
        public override void Copy(FeatureViewModel model)
        {
            // Unsubscribing around the base copy keeps the copied property changes from raising
            // this model's event handlers, and resubscribing afterwards leaves exactly one
            // subscription.
            UnsubscribeEvents();

            base.Copy(model);

            SubscribeEvents();
        }
    }
}
