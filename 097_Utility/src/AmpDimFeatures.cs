/*
 * Declares two stateless descriptors, one for Amp Dim and one for its LED variant, each deriving
 * from BaseFeatures and implementing IFeatures. Both expose the same four start and stop voltage
 * and level labels. They differ in FeatureId, names and Values text, and only the first has an
 * Enabled label.
 */
namespace Utility
{
    public class AmpDimFeatures : BaseFeatures, IFeatures
    {
        public string FeatureId
        {
            get
            {
                return "AMPDIM";
            }
        }

        public string Enabled
        {
            get
            {
                return "Enabled";
            }
        }

        public string Values
        {
            get
            {
                // Four comma-separated entries alternating a voltage and a percentage;
                // AmpDimLedFeatures.Values has the same shape with other numbers.
                return "0.8 Volt,100%,10.0 Volt,10%";
            }
        }

        public string StopVoltage
        {
            get
            {
                return "Stop voltage";
            }
        }

        public string StopLevel
        {
            get
            {
                return "Stop level";
            }
        }

        public string StartVoltage
        {
            get
            {
                return "Start voltage";
            }
        }

        public string StartLevel
        {
            get
            {
                return "Start level";
            }
        }

        public string LongName
        {
            get
            {
                return "Amp Dim";
            }
        }

        public string ShortName
        {
            get
            {
                return "Amp Dim";
            }
        }
    }

    /// <summary>
    /// Matches AmpDimFeatures label for label, apart from having no Enabled property.
    /// </summary>
    public class AmpDimLedFeatures : BaseFeatures, IFeatures
    {
        public string FeatureId
        {
            get
            {
                return "AMPDIM_LED";
            }
        }

        public string Values
        {
            get
            {
                return "2.0 Volt,100%,8.8 Volt,10%";
            }
        }

        public string StopVoltage
        {
            get
            {
                return "Stop voltage";
            }
        }

        public string StopLevel
        {
            get
            {
                return "Stop level";
            }
        }

        public string StartVoltage
        {
            get
            {
                return "Start voltage";
            }
        }

        public string StartLevel
        {
            get
            {
                return "Start level";
            }
        }

        public string LongName
        {
            get
            {
                return "Amp Dim LED";
            }
        }

        public string ShortName
        {
            get
            {
                // 'AD-LED' is shorter than LongName, unlike AmpDimFeatures where both names are
                // 'Amp Dim'.
                return "AD-LED";
            }
        }
    }
}
