/*
 * Supplies the key strings for the Dynadim feature. Most come from cg.pw with a fixed number, the
 * five per-scene field names come from nameof, and two integers come from cj.pz. Every member is
 * expression-bodied, so each read runs its call again and nothing is stored.
 */
namespace Utility
{
    public class DynadimFeatures : BaseFeatures, IFeatures
    {
        public string TimeBased => cg.pw(21763);
        public string MidnightLine => cg.pw(21881);
        public string Enabled => cg.pw(21876);
        public string NumberOfScenes => cg.pw(21868);
        public string Scenes => cg.pw(21853);
        public string MinDimLevel => cg.pw(21846);
        public string Override => cg.pw(21826);
        public string FeatureId => cg.pw(21689);
        public string LongName => cg.pw(21686);
        public string ShortName => cg.pw(21667);
        public string LightLevel => cg.pw(21656);
        /// <summary>
        /// These five names match the five fields that DynadimSceneLength counts. nameof makes the
        /// key text the property name itself, so renaming one of them changes its key.
        /// </summary>
        public string TimeH => nameof(TimeH);
        public string TimeM => nameof(TimeM);
        public string DimLevel => nameof(DimLevel);
        public string FadeTimeS => nameof(FadeTimeS);
        public string CctPower => nameof(CctPower);
        public int DeviceMemoryBank => cj.pz(99);
        public int ScriptScenes => cj.pz(18);

        /// <summary>
        /// Bytes of one scene: hour, minute, dim level, fade time (2), CCT or power (2).
        /// </summary>
        public int DynadimSceneLength => 7;
    }
}
