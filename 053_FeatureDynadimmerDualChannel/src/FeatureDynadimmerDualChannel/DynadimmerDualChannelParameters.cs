namespace FeatureDynadimmerDualChannel
{
    /// <summary>
    /// A list of parameters that Dynadimmer uses.
    /// </summary>
    public static class DynadimmerDualChannelParameters
    {
        /// <summary>
        /// Automatic scene Time
        /// </summary>
        public const string ScheduleTime = "Schedule Time";
        /// <summary>
        /// Automatic scene Level
        /// </summary>
        public static string ScheduleLevel => "Schedule Level";
        /// <summary>
        /// Automatic scene Fade
        /// </summary>
        public static string ScheduleFade => "Schedule Fade";
        /// <summary>
        /// Time based property ID
        /// </summary>
        public static string TimeBased => "Time Based";
        /// <summary>
        /// Minimum dim level property ID
        /// </summary>
        public static string MinDimLevel => "Minimum Dim Level";
        /// <summary>
        /// Midnight offset property ID
        /// </summary>
        public static string MidnightOffset => "Midnight Offset";
        /// <summary>
        /// Channel One scene name property ID
        /// </summary>
        public static string ChannelOneSchedule => "Channel One Schedule";
        /// <summary>
        /// Channel Two scene name property ID
        /// </summary>
        public static string ChannelTwoSchedule => "Channel Two Schedule";
        /// <summary>
        /// Override scene name property ID
        /// </summary>
        public static string Override => "Override";
        /// <summary>
        /// Channel One override scene
        /// </summary>
        public static string ChannelOneScene => "Channel One Scene";
        /// <summary>
        /// Channel two override scene
        /// </summary>
        public static string ChannelTwoScene => "Channel Two Scene";
    }
}
