/*
 * Holds the wireless ActiLume general and mode descriptors. Both derive from BaseFeatures,
 * implement IFeatures, keep no state and return fixed literals from every getter. The general
 * class shares Values, names and several labels with the other ActiLume general classes, and adds
 * SCF and occupancy-override labels. GetActiLumeWirelessModeName checks a mode code against
 * 2..114, returns an empty string for the upper part and otherwise reads the slot two below the
 * code in a lookup array built on each call.
 */
using System;

namespace Utility
{
    public class ActiLumeWirelessGeneralFeatures : BaseFeatures, IFeatures
    {
        public string FeatureId
        {
            get
            {
                return "GENERAL";
            }
        }

        public string Values
        {
            get
            {
                return "2700,3000,3500,4000,4500,5000,5500,6500";
            }
        }
        public string LongName
        {
            get
            {
                return "General";
            }
        }

        public string ShortName
        {
            get
            {
                return "General";
            }
        }

        public string Region
        {
            get
            {
                return "Region";
            }
        }

        public string Mode
        {
            get
            {
                return "Mode";
            }
        }
        public string CalibratedSetpoint
        {
            get
            {
                return "Calib.";
            }
        }

        public string IrChannel
        {
            get
            {
                return "IR channel";
            }
        }

        public string BurnIn
        {
            get
            {
                return "Burn in";
            }
        }

        public string SetpointCorrectionFactor
        {
            get
            {
                return "SCF";
            }
        }

        /// <summary>
        /// 'Occu.' is the same text as the wired general class's OccupancySharing.
        /// </summary>
        public string OccupancyModeOverride
        {
            get
            {
                return "Occu.";
            }
        }
    }


    public class ActiLumeWirelessModeFeatures : BaseFeatures, IFeatures
    {
        public string FeatureId
        {
            get
            {
                return "MODE";
            }
        }

        public string GeneralValues
        {
            get
            {
                // Eight entries: the seven shared with the other ActiLume mode classes, then
                // 'Followers'.
                return "On,Off,140,240,340,440,540,Followers";
            }
        }

        public string GroupValues
        {
            get
            {
                return "140,240,340,440,540";
            }
        }

        public string LongName
        {
            get
            {
                return "Modes";
            }
        }

        public string ShortName
        {
            get
            {
                return "Mode";
            }
        }

        public string HoldTimer
        {
            get
            {
                return "Hold timer";
            }
        }

        public string ProlongTimer
        {
            get
            {
                return "Prolong timer";
            }
        }

        public string LightStatusOnPowerUp
        {
            get
            {
                return "LightStatusOnPowerUp";
            }
        }

        /// <summary>
        /// 'BL overrule', the same text as ActiLumeModeFeatures.ProlongTimeBackgroundLevel.
        /// </summary>
        public string ProlongTimeBackgroundLevel
        {
            get
            {
                return "BL overrule";
            }
        }

        public string GroupOccupancyMode
        {
            get
            {
                return "Op Mode";
            }
        }

        public string RetentionTime
        {
            get
            {
                return "Retention";
            }
        }

        public string CalibratedSetpoint
        {
            get
            {
                // 'Calibration' here, while the wireless general class returns 'Calib.' for a
                // property of the same name.
                return "Calibration";
            }
        }

        /// <summary>
        /// Maps a wireless operating-mode code to a name: 2..49 are looked up, 50..114 give an
        /// empty string, and anything else throws ArgumentException.
        /// </summary>
        public string GetActiLumeWirelessModeName(int mode)
        {
            // 48 slots, indices 0..47, so codes 2..49 each land on a slot; slots never assigned
            // stay null while those set to string.Empty return empty, giving two forms of 'no
            // name'.
            string[] modes = new string[48];

            modes[1] = "Accelerated Exit";
            modes[2] = "Accelerated Hold";
            modes[32] = "Arc sequence";
            modes[4] = "HID Simulation";
            modes[5] = "Manual override ON";
            modes[6] = "Manual override OFF";
            modes[33] = "External control 1";
            modes[34] = "External control 3";
            modes[10] = string.Empty;
            modes[35] = "System Control";
            modes[12] = string.Empty;
            modes[47] = "Off Pending Unit failure";

            modes[16] = "Enabled";

            modes[24] = string.Empty;
            modes[36] = string.Empty;
            modes[37] = string.Empty;
            modes[38] = string.Empty;
            modes[39] = string.Empty;
            modes[40] = string.Empty;
            modes[41] = string.Empty;
            modes[42] = string.Empty;

            modes[27] = "Low";
            modes[43] = "Medium";
            modes[44] = "High";

            modes[45] = "On Steady";
            modes[46] = "On Unstable";



            // Codes below 2 throw before any lookup.
            if (mode < 2)
            {
                throw new ArgumentException("Mode out of range");
            }

            // Codes 50..114 are accepted but have no name, so they give an empty string without
            // touching the array.
            if (mode > 114)
            {
                throw new ArgumentException("Mode out of range");
            }
            else if (mode >= 50)
            {
                return string.Empty;
            }

            // The index is the code minus 2: code 3 gives 'Accelerated Exit', code 29 gives slot
            // 27, 'Low', code 26 gives slot 24, empty, code 2 gives slot 0, null, and code 49
            // gives slot 47, 'Off Pending Unit failure'.
            return modes[mode - 2];
        }
    }
}
