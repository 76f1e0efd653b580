/*
 * Declares the single-channel auto output calibration descriptor, a stateless BaseFeatures
 * subclass implementing IFeatures whose getters return fixed identifier, name and label text,
 * including PWM and ALO labels.
 */
namespace Utility
{
    public class AocFeatures : BaseFeatures, IFeatures
    {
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
                return "AOC_SINGLE_CHANNEL";
            }
        }

        public string LongName
        {
            get
            {
                // LongName is shared with the dual- and multi-channel AOC classes; only FeatureId
                // and ShortName differ between them.
                return "Auto Output Calibration";
            }
        }

        public string ShortName
        {
            get
            {
                return "AOC";

            }
        }

        /// <summary>
        /// Same PWM label text as in AdjustableLightOutputFeatures.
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
        /// The ALO labels mirror AdjustableLightOutputFeatures, which carries AOC labels the same
        /// way; AloPwmEnabled has no counterpart there.
        /// </summary>
        public string AloValue
        {
            get
            {
                return "ALO Value";
            }
        }

        public string AloEnabled
        {
            get
            {
                return "ALO Enabled";
            }
        }

        public string AloPwmEnabled
        {
            get
            {
                return "ALO PWM Enabled";
            }
        }
        
    }
}
