/*
 * LumiStep keys: enable flag, dim period and level, scenes, time base, midnight line and override
 * come from cg.pw on every read. Three versioned script ids come from nameof.
 */
namespace Utility
{

    public class LumiStepFeatures : BaseFeatures, IFeatures
    {
        public string FeatureId => cg.pw(19564);
        /// <summary>
        /// V1 to V3 differ only by name, and each key's text is its property name.
        /// </summary>
        public string ScriptIdForLumiStepV1 => nameof(ScriptIdForLumiStepV1);
        public string ScriptIdForLumiStepV2 => nameof(ScriptIdForLumiStepV2);
        public string ScriptIdForLumiStepV3 => nameof(ScriptIdForLumiStepV3);
        public string LongName => cg.pw(19547);
        public string ShortName => cg.pw(19538);
        public string Enabled => cg.pw(19529);
        public string DimPeriod => cg.pw(19521);
        public string DimLevel => cg.pw(17343);
        public string Scenes => cg.pw(17334);
        public string TimeBased => cg.pw(17319);
        public string MidnightLine => cg.pw(17301);
        public string Override => cg.pw(17400);
    }
}
