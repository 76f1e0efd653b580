/*
 * Key strings for occupancy and daylight control, fetched from cg.pw on every read. They cover
 * hold, prolong and grace fading times, background and eco levels, the indicator, the occupancy
 * mode and daylight settings.
 */
namespace Utility
{

    public class OccupancyDaylight : BaseFeatures, IFeatures
    {
        public string FeatureId => cg.pw(18358);
        public string LongName => cg.pw(18340);
        public string ShortName => cg.pw(18428);
        public string Values => cg.pw(18407);
        public string HoldTime => cg.pw(18392);
        public string ProlongTime => cg.pw(18391);
        public string GraceFading => cg.pw(18371);
        public string BackgroundLightLevel => cg.pw(18239);
        public string LedIndicator => cg.pw(18210);
        public string Occupancy => cg.pw(18205);
        public string DaylightBasedControl => cg.pw(18187);
        public string OccupancyMode => cg.pw(18302);
        public string EcoLevel => cg.pw(18280);
        /// <summary>
        /// The read and write script ids use nameof, so their text is the property name.
        /// </summary>
        public string ReadScriptId => nameof(ReadScriptId);
        public string WriteScriptId => nameof(WriteScriptId);
    }
}
