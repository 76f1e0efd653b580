namespace FeatureTunableWhite
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Strings {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceLookup {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("FeatureTunableWhite.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo ResourceCulture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string LocalizedText01 {
            get {
                return ResourceLookup.GetString("BURN_IN_CONFIGURATION", resourceCulture);
            }
        }

        internal static string LocalizedText02 {
            get {
                return ResourceLookup.GetString("BURN_IN_EXPERT_MODE_HEADING", resourceCulture);
            }
        }

        internal static string LocalizedText03 {
            get {
                return ResourceLookup.GetString("BURN_IN_MODE", resourceCulture);
            }
        }

        internal static string LocalizedText04 {
            get {
                return ResourceLookup.GetString("BURN_IN_MODE_ALLOW_EDITING", resourceCulture);
            }
        }

        internal static string LocalizedText05 {
            get {
                return ResourceLookup.GetString("BURN_IN_RESET_EXPERT_NON_VOLATILE_ATTRIBUTES", resourceCulture);
            }
        }

        internal static string LocalizedText06 {
            get {
                return ResourceLookup.GetString("BURN_IN_RESET_EXPERT_NON_VOLATILE_ATTRIBUTES_TOOLTIP", resourceCulture);
            }
        }

        internal static string LocalizedText07 {
            get {
                return ResourceLookup.GetString("BURN_IN_RESET_EXPERT_VOLATILE_ATTRIBUTES", resourceCulture);
            }
        }

        internal static string LocalizedText08 {
            get {
                return ResourceLookup.GetString("BURN_IN_RESET_EXPERT_VOLATILE_ATTRIBUTES_TOOLTIP", resourceCulture);
            }
        }

        internal static string LocalizedText09 {
            get {
                return ResourceLookup.GetString("DUTY_CYCLE", resourceCulture);
            }
        }

        internal static string LocalizedText10 {
            get {
                return ResourceLookup.GetString("TUNABLE_WHITE", resourceCulture);
            }
        }

        internal static string LocalizedText11 {
            get {
                return ResourceLookup.GetString("CCT_CHROMACITY", resourceCulture);
            }
        }

        internal static string LocalizedText12 {
            get {
                return ResourceLookup.GetString("CCT_CHROMACITY_FACTOR", resourceCulture);
            }
        }

        internal static string LocalizedText13 {
            get {
                return ResourceLookup.GetString("DUTY_CYCLES", resourceCulture);
            }
        }

        internal static string LocalizedText14 {
            get {
                return ResourceLookup.GetString("EXPERT_REFERENCE_TEMPERATURE", resourceCulture);
            }
        }

        internal static string LocalizedText15 {
            get {
                return ResourceLookup.GetString("MIREK", resourceCulture);
            }
        }

        internal static string LocalizedText16 {
            get {
                return ResourceLookup.GetString("EXPERT_REFERENCE_TEMPERATURE_TOOLTIP", resourceCulture);
            }
        }

        internal static string LocalizedText17 {
            get {
                return ResourceLookup.GetString("GREEN_CHROMACITY", resourceCulture);
            }
        }

        internal static string LocalizedText18 {
            get {
                return ResourceLookup.GetString("GREEN_CHROMACITY_FACTOR", resourceCulture);
            }
        }

        internal static string LocalizedText19 {
            get {
                return ResourceLookup.GetString("GROUND_TEST_COLOR_I", resourceCulture);
            }
        }

        internal static string LocalizedText20 {
            get {
                return ResourceLookup.GetString("GROUND_TEST_COLOR_I_RED_FACTOR", resourceCulture);
            }
        }

        internal static string LocalizedText21 {
            get {
                return ResourceLookup.GetString("GROUND_TEST_COLOR_II", resourceCulture);
            }
        }

        internal static string LocalizedText22 {
            get {
                return ResourceLookup.GetString("GROUND_TEST_COLOR_II_RED_FACTOR", resourceCulture);
            }
        }

        internal static string LocalizedText23 {
            get {
                return ResourceLookup.GetString("MAX_NIGHTLIGHT_DIMMING_DURING_AZIMUTH_TOOLTIP", resourceCulture);
            }
        }

        internal static string LocalizedText24 {
            get {
                return ResourceLookup.GetString("MAX_SUPERMOON_DIMMING_DURING_AZIMUTH_TOOLTIP", resourceCulture);
            }
        }

        internal static string LocalizedText25 {
            get {
                return ResourceLookup.GetString("MIREK_T", resourceCulture);
            }
        }

        internal static string LocalizedText26 {
            get {
                return ResourceLookup.GetString("MIREK_T_NEGOTIATED", resourceCulture);
            }
        }

        internal static string LocalizedText27 {
            get {
                return ResourceLookup.GetString("NAME_ECO_RHYTHM_MODE", resourceCulture);
            }
        }

        internal static string LocalizedText28 {
            get {
                return ResourceLookup.GetString("NAME_ECO_RHYTHM_TIMER_GROUP1", resourceCulture);
            }
        }

        internal static string LocalizedText29 {
            get {
                return ResourceLookup.GetString("NAME_ECO_RHYTHM_TIMER_GROUP10", resourceCulture);
            }
        }

        internal static string LocalizedText30 {
            get {
                return ResourceLookup.GetString("NOT_READ_ANY_DUTY_CYCLE_ERROR", resourceCulture);
            }
        }

        internal static string LocalizedText31 {
            get {
                return ResourceLookup.GetString("RED_CHROMACITY", resourceCulture);
            }
        }

        internal static string LocalizedText32 {
            get {
                return ResourceLookup.GetString("RED_CHROMACITY_FACTOR", resourceCulture);
            }
        }
    }
}
