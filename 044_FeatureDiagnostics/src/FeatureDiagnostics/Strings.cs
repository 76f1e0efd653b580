/*
 * Gives typed access to localized strings held in the FeatureDiagnostics.Strings resources. Every
 * property looks up its key through one ResourceManager, created on first use, and passes
 * ResourceCulture, so setting that culture changes every later lookup. The numbered LocalizedText
 * properties are backed by ControlGear keys, and their names do not reveal which key each one
 * reads.
 */
namespace FeatureDiagnostics {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Strings {
        
        /// <summary>
        /// Created on the first ResourceManager access and reused for all later lookups.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Null until set. With a null culture, GetString uses the current UI culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // Only the first access, while the field is still null, builds the manager. Later
                // accesses return the stored instance.
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("FeatureDiagnostics.Strings", typeof(Strings).Assembly);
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
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;= {0}.
        /// </summary>
        internal static string LessOrEqualText {
            get {
                // Returns a pattern with a {0} placeholder for string.Format. GetString returns
                // null if the key is absent.
                return ResourceManager.GetString("LessOrEqualText", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to &gt; {0}.
        /// </summary>
        internal static string GreaterThanText {
            get {
                return ResourceManager.GetString("GreaterThanText", resourceCulture);
            }
        }

        /// <summary>
        /// LocalizedText01 to LocalizedText10 each read the ControlGear key named in their getter.
        /// The numbers follow no key order: for example, 08 is the start counter and 04 is the
        /// output current percentage.
        /// </summary>
        internal static string LocalizedText01 {
            get {
                return ResourceManager.GetString("ControlGearOperatingTime", resourceCulture);
            }
        }
        
        internal static string LocalizedText02 {
            get {
                return ResourceManager.GetString("ControlGearOverallFailureCondition", resourceCulture);
            }
        }
        
        internal static string LocalizedText03 {
            get {
                return ResourceManager.GetString("ControlGearOverallFailureConditionCounter", resourceCulture);
            }
        }
        
        internal static string LocalizedText04 {
            get {
                return ResourceManager.GetString("ControlGearOutputCurrentPercent", resourceCulture);
            }
        }
        
        internal static string LocalizedText05 {
            get {
                return ResourceManager.GetString("ControlGearOutputPowerLimitation", resourceCulture);
            }
        }
        
        internal static string LocalizedText06 {
            get {
                return ResourceManager.GetString("ControlGearOutputPowerLimitationCounter", resourceCulture);
            }
        }
        
        internal static string LocalizedText07 {
            get {
                return ResourceManager.GetString("ControlGearPowerFactor", resourceCulture);
            }
        }
        
        internal static string LocalizedText08 {
            get {
                return ResourceManager.GetString("ControlGearStartCounter", resourceCulture);
            }
        }
        
        internal static string LocalizedText09 {
            get {
                return ResourceManager.GetString("ControlGearTemperature", resourceCulture);
            }
        }
        
        internal static string LocalizedText10 {
            get {
                return ResourceManager.GetString("ControlGearThermalDeRating", resourceCulture);
            }
        }
    }
}
