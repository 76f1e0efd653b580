/*
 * Constant strings for a feature whose display names are those of ComBoxFeatures plus " ReadOnly",
 * with its own identifier. It names device info, CtcId, two commercial designations and the
 * software and modem versions.
 */
namespace Utility
{
    public class ComBoxReadOnlyFeatures : BaseFeatures, IFeatures
    {
        #region Properties
        public string FeatureId => "7941198500081640388";
        public string LongName => "QBX01 ComBox ReadOnly";
        public string ShortName => "ACM01 ComBox ReadOnly";
        public string DeviceInfo => "DeviceInfo";
        public string CtcId => "CtcId";
        public string CommercialDesignation10Nc => "CommercialDesignation10Nc";
        public string CommercialDesignationLlc => "CommercialDesignationLlc";
        public string SwVersion => "SwVersion";
        public string ModemHwSwVersion => "ModemHwSwVersion";
        #endregion
    }
}
