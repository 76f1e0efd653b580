/*
 * Declares the adjustable-light-output descriptor, a stateless BaseFeatures subclass implementing
 * IFeatures that returns fixed identifier, name and label text.
 */
namespace Utility
{
    public class AdjustableLightOutputFeatures : BaseFeatures, IFeatures
    {
        /// <summary>
        /// 'Enabled' here and 'Value' below are the same text as the matching properties of
        /// AocFeatures.
        /// </summary>
        public string Enabled
        {
            get
            {
                return "Enabled";
            }
        }

        public string Value
        {
            get
            {
                return "Value";
            }
        }

        public string FeatureId
        {
            get
            {
                return "ADJUSTABLE_LIGHT_OUTPUT";
            }
        }

        public string LongName
        {
            get
            {
                return "Adjustable Light Output";
            }
        }

        public string ShortName
        {
            get
            {
                return "ALO";
            }
        }

        /// <summary>
        /// The four PWM labels return the same text as the matching properties of AocFeatures.
        /// </summary>
        public string PwmEnabled
        {
            get
            {
                return "PWM Enabled";
            }
        }

        public string PwmCtrl
        {
            get
            {
                return "PWM Cont.";
            }
        }

        public string PwmPulseWidth
        {
            get
            {
                return "PWM Pulse W.";
            }
        }

        public string PwmPeriod
        {
            get
            {
                return "PWM Period";
            }
        }

        /// <summary>
        /// AocValue and AocEnabled are the counterparts of AloValue and AloEnabled in AocFeatures,
        /// with the prefix swapped.
        /// </summary>
        public string AocValue
        {
            get
            {
                return "AOC Value";
            }
        }

        public string AocEnabled
        {
            get
            {
                return "AOC Enabled";
            }
        }
    }
}
