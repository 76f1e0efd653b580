namespace FeaturesHandler
{
    using System.Collections.Generic;
    using FeatureGenerics.FileHandler;

    /// <summary>
    /// Result class of an attempt to generate a file.
    /// </summary>
    public class FeatureFileGeneratorResult
    {
        /// <summary>
        /// The list starts empty and is never null, so callers can add per-feature results without
        /// checking it first.
        /// </summary>
        internal FeatureFileGeneratorResult()
        {
            ResultPerFeature = new List<FeatureGeneratorResultPerFeature>();
        }

        /// <summary>
        /// Gets a value indicating whether generation succeeded.
        /// </summary>
        public bool Succeeded { get; internal set; }

        /// <summary>
        /// Gets the file data if generation succeeded.
        /// </summary>
        public SaveData FeatureFileData { get; internal set; }

        /// <summary>
        /// Gets the result per feature if generation succeeded or failed.
        /// </summary>
        public List<FeatureGeneratorResultPerFeature>ResultPerFeature { get; internal set; }
    }
}
