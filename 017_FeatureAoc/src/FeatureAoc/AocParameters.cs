namespace FeatureAoc
{
    /// <summary>
    /// Represents names of AOC parameters on the device board
    /// </summary>
    public static class AocParameters
    {
        /// <summary>
        /// Name comes from the synthesis configuration helper, not a fixed constant.
        /// </summary>
        public static string AocValue => SynthesisConfigurationHelper.GetAocParameterName(true);
    }
}
