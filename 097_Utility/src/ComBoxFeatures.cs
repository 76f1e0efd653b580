/*
 * Constant strings for a box feature: identifier and display names, plus names for the luminaire,
 * switching, photocell on and off levels and lamp lifetime. It also names the dimming interface,
 * driver and lamp counts, lamp technology, LuxLumGain and values.
 */
namespace Utility
{
    public class ComBoxFeatures : BaseFeatures, IFeatures
    {
        #region Properties
        public string FeatureId => "11599518247274254740";
        public string LongName => "QBX01 ComBox";
        /// <summary>
        /// LongName and ShortName carry different model prefixes; ComBoxReadOnlyFeatures repeats
        /// this same pair with " ReadOnly" appended.
        /// </summary>
        public string ShortName => "ACM01 ComBox";
        public string IntelligentLuminaire => "IntelligentLuminaire";
        public string Switching => "Switching";
        public string PhotocellOnLevel => "PhotocellOnLevel";
        public string PhotocellOffLevel => "PhotocellOffLevel";
        public string LampLifeTime => "LampLifeTime";
        public string DimmingInterface => "DimmingInterface";
        public string NumberOfDrivers => "NumberOfDrivers";
        public string NumberOfLamps => "NumberOfLamps";
        public string LampTechnology => "LampTechnology";
        public string LuxLumGain => "LuxLumGain";
        public string Values => "Values";
        #endregion
    }
}
