/*
 * Provides the working hours feature's id, names and one value key, each decoded by Code.Decrypt
 * on every read.
 */
namespace Utility
{
    public class WorkingHoursFeatures : BaseFeatures, IFeatures
    {
        #region Values for Working Hours Features 
        public string FeatureId => Code.Decrypt(Code.WorkingHoursFeature);
        public string Value => Code.Decrypt(Code.WorkingHoursFeatureValuesValue);
        public string LongName => Code.Decrypt(Code.WorkingHoursFeatureLongName);
        public string ShortName => Code.Decrypt(Code.WorkingHoursFeatureShortName);
        #endregion 
    }
}
