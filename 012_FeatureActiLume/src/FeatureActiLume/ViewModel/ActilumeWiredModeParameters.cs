namespace FeatureActiLume.ViewModel
{
    /// <summary>
    ///     Strings for the ActiLume wired mode view model parameters.
    /// </summary>
    public static class ActiLumeWiredModeParameters
    {
        /// <summary>
        ///     Hold timer parameter identifier
        /// </summary>
        public static string HoldTimer => nameof(HoldTimer);

        /// <summary>
        ///     Prolong timer parameter identifier
        /// </summary>
        public static string ProlongTimer => nameof(ProlongTimer);

        /// <summary>
        ///     Prolong timer infinite parameter identifier
        /// </summary>
        public static string ProlongTimeInfinite => nameof(ProlongTimeInfinite);

        /// <summary>
        ///     Smart timer parameter identifier
        /// </summary>
        public static string SmartTimer => nameof(SmartTimer);

        /// <summary>
        ///     Light status parameter identifier
        /// </summary>
        public static string LightStatus => nameof(LightStatus);

        /// <summary>
        ///     Background level parameter identifier
        /// </summary>
        public static string BackgroundLevel => nameof(BackgroundLevel);

        /// <summary>
        ///     Dwell time parameter identifier
        /// </summary>
        public static string DwellTime => nameof(DwellTime);

        /// <summary>
        ///     Calibrated setpoint parameter identifier
        /// </summary>
        public static string CalibratedSetpoint => nameof(CalibratedSetpoint);

        /// <summary>
        ///     Group data parameter identifier
        /// </summary>
        public static string GroupData => nameof(GroupData);

        /// <summary>
        ///     Daylight regulation cutoff parameter identifier
        /// </summary>
        public static string DaylightRegulationCutoff => nameof(DaylightRegulationCutoff);

        /// <summary>
        ///     Mode based linking parameter identifier
        /// </summary>
        public static string ModeBasedLinking => nameof(ModeBasedLinking);

        /// <summary>
        ///     Mode based linking value parameter identifier
        /// </summary>
        public static string ModeBasedLinkingValue => nameof(ModeBasedLinkingValue);

        /// <summary>
        ///     Group based linking parameter identifier
        /// </summary>
        public static string GroupBasedLinking => nameof(GroupBasedLinking);

        /// <summary>
        ///     Group based linking value parameter identifier
        /// </summary>
        public static string GroupBasedLinkingValue => nameof(GroupBasedLinkingValue);

        /// <summary>
        ///     Grace timer parameter identifier
        /// </summary>
        public static string GraceTimer => nameof(GraceTimer);

        /// <summary>
        ///     Grace fading parameter identifier
        /// </summary>
        public static string GraceFading => nameof(GraceFading);

        /// <summary>
        ///     Retention time parameter identifier
        /// </summary>
        public static string RetentionTime => nameof(RetentionTime);

        /// <summary>
        ///     Group mode value parameter identifier
        /// </summary>
        public static string GroupModeValue => nameof(GroupModeValue);
    }
}
