/*
 * Key strings for group light behaviour and occupancy sharing, fetched from cg.pw on every read.
 * The ScriptId key's text is its own property name.
 */
namespace Utility
{

    public class OsGlbFeatures : BaseFeatures, IFeatures
    {
        public string FeatureId => cg.pw(17533);
        public string LongName => cg.pw(17490);
        public string ShortName => cg.pw(31657);
        public string Values => cg.pw(31650);
        public string OccupancySharingEnabled => cg.pw(31643);
        public string GroupLightBehavior => cg.pw(31619);
        public string ScriptId => nameof(ScriptId);
    }
}
