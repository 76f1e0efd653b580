/*
 * Holds the feature's parameter keys as static read-only strings, each set through nameof to the
 * exact text of its own property name, so renaming a property also renames its key.
 */
namespace FeatureActiLume.ViewModel
{
    /// <summary>
    /// Static class holding information about the feature's individual parameters
    /// </summary>
    public static class ActiLumeModeParameters
    {
        /// <summary>
        /// Each key has no setter and is set once when the class is first used, so its text cannot
        /// change at runtime.
        /// </summary>
        public static string HoldTimer { get; } = nameof(HoldTimer);

        public static string ProlongTimer { get; } = nameof(ProlongTimer);

        public static string SmartTimer { get; } = nameof(SmartTimer);

        public static string GraceTimer { get; } = nameof(GraceTimer);

        public static string LightStatus { get; } = nameof(LightStatus);

        public static string ProlongTimeBackgroundLevel { get; } = nameof(ProlongTimeBackgroundLevel);

        public static string GraceFading { get; } = nameof(GraceFading);

        public static string RetentionTime { get; } = nameof(RetentionTime);

        public static string GroupData { get; } = nameof(GroupData);

        /// <summary>
        /// Both linking keys come paired with a separate key ending in Value, so each pair holds
        /// two distinct strings.
        /// </summary>
        public static string ModeBasedLinking { get; } = nameof(ModeBasedLinking);

        public static string ModeBasedLinkingValue { get; } = nameof(ModeBasedLinkingValue);

        public static string GroupBasedLinking { get; } = nameof(GroupBasedLinking);

        public static string GroupBasedLinkingValue { get; } = nameof(GroupBasedLinkingValue);

        public static string GroupModeValue { get; } = nameof(GroupModeValue);
    }
}
