/*
 * Key strings for outdoor MTP settings. Most come from cg.pw on every read.
 */
namespace Utility
{

    public class MtpOutdoorFeatures : BaseFeatures, IFeatures
    {
        public string Values => cg.pw(16836);
        public string Enabled => cg.pw(16701);
        public string SelectedResistance => cg.pw(16693);
        public string NtcExtend => cg.pw(16666);
        public string FeatureId => cg.pw(16656);
        /// <summary>
        /// These three use nameof, so DimLevel here is the literal name, unlike the cg.pw key of
        /// MtpIndoorFeatures.DimLevel.
        /// </summary>
        public string DimLevel => nameof(DimLevel);
        public string TempStartDim => nameof(TempStartDim);
        public string TempStopDim => nameof(TempStopDim);
        public string LongName => cg.pw(16653);
        public string ShortName => cg.pw(16751);
    }
}
