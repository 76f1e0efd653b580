/*
 * Holds the wired ActiLume variants of the general, mode and scene descriptors. Each is a
 * stateless class that derives from BaseFeatures, implements IFeatures and returns fixed literals
 * from its getters. Compared with the classes in ActiLumeFeatures.cs, the general class adds
 * night-mode values and labels, and the mode class adds a second identifier, FeatureIdExtension,
 * next to FeatureId. GetActiLumeWiredModeName is the one method that branches: it checks the code
 * against 2..114, returns fixed text for the upper part of that range and otherwise reads a lookup
 * array built on each call.
 */
using System;

namespace Utility
{
    public class ActiLumeWiredGeneralFeatures : BaseFeatures, IFeatures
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
                // Same text as the Values of the other two ActiLume general classes.
                return "2700,3000,3500,4000,4500,5000,5500,6500";
            }
        }

        public string NightModeValues
        {
            get
            {
                // Three entries: 'OFF' followed by two voltage ranges.
                return "OFF,0 - 0.1 V,5 - 10 V";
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

        public string Configuration
        {
            get
            {
                return "Configuration";
            }
        }

        public string Mode
        {
            get
            {
                return "Mode";
            }
        }

        public string IrChannel
        {
            get
            {
                return "IR channel";
            }
        }

        public string Region
        {
            get
            {
                return "Region";
            }
        }

        /// <summary>
        /// 'Occu.' here, shorter than the 'Occu. Sharing' returned by the non-wired ActiLume
        /// general class for the same property name.
        /// </summary>
        public string OccupancySharing
        {
            get
            {
                return "Occu.";
            }
        }

        public string LocalDaylightSensing
        {
            get
            {
                return "LDS";
            }
        }

        public string LocalPresenceSensing
        {
            get
            {
                return "PIR";
            }
        }

        public string PresenceSensorSensitivity
        {
            get
            {
                return "PIR sens.";
            }
        }

        /// <summary>
        /// 'Calibration' matches ActiLumeWiredModeFeatures.CalibratedSetpoint, while the non-wired
        /// general class returns 'Calib.'.
        /// </summary>
        public string CalibratedSetpoint
        {
            get
            {
                return "Calibration";
            }
        }

        /// <summary>
        /// Same text, 'Hold timer', as ActiLumeWiredModeFeatures.HoldTimer, so the two cannot be
        /// told apart by their text.
        /// </summary>
        public string NightModeHoldTime
        {
            get
            {
                return "Hold timer";
            }
        }

        public string NightModeBackgroundLevel
        {
            get
            {
                return "NM Offset";
            }
        }

        public string NightModeProlongTime
        {
            get
            {
                return "NM Prolong";
            }
        }

        public string SendHvacMessages
        {
            get
            {
                return "Send HVAC";
            }
        }

        public string DaliOccupancyReporting
        {
            get
            {
                return "DALI Occu.";
            }
        }

    }

    public class ActiLumeWiredModeFeatures : BaseFeatures, IFeatures
    {
        public string FeatureId
        {
            get
            {
                return "MODE";
            }
        }

        /// <summary>
        /// A second identifier for this class besides FeatureId 'MODE'; none of the other mode
        /// classes in these files declare one.
        /// </summary>
        public string FeatureIdExtension
        {
            get
            {
                return "EXT_MODE";
            }
        }

        public string GeneralValues
        {
            get
            {
                // Identical to ActiLumeModeFeatures.GeneralValues: 'On', 'Off', then five numeric
                // codes.
                return "On,Off,140,240,340,440,540";
            }
        }

        public string GroupValues
        {
            get
            {
                // Only the five numeric codes; unlike ActiLumeModeFeatures.GroupValues there is no
                // leading 'Normal' entry, so entry 0 is '140'.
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

        public string SmartTimer
        {
            get
            {
                return "Smart timer";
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
        /// Returns 'Offset', the same text as GroupDaylightOffset below.
        /// </summary>
        public string BackgroundLevel
        {
            get
            {
                return "Offset";
            }
        }

        public string DwellTime
        {
            get
            {
                return "Dwell time";
            }
        }

        public string CalibratedSetpoint
        {
            get
            {
                return "Calibration";
            }
        }

        public string DaylightRegulationCutoff
        {
            get
            {
                return "Minimum point";
            }
        }

        public string GroupOccupancyMode
        {
            get
            {
                return "Op Mode";
            }
        }

        public string GroupDaylightOverride
        {
            get
            {
                return "Overrule";
            }
        }

        public string GroupDaylightSwitching
        {
            get
            {
                return "DL Switching";
            }
        }

        public string GroupDaylightRegulation
        {
            get
            {
                return "DL Regulation";
            }
        }

        public string GroupDaylightOffset
        {
            get
            {
                return "Offset";
            }
        }

        public string GroupLocalOccupancySwitchOnLevel
        {
            get
            {
                return "LOD SOL";
            }
        }

        public string GroupBasedLinking
        {
            get
            {
                return "Group";
            }
        }

        public string ModeBasedLinking
        {
            get
            {
                // Returns 'Mode', equal to ShortName; GroupBasedLinking above returns 'Group'.
                return "Mode";
            }
        }

        public string GraceTimer
        {
            get
            {
                return "Grace timer";
            }
        }

        public string GraceFading
        {
            get
            {
                return "Grace fading";
            }
        }

        public string RetentionTime
        {
            get
            {
                return "Retention";
            }
        }

        /// <summary>
        /// Maps a wired operating-mode code to a name: 2..38 are looked up, 39..114 all read as a
        /// 24-bit DALI command, and anything else throws ArgumentException.
        /// </summary>
        public string GetActiLumeWiredModeName(int mode)
        {
            // Slots that are never assigned stay null, so codes that map to them return null.
            string[] modes = new string[37];

            // Slot 36 is the last one in the 37-slot array and matches code 38, the highest code
            // that reaches the lookup; widening the looked-up range needs the array size and the
            // branch at 39 to move together.
            modes[1] = "External control";
            modes[2] = "Manual on override";
            modes[4] = "DALI control";
            modes[5] = "Test mode";
            modes[6] = "Emergency test";

            modes[16] = "Accelerated hold";

            modes[32] = "LOD Descending steps";
            modes[33] = "Manual override input";
            modes[34] = "Manual override ext. input";
            modes[35] = "DALI Broadcast";
            modes[36] = "SCM Battery support";

            // Zero, one and negative codes throw before any lookup, with the same message as the
            // upper bound, so the message alone does not tell low from high.
            if (mode < 2)
            {
                throw new ArgumentException("Mode out of range");
            }

            // Any code from 39 to 114 gives the same fixed text, without looking at the array.
            if (mode > 114)
            {
                throw new ArgumentException("Mode out of range");
            }
            else if (mode >= 39)
            {
                // Returned before the lookup: codes 39 and 114 both give this text, and code 115
                // throws.
                return "24 bit DALI command";
            }

            // Shifted by 2: code 3 gives "External control", code 9 gives slot 7, which is unset
            // and so null, and code 38 gives slot 36, "SCM Battery support".
            return modes[mode - 2];
        }


    }

    public class ActiLumeWiredSceneFeatures : BaseFeatures, IFeatures
    {
        public string FeatureId
        {
            get
            {
                return "SCENE";
            }
        }

        public string Values
        {
            get
            {
                return "34332141,43645069";
            }
        }

        public string LongName
        {
            get
            {
                return "Scenes";
            }
        }

        public string ShortName
        {
            get
            {
                return "Scene";
            }
        }

        /// <summary>
        /// The wired scene class has only Behavior and Dim.Level; the enable, override and reset
        /// labels of ActiLumeSceneFeatures are absent.
        /// </summary>
        public string GroupDimBehavior
        {
            get
            {
                return "Behavior";
            }
        }

        public string GroupDimLevel
        {
            get
            {
                return "Dim.Level";
            }
        }
    }
}
