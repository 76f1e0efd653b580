/*
 * Supplies fixed parameter name strings through getter-only properties, so each name is written
 * once and shared by every place that builds or looks up a parameter.
 */
namespace FeatureCctMultiChannel
{
    /// <summary>
    /// Class containing parameter name strings.
    /// </summary>
    public static class CctMultiChannelParameters
    {
        public static string MinCctValue { get { return "CctMinimalValue"; } }
        public static string MaxCctValue { get { return "CctMaximalValue"; } }
        public static string CctValue { get { return "CctValue"; } }
        public static string WarmEfficacy { get { return "WarmEfficacy"; } }
        public static string ColdEfficacy { get { return "ColdEfficacy"; } }
        /// <summary>
        /// CctCurves names the composite curve, and the next three name its children and are the
        /// keys of its child dictionary.
        /// </summary>
        public static string CctCurves { get { return "CctCurves"; } }
        public static string CctCurveValue { get { return "CctCurveValue"; } }
        public static string WarmPercentage { get { return "WarmPercentage"; } }
        public static string ColdPercentage { get { return "ColdPercentage"; } }
        public static string NumberOfActiveCurves { get { return "NumberOfActiveCurves"; } }
    }
}
