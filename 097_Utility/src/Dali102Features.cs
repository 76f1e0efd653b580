/*
 * Constant strings for a dual-channel gears feature: identifier, display names and 28 unsuffixed
 * setting names. Eleven cover levels, fades, address, mode and groups, sixteen cover scenes, and
 * one covers values.
 */
namespace Utility
{
    public class Dali102Features : BaseFeatures, IFeatures
    {
        #region Properties
        public string FeatureId => "10100811488106674822";
        public string LongName => "Dual Channel Gears Controller";
        public string ShortName => "DC Gears";
        public string PowerOnLevel => "PowerOnLevel";
        public string SystemFailureLevel => "SystemFailureLevel";
        public string MinLevel => "MinLevel";
        public string MaxLevel => "MaxLevel";
        public string FadeRate => "FadeRate";
        public string FadeTime => "FadeTime";
        /// <summary>
        /// Extended fade time is named in two parts, a base and a multiplier.
        /// </summary>
        public string ExtendedFadeTimeBase => "ExtendedFadeTimeBase";
        public string ExtendedFadeTimeMultiplier => "ExtendedFadeTimeMultiplier";
        public string ShortAddress => "ShortAddress";
        public string OperatingMode => "OperatingMode";
        public string GearGroups => "GearGroups";
        /// <summary>
        /// Scenes run from Scene0 through Scene15, sixteen names, each literal equal to its
        /// property name. Dali102DCFeatures holds the same list with _1 and _2 suffixes.
        /// </summary>
        public string Scene0 => "Scene0";
        public string Scene1 => "Scene1";
        public string Scene2 => "Scene2";
        public string Scene3 => "Scene3";
        public string Scene4 => "Scene4";
        public string Scene5 => "Scene5";
        public string Scene6 => "Scene6";
        public string Scene7 => "Scene7";
        public string Scene8 => "Scene8";
        public string Scene9 => "Scene9";
        public string Scene10 => "Scene10";
        public string Scene11 => "Scene11";
        public string Scene12 => "Scene12";
        public string Scene13 => "Scene13";
        public string Scene14 => "Scene14";
        public string Scene15 => "Scene15";
        public string Values => "Values";
        #endregion
    }
}
