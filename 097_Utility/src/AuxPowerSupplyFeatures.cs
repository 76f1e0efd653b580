/*
 * Declares the auxiliary power supply descriptor, a stateless BaseFeatures subclass implementing
 * IFeatures with fixed text.
 */
namespace Utility
{
    public class AuxPowerSupplyFeatures : BaseFeatures, IFeatures
    {
        public string FeatureId
        {
            get
            {
                return "AUXILLARY_POWER_SUPPLY";
            }
        }

        public string LongName
        {
            get
            {
                return "Aux Power Supply";
            }
        }

        public string ShortName
        {
            get
            {
                return "Aux Power Supply";
            }
        }

        public string AuxSupplyVoltage
        {
            get
            {
                return "Aux Supply Voltage";
            }
        }

        public string Values
        {
            get
            {
                // Two comma-separated voltage entries.
                return "12V,48V"; 
            }
        }
    }
}
