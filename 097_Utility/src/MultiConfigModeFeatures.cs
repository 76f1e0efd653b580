/*
 * Key strings for multi-configuration mode: the enable flag, current and default mode, a values
 * group and one key per configuration option, each fetched from cg.pw on every read.
 */
namespace Utility
{

    public class MultiConfigModeFeatures : BaseFeatures, IFeatures
    {
        public string Enabled => cg.pw(16561);
        public string FeatureId => cg.pw(16553);
        public string LongName => cg.pw(16537);
        public string ShortName => cg.pw(16527);
        public string ConfigurationMode => cg.pw(16637);
        public string MultiConfigValues => cg.pw(16611);
        /// <summary>
        /// One key per mode option. Each has its own cg.pw number, even where the names look alike.
        /// </summary>
        public string OneOf207 => cg.pw(16593);
        public string TwoOf207 => cg.pw(16587);
        public string ThreeOf207 => cg.pw(16589);
        public string FourOf207 => cg.pw(16583);
        public string OneOf209TC => cg.pw(16441);
        public string TwoOf209TC => cg.pw(16433);
        public string OneOf209RGBWAF => cg.pw(16425);
        public string OneOf209RGBWAFPlusXY => cg.pw(16421);
        public string OneOf207PlusOneOf209TC => cg.pw(16399);
        public string DefaultConfigurationMode => cg.pw(16511);
    }
}
