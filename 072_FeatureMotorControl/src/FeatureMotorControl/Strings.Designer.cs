// Strings of the MotorControl plug-in.
namespace FeatureMotorControl
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Strings
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManagerInstance
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("FeatureMotorControl.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string CurrentPanSpeedOutOfRange
        {
            get
            {
                return ResourceManagerInstance.GetString("CurrentPanSpeedOutOfRange", resourceCulture);
            }
        }

        internal static string CurrentTiltSpeedOutOfRange
        {
            get
            {
                return ResourceManagerInstance.GetString("CurrentTiltSpeedOutOfRange", resourceCulture);
            }
        }

        internal static string CurrentZoomSpeedOutOfRange
        {
            get
            {
                return ResourceManagerInstance.GetString("CurrentZoomSpeedOutOfRange", resourceCulture);
            }
        }

        internal static string MaxPanRangeLessThanMin
        {
            get
            {
                return ResourceManagerInstance.GetString("MaxPanRangeLessThanMin", resourceCulture);
            }
        }

        internal static string MaxPanSpeedLessThanMin
        {
            get
            {
                return ResourceManagerInstance.GetString("MaxPanSpeedLessThanMin", resourceCulture);
            }
        }

        internal static string MaxTiltRangeLessThanMin
        {
            get
            {
                return ResourceManagerInstance.GetString("MaxTiltRangeLessThanMin", resourceCulture);
            }
        }

        internal static string MaxTiltSpeedLessThanMin
        {
            get
            {
                return ResourceManagerInstance.GetString("MaxTiltSpeedLessThanMin", resourceCulture);
            }
        }

        internal static string MaxZoomRangeLessThanMin
        {
            get
            {
                return ResourceManagerInstance.GetString("MaxZoomRangeLessThanMin", resourceCulture);
            }
        }

        internal static string MaxZoomSpeedLessThanMin
        {
            get
            {
                return ResourceManagerInstance.GetString("MaxZoomSpeedLessThanMin", resourceCulture);
            }
        }

        internal static string MinPanRangeMoreThanMax
        {
            get
            {
                return ResourceManagerInstance.GetString("MinPanRangeMoreThanMax", resourceCulture);
            }
        }

        internal static string MinPanSpeedMoreThanMax
        {
            get
            {
                return ResourceManagerInstance.GetString("MinPanSpeedMoreThanMax", resourceCulture);
            }
        }

        internal static string MinTiltRangeMoreThanMax
        {
            get
            {
                return ResourceManagerInstance.GetString("MinTiltRangeMoreThanMax", resourceCulture);
            }
        }

        internal static string MinTiltSpeedMoreThanMax
        {
            get
            {
                return ResourceManagerInstance.GetString("MinTiltSpeedMoreThanMax", resourceCulture);
            }
        }

        internal static string MinZoomRangeMoreThanMax
        {
            get
            {
                return ResourceManagerInstance.GetString("MinZoomRangeMoreThanMax", resourceCulture);
            }
        }

        internal static string MinZoomSpeedMoreThanMax
        {
            get
            {
                return ResourceManagerInstance.GetString("MinZoomSpeedMoreThanMax", resourceCulture);
            }
        }

        internal static string Steps
        {
            get
            {
                return ResourceManagerInstance.GetString("Steps", resourceCulture);
            }
        }

        internal static string dro_Current_speed
        {
            get
            {
                return ResourceManagerInstance.GetString("dro_Current_speed", resourceCulture);
            }
        }

        internal static string dro_Enable_motor
        {
            get
            {
                return ResourceManagerInstance.GetString("dro_Enable_motor", resourceCulture);
            }
        }

        internal static string mobpro_Maximum_range
        {
            get
            {
                return ResourceManagerInstance.GetString("mobpro_Maximum_range", resourceCulture);
            }
        }

        internal static string mobpro_Maximum_speed
        {
            get
            {
                return ResourceManagerInstance.GetString("mobpro_Maximum_speed", resourceCulture);
            }
        }

        internal static string mobpro_Minimum_range
        {
            get
            {
                return ResourceManagerInstance.GetString("mobpro_Minimum_range", resourceCulture);
            }
        }

        internal static string mobpro_Minimum_speed
        {
            get
            {
                return ResourceManagerInstance.GetString("mobpro_Minimum_speed", resourceCulture);
            }
        }

        internal static string rn
        {
            get
            {
                return ResourceManagerInstance.GetString("rn", resourceCulture);
            }
        }

        internal static string ro
        {
            get
            {
                return ResourceManagerInstance.GetString("ro", resourceCulture);
            }
        }

        internal static string rp
        {
            get
            {
                return ResourceManagerInstance.GetString("rp", resourceCulture);
            }
        }

        internal static string sj
        {
            get
            {
                return ResourceManagerInstance.GetString("sj", resourceCulture);
            }
        }

        internal static string sk
        {
            get
            {
                return ResourceManagerInstance.GetString("sk", resourceCulture);
            }
        }

        internal static string sl
        {
            get
            {
                return ResourceManagerInstance.GetString("sl", resourceCulture);
            }
        }

        internal static string sm
        {
            get
            {
                return ResourceManagerInstance.GetString("sm", resourceCulture);
            }
        }

        internal static string sn
        {
            get
            {
                return ResourceManagerInstance.GetString("sn", resourceCulture);
            }
        }

        internal static string so
        {
            get
            {
                return ResourceManagerInstance.GetString("so", resourceCulture);
            }
        }

        internal static string sp
        {
            get
            {
                return ResourceManagerInstance.GetString("sp", resourceCulture);
            }
        }

        internal static string sq
        {
            get
            {
                return ResourceManagerInstance.GetString("sq", resourceCulture);
            }
        }

        internal static string sr
        {
            get
            {
                return ResourceManagerInstance.GetString("sr", resourceCulture);
            }
        }

        internal static string ss
        {
            get
            {
                return ResourceManagerInstance.GetString("ss", resourceCulture);
            }
        }

        internal static string st
        {
            get
            {
                return ResourceManagerInstance.GetString("st", resourceCulture);
            }
        }

        internal static string su
        {
            get
            {
                return ResourceManagerInstance.GetString("su", resourceCulture);
            }
        }

        internal static string sv
        {
            get
            {
                return ResourceManagerInstance.GetString("sv", resourceCulture);
            }
        }

        internal static string sw
        {
            get
            {
                return ResourceManagerInstance.GetString("sw", resourceCulture);
            }
        }

        internal static string sx
        {
            get
            {
                return ResourceManagerInstance.GetString("sx", resourceCulture);
            }
        }

        internal static string sy
        {
            get
            {
                return ResourceManagerInstance.GetString("sy", resourceCulture);
            }
        }

        internal static string sz
        {
            get
            {
                return ResourceManagerInstance.GetString("sz", resourceCulture);
            }
        }

        internal static string ta
        {
            get
            {
                return ResourceManagerInstance.GetString("ta", resourceCulture);
            }
        }

        internal static string tb
        {
            get
            {
                return ResourceManagerInstance.GetString("tb", resourceCulture);
            }
        }

        internal static string tc
        {
            get
            {
                return ResourceManagerInstance.GetString("tc", resourceCulture);
            }
        }
    }
}
