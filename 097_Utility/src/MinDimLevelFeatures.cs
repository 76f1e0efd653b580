/*
 * Minimum dim level keys come from cg.pw. The two script ids are kept in MinDimLevelScriptNames as
 * nameof keys.
 */
namespace Utility
{

    public class MinDimLevelFeatures : BaseFeatures, IFeatures
    {
        public string FeatureId => cg.pw(17391);
        /// <summary>
        /// Each read builds a new MinDimLevelScriptNames, so two reads give different instances
        /// that return the same key text.
        /// </summary>
        public MinDimLevelScriptNames ScriptNames => new MinDimLevelScriptNames();
        public string LongName => cg.pw(17371);
        public string ShortName => cg.pw(17365);
        public string Enabled => cg.pw(17351);
        public string Value => cg.pw(17215);
        public string PhysicalMinDimLevel => cg.pw(17201);
    }

    /// <summary>
    /// Script ids of the minimum dim level feature.
    /// </summary>
    public class MinDimLevelScriptNames
    {
        public string ReadMinDimLevelStatus => nameof(ReadMinDimLevelStatus);
        public string WriteMinDimLevel => nameof(WriteMinDimLevel);
    }
}
