/*
 * Key strings for indoor MTP settings, fetched from cg.pw.
 */
namespace Utility
{
    public class MtpIndoorFeatures : BaseFeatures, IFeatures
    {
        public string Values => cg.pw(16995);
        public string DimLevel => cg.pw(16996);
        public string TempValues => cg.pw(16979);
        public string Resistance => cg.pw(16968);
        public string Enabled => cg.pw(16965);
        public string SelectedNtcSetting => cg.pw(16829);
        public string FeatureId => cg.pw(16802);
        public string LongName => cg.pw(16792);
        public string ShortName => cg.pw(16890);
        public string LedLightEnginesEnabled => cg.pw(16894);
        /// <summary>
        /// Unlike the properties above, these four are public fields set once at construction.
        /// cg.pw runs when the object is made, and the fields can be reassigned. Dimlevel differs
        /// from the DimLevel property only by case.
        /// </summary>
        public string Startdim = cg.pw(16871);
        public string Stopdim = cg.pw(16862);
        public string Shutdown = cg.pw(16854);
        public string Dimlevel = cg.pw(16845);
    }
}
