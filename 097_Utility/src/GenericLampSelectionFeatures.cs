/*
 * Key strings for generic lamp selection, the selected lamp and the available lamps, each fetched
 * from cg.pw on every read.
 */
namespace Utility
{
    public class GenericLampSelectionFeatures : BaseFeatures, IFeatures
    {
        public string SelectedLamp => cg.pw(18655);
        public string AvailableLamps => cg.pw(18634);
        public string FeatureId => cg.pw(18491);
        public string LongName => cg.pw(18478);
        public string ShortName => cg.pw(18463);
    }
}
