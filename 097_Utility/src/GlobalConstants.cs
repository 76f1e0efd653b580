namespace Utility
{
    /// <summary>
    /// Names shared between the driver database's queries and their readers.
    /// </summary>
    public static class GlobalConstants
    {
        /// <summary>
        /// Column names that 083 reads from GetFeatureTypeByFeatures (another version of that table than 009 returns).
        /// </summary>
        public static class SensorFeaturesTablesConstants
        {
            public const string FEATUREID = "featureId";
            public const string FEATUREVERSION = "featureVersion";
            public const string FEATUREDESCRIPTION = "featureDescription";
        }

        /// <summary>
        /// The feature-type texts that table holds.
        /// </summary>
        public static class FeatureTypesTablesConstants
        {
            public const string FEATURE_TYPE_GROUNDSTAFF = "GroundStaff";
            public const string FEATURE_TYPE_EXPERT = "Expert";
            public const string FEATURE_TYPE_ADMIN = "Admin";
        }
    }
}
