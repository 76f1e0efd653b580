/*
 * Read-only constant strings identify one feature; Value and ShortName both return the same
 * literal, "APL".
 */
namespace Utility
{
    public class APLFeatures : BaseFeatures, IFeatures
    {
        #region Properties
        public string Value => "APL";
        public string FeatureId => "6570218842087174193";
        public string LongName => "Amp Per Lx Controller";
        public string ShortName => "APL";
        #endregion
    }
}
