namespace FeatureDali102DC
{
    /// <summary>
    /// DALI limits the dual-channel validator checks against.
    /// </summary>
    internal static class Dali102DCFeatureConstants
    {
        /// <summary>
        /// Highest DALI short address (0 to 63).
        /// </summary>
        internal const byte SHORT_ADDRESS_RELAY_MAX = 63;
    }

    /// <summary>
    /// DALI operating modes: 0 is the standard mode, 0x80 and up are manufacturer-specific.
    /// </summary>
    internal enum Dali102DCOperatingModes : byte
    {
        Custom = 0x80
    }
}
