/*
 * Key strings for the line switch feature: enable flags, levels, fade and delay times, and a
 * level-two setting. Most come from cg.pw on every read. The script id keys and the active,
 * inactive and voltage level keys use nameof, so their text is fixed by the property names and
 * changes if a property is renamed.
 */
namespace Utility
{

    public class LineSwitchFeatures : BaseFeatures, IFeatures
    {
        public string Enabled => cg.pw(19961);
        public string LevelTwoEnabled => cg.pw(19953);
        public string MinDimLevel => cg.pw(19937);
        public string Values => cg.pw(19933);
        public string FeatureId => cg.pw(19926);
        /// <summary>
        /// Five script id keys, each equal to its own property name.
        /// </summary>
        public string ScriptIdRead => nameof(ScriptIdRead);
        public string ScriptIdMediaChanged => nameof(ScriptIdMediaChanged);
        public string ScriptIdMeasurementChanged => nameof(ScriptIdMeasurementChanged);
        public string ScriptIdFadeAdjust => nameof(ScriptIdFadeAdjust);
        public string ScriptIdSwitchChaining => nameof(ScriptIdSwitchChaining);
        public string ActiveLevel => nameof(ActiveLevel);
        public string InactiveLevel => nameof(InactiveLevel);
        public string HighVoltageLevel => nameof(HighVoltageLevel);
        public string LowVoltageLevel => nameof(LowVoltageLevel);
        public string LongName => cg.pw(19907);
        public string ShortName => cg.pw(19768);
        public string FadeOnTime => cg.pw(19765);
        public string FadeOffTime => cg.pw(19746);
        public string FadeValues => cg.pw(19742);
        public string SwitchOffDelayTime => cg.pw(19723);
        public string LevelTwoDelayTime => cg.pw(19832);
        public string LevelTwoValue => cg.pw(19822);
    }
}
