/*
 * Lamp selection keys, named as in GenericLampSelectionFeatures but with different cg.pw numbers,
 * each looked up on every read.
 */
namespace Utility
{
    public class LampSelectionFeatures : BaseFeatures, IFeatures
    {
        public string SelectedLamp => cg.pw(20406);
        public string AvailableLamps => cg.pw(20385);
        public string FeatureId => cg.pw(20370);
        public string LongName => cg.pw(20364);
        public string ShortName => cg.pw(20477);
    }
}
