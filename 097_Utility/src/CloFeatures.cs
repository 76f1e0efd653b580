/*
 * Constant strings for one feature: identifier, display names and names for its enabled flag,
 * values, and target dim time and level.
 */
namespace Utility
{
    public class CloFeatures : BaseFeatures, IFeatures
    {
        #region Properties
        public string Enabled => "Enabled";
        public string Values => "Values";
        /// <summary>
        /// Both target names return literals equal to their property names.
        /// </summary>
        public string TargetDimTime => "TargetDimTime";
        public string TargetDimLevel => "TargetDimLevel";
        public string FeatureId => "6570219624156175934";
        public string LongName => "CityTouchLink";
        public string ShortName => "CLO";
        #endregion
    }
}
