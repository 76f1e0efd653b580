/*
 * Key strings for the 1-10 V minimum dim level feature: curve selection, dim-to-off, fast fade,
 * dim-off threshold and minimum dim current settings with their enable keys, plus fade times. All
 * of them are fetched from cg.pw on every read.
 */
namespace Utility
{

    public class MinDimLevelOneToTenVoltFeatures : BaseFeatures, IFeatures
    {
        public string FeatureId => cg.pw(17189);
        /// <summary>
        /// The only nameof key in this class, so its text is exactly the property name.
        /// </summary>
        public string IsData20HasReceivedFromDevice => nameof(IsData20HasReceivedFromDevice);
        public string Enabled => cg.pw(17163);
        public string MinDimLevel => cg.pw(17155);
        public string CurveSelection => cg.pw(17279);
        public string DimToOffValues => cg.pw(17256);
        public string EnabledDimToOff => cg.pw(17241);
        public string FadeOnTime => cg.pw(17225);
        public string FadeOffTime => cg.pw(17222);
        public string LongName => cg.pw(17074);
        public string ShortName => cg.pw(17068);
        public string FastFadeValues => cg.pw(17054);
        public string EnabledFastFade => cg.pw(17039);
        public string EnabledDimtoOffthreshold => cg.pw(17151);
        public string DimOffThresholdValues => cg.pw(17126);
        public string DimOff_05 => cg.pw(17096);
        public string DimOff_10 => cg.pw(17091);
        public string FadeOnOffValues => cg.pw(17094);
        /// <summary>
        /// MinDimCurrentLevel and EnableMinDimCurrentLevel form a value and its enable key, like
        /// the other Enabled pairs in this class.
        /// </summary>
        public string MinDimCurrentLevel => cg.pw(16950);
        public string EnableMinDimCurrentLevel => cg.pw(16928);
    }
}
