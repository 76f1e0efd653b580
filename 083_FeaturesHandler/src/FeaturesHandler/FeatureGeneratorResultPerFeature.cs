namespace FeaturesHandler
{
    /// <summary>
    /// Result class of an attempt to generate a file.
    /// </summary>
    public class FeatureGeneratorResultPerFeature
    {
        /// <summary>
        /// An empty string is used rather than null, so ErrorMessage is never null for a successful
        /// result.
        /// </summary>
        internal FeatureGeneratorResultPerFeature(string featureId, bool succeeded)
            : this(featureId, succeeded, string.Empty)
        {
        }

        /// <summary>
        /// The values are stored as given. A failed result built here may still carry a null or
        /// empty message.
        /// </summary>
        internal FeatureGeneratorResultPerFeature(string featureId, bool succeeded, string errorMessage)
        {
            FeatureId = featureId;
            Succeeded = succeeded;
            ErrorMessage = errorMessage;
        }

        /// <summary>
        /// Gets the id of the feature for which the generation was executed.
        /// </summary>
        public string FeatureId { get; internal set; }

        /// <summary>
        /// Gets a value indicating whether feature generator succeeded.
        /// </summary>
        public bool Succeeded { get; internal set; }

        /// <summary>
        /// Gets a descriptive error message if generation failed.
        /// </summary>
        public string ErrorMessage { get; internal set; }
    }
}
