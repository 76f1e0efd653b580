/*
 * Constant strings for an interface selection feature: identifier, display names and names for the
 * selected interface, values, override interfaces and an override enable flag.
 */
namespace Utility
{
    public class ControlsInterfaceSelectionFeatures : BaseFeatures, IFeatures
    {
        #region Properties
        public string FeatureId => "11599520663697887600";
        public string SelectedInterface => "SelectedInterface";
        public string Values => "Values";
        public string OverrideInterfaces => "OverrideInterfaces";
        public string OverrideInterfacesEnabled => "OverrideInterfacesEnabled";
        public string LongName => "Dali Interface Selection";
        public string ShortName => "ControlsInterface";
        #endregion
    }
}
