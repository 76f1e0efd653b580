/*
 * Gives constant strings for a multi-channel CCT feature. They cover its identifier and display
 * names, plus names for default, minimum, maximum and current CCT values, warm and cold efficacy
 * and percentages, and curve data.
 */
namespace Utility
{
    public class CctMultiChannelFeatures : BaseFeatures, IFeatures
    {
        #region Properties
        public string FeatureId => "6555334325783306425";
        public string LongName => "MultiChannelCCT";
        public string ShortName => "CCT";
        public string DefaultValues => "DefaultValues";
        public string MinCctValue => "MinCctValue";
        public string MaxCctValue => "MaxCctValue";
        public string CctValue => "CctValue";
        public string WarmEfficacy => "WarmEfficacy";
        public string ColdEfficacy => "ColdEfficacy";
        /// <summary>
        /// Each literal from here down equals its property name, for example NumberOfCctCurves
        /// returns "NumberOfCctCurves".
        /// </summary>
        public string NumberOfCctCurves => "NumberOfCctCurves";
        public string CurveRecords => "CurveRecords";
        public string CurveValue => "CurveValue";
        public string WarmPercentage => "WarmPercentage";
        public string ColdPercentage => "ColdPercentage";
        public string Values => "Values";
        #endregion
    }
}
