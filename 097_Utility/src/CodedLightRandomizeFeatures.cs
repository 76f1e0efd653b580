/*
 * Constant strings for one feature, with identical LongName and ShortName and a single setting
 * name, Enabled, returned as a fixed literal.
 */
namespace Utility
{
    public class CodedLightRandomizeFeatures : BaseFeatures, IFeatures
    {
        #region Properties
        public string FeatureId => "12254170937069109653";
        public string LongName => "CodedLightRandomize";
        public string ShortName => "CodedLightRandomize";
        public string Enabled => "Enabled";
        #endregion
    }
}
