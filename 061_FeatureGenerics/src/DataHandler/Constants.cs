namespace FeatureGenerics.DataHandler
{
    public static class Constants
    {
        /// <summary>
        /// Marks a device whose 12NC is not known.
        /// </summary>
        public const string UnknownTwelveNc = "Unknown";
    }
}
