/*
 * Provides the start-up fade time feature's id, names and one level key, each decoded by
 * Code.Decrypt on every read.
 */
namespace Utility
{
    public class StartUpFadeTimeFeatures : BaseFeatures, IFeatures
    {
        #region Features
        public string FeatureId => Code.Decrypt(Code.StartUpFadeTimeFeature);
        public string StartUpFadeTimeLevel => Code.Decrypt(Code.StartUpFadeTimeFeatureValuesStartupFadeTimeLevel);
        public string LongName => Code.Decrypt(Code.StartUpFadeTimeFeatureLongName);
        public string ShortName => Code.Decrypt(Code.StartUpFadeTimeFeatureShortName);
        #endregion

    }
}
