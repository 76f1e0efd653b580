/*
 * Constant strings for one feature: identifier, display names and names for two flags, Enabled and
 * ResetEnabled, each a fixed literal.
 */
namespace Utility
{
    public class CloHidFeatures : BaseFeatures, IFeatures
    {
        #region Properties
        public string Enabled => "Enabled";
        public string ResetEnabled => "ResetEnabled";
        public string FeatureId => "11235560007948069846";
        public string LongName => "CityTouchLink HID";
        public string ShortName => "CLO HID";
        #endregion
    }
}
