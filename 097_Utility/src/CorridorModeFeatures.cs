/*
 * Constant strings for a corridor mode feature: identifier, display names and names for the enable
 * flag, normal and background levels, and fade, prolong, activation and fade delay times.
 */
namespace Utility
{
    public class CorridorModeFeatures : BaseFeatures, IFeatures
    {
        #region Properties
        public string Enabled => "Enabled";
        public string NormalLevel => "NormalLevel";
        public string BackgroundLevel => "BackgroundLevel";
        public string FadeTime => "FadeTime";
        public string ProlongTime => "ProlongTime";
        public string ActivationTime => "ActivationTime";
        public string FadeDelayTime => "FadeDelayTime";
        public string FeatureId => "11235532639162059825";
        public string LongName => "Bild Corridor Mode";
        public string ShortName => "Corridor";
        #endregion
    }
}
