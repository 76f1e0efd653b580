/*
 * Holds three fixed-text feature descriptors for ActiLume: general, mode and scene. Each class
 * derives from BaseFeatures, implements IFeatures and keeps no state, so every property getter
 * returns the same literal on each call. The literals give a feature identifier, long and short
 * names, comma-separated value lists and per-setting label text. The one method with logic,
 * GetActiLumeModeName, builds a lookup array on every call, rejects codes outside 2..24 with
 * ArgumentException and reads the slot two below the code. Its result can therefore be a name, an
 * empty string or null.
 */
using System;

namespace Utility
{
    public class ActiLumeGeneralFeatures : BaseFeatures, IFeatures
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
                // Eight comma-separated numbers in rising order, 2700 up to 6500; the wired and
                // wireless general classes return the identical text.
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
                // 'Calib.' here, while the wired general and mode classes return 'Calibration' for
                // a property of the same name.
                return "Calib.";
            }
        }

        public string DaliConfig
        {
            get
            {
                return "DALI";
            }
        }
        
        public string SendHvacMessages
        {
            get
            {
                return "Send HVAC";
            }
        }

        public string OccupancySharing
        {
            get
            {
                // 'Occu. Sharing' here; the wired general class returns only 'Occu.' for a
                // property of the same name.
                return "Occu. Sharing";
            }
        }

        public string FadeTime
        {
            get
            {
                return "Fade Time";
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

        public string WalkTest
        {
            get
            {
                return "Walk test";
            }
        }

    }

    public class ActiLumeModeFeatures : BaseFeatures, IFeatures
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
                // Seven entries: 'On', 'Off', then five numeric codes; GroupValues drops 'On' and
                // 'Off' and starts with 'Normal' instead, giving six entries.
                return "On,Off,140,240,340,440,540";
            }
        }

        public string GroupValues
        {
            get
            {
                return "Normal,140,240,340,440,540";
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

        public string LightStatusOnPowerUp
        {
            get
            {
                return "LightStatusOnPowerUp";
            }
        }

        public string ProlongTimeBackgroundLevel
        {
            get
            {
                return "BL overrule";
            }
        }

        public string RetentionTime
        {
            get
            {
                return "Retention";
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

        public string GroupActivateDaylightRegulation
        {
            get
            {
                return "Autonomous";
            }
        }

        /// <summary>
        /// Returns 'Mode', the same text as ShortName, so a lookup by text alone cannot tell the
        /// two apart.
        /// </summary>
        public string ModeBasedLinking
        {
            get
            {
                return "Mode";
            }
        }

        public string GroupBasedLinking
        {
            get
            {
                return "Group";
            }
        }

        /// <summary>
        /// Turns a mode code into display text by indexing a fixed table at the code minus 2;
        /// callers must handle null and empty results as well as names, and must catch
        /// ArgumentException for codes outside 2..24.
        /// </summary>
        public string GetActiLumeModeName(int mode)
        {
            // A new 40-slot array on each call; slots not assigned below stay null, while several
            // are set to an empty string, so 'no name' comes back in two forms.
            string[] modeNames = new string[40];

            modeNames[1] = "External control";
            modeNames[2] = "Manual override ON";
            modeNames[4] = "Test Mode";
            modeNames[5] = "Emergency test";
            modeNames[6] = "Emergency";

            modeNames[16] = "Accelerated Hold";
            modeNames[33] = "Manual override input";
            modeNames[34] = "Manual override ext. input";
            modeNames[39] = string.Empty;
            modeNames[10] = string.Empty;
            modeNames[12] = string.Empty;
            modeNames[36] = "SCM Battery support";
            modeNames[37] = string.Empty;
            modeNames[38] = string.Empty;
            modeNames[35] = "DALI Broadcast";
            modeNames[32] = "LOD Descending steps";

            // Codes 0, 1 and any negative code throw here, before the array is indexed; the upper
            // check uses the same message, so the text does not say which bound failed.
            if (mode < 2)
            {
                throw new ArgumentException("Mode out of range");
            }

            if (mode > 24)
            {
                throw new ArgumentException("Mode out of range");
            }
            else
            {
                // The index is the code minus 2: code 3 reads slot 1, 'External control'; code 8
                // reads slot 6, 'Emergency'; code 12 reads slot 10, an empty string; code 2 reads
                // slot 0, which is unset and so null.
                return modeNames[mode - 2];
            }

        }

    }


    public class ActiLumeSceneFeatures : BaseFeatures, IFeatures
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
                return "eek,43621253,3454757568";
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
        /// 'Dim.Level' is also returned by the wired scene class; this class adds the daylight
        /// Enable and Override labels and Reset, where the wired one has Behavior instead.
        /// </summary>
        public string GroupDimLevel
        {
            get
            {
                return "Dim.Level";
            }
        }

        public string GroupEnableDaylight
        {
            get
            {
                return "Enable";
            }
        }

        public string GroupOverrideDaylight
        {
            get
            {
                return "Override";
            }
        }

        public string Reset
        {
            get
            {
                return "Reset";
            }
        }

    }
}
