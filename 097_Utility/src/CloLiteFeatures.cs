/*
 * Constant strings for one feature: identifier, display names and names for its enabled flag,
 * values, maximum working hours and initial power level, each returned unchanged on every read.
 */
namespace Utility
{
    public class CloLiteFeatures : BaseFeatures, IFeatures
    {
        #region Properties
        public string Enabled => "Enabled";
        public string Values => "Values";
        public string FeatureId => "3825163649753203199";
        public string LongName => "CityTouchLink Lite";
        public string ShortName => "CLOLite";
        public string MaximumWorkingHours => "MaximumWorkingHours";
        public string InitialPowerLevel => "InitialPowerLevel";
        #endregion
    }
}
