using Utility;

namespace FeatureAmpDim
{
    /// <summary>
    /// Parameter names of the AmpDim values: the names FeatureSet.AmpDim gives them.
    /// </summary>
    internal static class AmpDimDefaultParameterNames
    {
        internal static string AmpDimValues => FeatureSet.AmpDim.Values;
        internal static string StartVoltage => FeatureSet.AmpDim.StartVoltage;
        internal static string StopVoltage => FeatureSet.AmpDim.StopVoltage;
        internal static string StartLevel => FeatureSet.AmpDim.StartLevel;
        internal static string StopLevel => FeatureSet.AmpDim.StopLevel;
    }

    /// <summary>
    /// Voltage limits of the AmpDim feature, as AmpDimFeature.SetValues checks them: the lowest
    /// voltage it accepts (stop voltage 12000), the highest (start voltage 25000) and the gap
    /// between the lower bounds of start and stop voltage.
    /// </summary>
    internal static class AmpDimConstants
    {
        internal const int UsherMinValue = 12000;
        internal const int UsherMaxValue = 25000;
        internal const int DefaultMinValuesDistance = 3000;
    }

    /// <summary>
    /// Dim level percentages as AmpDimFeature.SetValues checks them (0 to 100).
    /// </summary>
    internal static class FeatureGenericsConstants
    {
        internal const int DeviceMinDevicePercentage = 0;
        internal const int DeviceMaxDevicePercentage = 100;
        internal const int DevicePercentStep = 1;
    }

    /// <summary>
    /// Script ids of the AmpDim feature; the plug-in compares a script id with these names.
    /// </summary>
    internal enum FeatureScriptType
    {
        MeasureAmpDim,
        AmpDimRoundtrip
    }
}
