/*
 * Constant strings for a coded-mains feature: identifier, identical long and short names, and
 * names for enable, values, override, fade and fast fade times, fallback detection time, power-on
 * level and scenes.
 */
namespace Utility
{
    public class CodedMainsFeatures : BaseFeatures, IFeatures
    {
        #region Properties
        public string FeatureId => "12254171486260338076";
        public string LongName => "CodedMains";
        public string ShortName => "CodedMains";
        public string Enabled => "Enabled";
        public string Values => "Values";
        public string Override => "Override";
        public string FadeTime => "FadeTime";
        public string FastFadeTime => "FastFadeTime";
        public string FallbackDetectionTime => "FallbackDetectionTime";
        public string PowerOnLevel => "PowerOnLevel";
        /// <summary>
        /// Thirteen scene names, Scene0 through Scene12, each literal equal to its property name.
        /// The Dali102 classes in this namespace define sixteen, Scene0 through Scene15.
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
        #endregion
    }
}
