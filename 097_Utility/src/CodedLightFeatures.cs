/*
 * Constant strings for one feature; unlike most classes in this namespace, Enabled here returns
 * "CodedLightTsc" rather than text equal to its own property name.
 */
namespace Utility
{
    public class CodedLightFeatures : BaseFeatures, IFeatures
    {
        #region Properties
        public string FeatureId => "9122423424698055644";
        public string LongName => "Coded Light Transmit Success Count";
        public string ShortName => "Coded Light";
        public string Enabled => "CodedLightTsc";
        #endregion
    }
}
