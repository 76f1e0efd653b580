/*
 * Power box device info keys: serial number, two commercial designations and software version,
 * plus id and names, each fetched from cg.pw on every read.
 */
namespace Utility
{

    public class PowerBoxFeatures : BaseFeatures, IFeatures
    {
        public string FeatureId => cg.pw(31538);
        public string LongName => cg.pw(31529);
        public string ShortName => cg.pw(31520);
        public string DeviceInfo => cg.pw(31519);
        public string SerialNumber => cg.pw(31508);
        public string CommercialDesignation10Nc => cg.pw(31495);
        public string CommercialDesignationLlc => cg.pw(31597);
        public string SwVersion => cg.pw(31572);
    }
}
