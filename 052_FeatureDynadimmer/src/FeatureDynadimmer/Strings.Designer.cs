namespace FeatureDynadimmer
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Strings
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager Manager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("FeatureDynadimmer.Strings", typeof(Strings).Assembly);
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

        internal static string LocalizedString01
        {
            get
            {
                return Manager.GetString("DIM_REF_TEXT", resourceCulture);
            }
        }

        internal static string LocalizedString02
        {
            get
            {
                return Manager.GetString("PID_TT_Invalid", resourceCulture);
            }
        }

        internal static string LocalizedString03
        {
            get
            {
                return Manager.GetString("PID_TT_Warm", resourceCulture);
            }
        }

        internal static string LocalizedString04
        {
            get
            {
                return Manager.GetString("PID_TT_Warm_Cool", resourceCulture);
            }
        }

        internal static string LocalizedString05
        {
            get
            {
                return Manager.GetString("track_ERROR_MSG", resourceCulture);
            }
        }

        internal static string LocalizedString06
        {
            get
            {
                return Manager.GetString("txtAccelerateRefToSetpoint", resourceCulture);
            }
        }

        internal static string LocalizedString07
        {
            get
            {
                return Manager.GetString("txtAlignData", resourceCulture);
            }
        }

        internal static string LocalizedString08
        {
            get
            {
                return Manager.GetString("txtDefine", resourceCulture);
            }
        }

        internal static string LocalizedString09
        {
            get
            {
                return Manager.GetString("txtDefineDynadim", resourceCulture);
            }
        }

        internal static string LocalizedString10
        {
            get
            {
                return Manager.GetString("txtDefineOpenText", resourceCulture);
            }
        }

        internal static string LocalizedString11
        {
            get
            {
                return Manager.GetString("txtDefineRelativeFlags", resourceCulture);
            }
        }

        internal static string LocalizedString12
        {
            get
            {
                return Manager.GetString("txtDefineWarm", resourceCulture);
            }
        }

        internal static string LocalizedString13
        {
            get
            {
                return Manager.GetString("txtDimRefTrackingSource", resourceCulture);
            }
        }

        internal static string LocalizedString14
        {
            get
            {
                return Manager.GetString("txtPresetSelectTimeActivated", resourceCulture);
            }
        }

        internal static string LocalizedString15
        {
            get
            {
                return Manager.GetString("txtReference", resourceCulture);
            }
        }

        internal static string LocalizedString16
        {
            get
            {
                return Manager.GetString("txtRefSettingsRef", resourceCulture);
            }
        }

        internal static string LocalizedString17
        {
            get
            {
                return Manager.GetString("txtSceneIndex_txt", resourceCulture);
            }
        }
            internal static string scheduleTimeReadable
        {
            get
            {
                return Manager.GetString("scheduleTimeReadable", resourceCulture);
            }
        }

        internal static string dimLevelText
        {
            get
            {
                return Manager.GetString("dimLevelText", resourceCulture);
            }
        }

        internal static string transitionTimeReadable
        {
            get
            {
                return Manager.GetString("transitionTimeReadable", resourceCulture);
            }
        }

        internal static string cctMixReadable
        {
            get
            {
                return Manager.GetString("cctMixReadable", resourceCulture);
            }
        }
    }
}
