/*
 * Gives typed access to the data handler's localized texts. Each LocalizedTextNN property looks up
 * one fixed resource key through a shared ResourceManager created on first use. The lookup uses
 * the culture in Culture, or the current UI culture when that is null. The keys cover an internal
 * error, approved/warning/reject messages for device name, device and file distribution index and
 * file revision, rebase policy texts, device model results and feature-mix texts.
 */
namespace FeaturesHandler.DataHandler {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class DataHandlerStrings {
        
        /// <summary>
        /// Cached manager, built on first read of ResourceLoader and reused for every later lookup.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Culture override applied to every lookup; null lets ResourceManager fall back to the
        /// thread's current UI culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// The constructor holds no state; every member is static.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal DataHandlerStrings() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceLoader {
            get {
                // Creation takes no lock, so two threads racing here may each build a manager.
                // Both use the same base name and assembly, so whichever assignment remains serves
                // the same resources.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must match the embedded resource name in this assembly;
                    // otherwise every GetString call throws MissingManifestResourceException.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("FeaturesHandler.DataHandler.DataHandlerStrings", typeof(DataHandlerStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// The number in each property name is only a position; the key string passed to GetString
        /// must exist in the resource file. GetString returns null for a key found in no fallback
        /// culture.
        /// </summary>
        internal static string LocalizedText01 {
            get {
                return ResourceLoader.GetString("InternalError", resourceCulture);
            }
        }
        
        internal static string LocalizedText02 {
            get {
                return ResourceLoader.GetString("DeviceSmartApproved", resourceCulture);
            }
        }
        
        /// <summary>
        /// Device name results come in three levels, approved, warning and reject; the distribution
        /// index and file revision groups below follow the same pattern.
        /// </summary>
        internal static string LocalizedText03 {
            get {
                return ResourceLoader.GetString("DeviceNameApproved", resourceCulture);
            }
        }
        
        internal static string LocalizedText04 {
            get {
                return ResourceLoader.GetString("DeviceNameWarning", resourceCulture);
            }
        }
        
        internal static string LocalizedText05 {
            get {
                return ResourceLoader.GetString("DeviceNameReject", resourceCulture);
            }
        }
        
        internal static string LocalizedText06 {
            get {
                return ResourceLoader.GetString("DeviceDistributionIndexApproved", resourceCulture);
            }
        }
        
        internal static string LocalizedText07 {
            get {
                return ResourceLoader.GetString("DeviceDistributionIndexWarning", resourceCulture);
            }
        }
        
        internal static string LocalizedText08 {
            get {
                return ResourceLoader.GetString("DeviceDistributionIndexReject", resourceCulture);
            }
        }
        
        internal static string LocalizedText09 {
            get {
                return ResourceLoader.GetString("FileRevisionApproved", resourceCulture);
            }
        }
        
        internal static string LocalizedText10 {
            get {
                return ResourceLoader.GetString("FileRevisionWarning", resourceCulture);
            }
        }
        
        internal static string LocalizedText11 {
            get {
                return ResourceLoader.GetString("FileRevisionReject", resourceCulture);
            }
        }
        
        internal static string LocalizedText12 {
            get {
                return ResourceLoader.GetString("FileDistributionIndexApproved", resourceCulture);
            }
        }
        
        internal static string LocalizedText13 {
            get {
                return ResourceLoader.GetString("FileDistributionIndexWarning", resourceCulture);
            }
        }
        
        internal static string LocalizedText14 {
            get {
                return ResourceLoader.GetString("FileDistributionIndexReject", resourceCulture);
            }
        }
        
        /// <summary>
        /// The three rebase texts are unconditional, not recommended and never.
        /// </summary>
        internal static string LocalizedText15 {
            get {
                return ResourceLoader.GetString("FileAllowRebaseUnconditional", resourceCulture);
            }
        }
        
        internal static string LocalizedText16 {
            get {
                return ResourceLoader.GetString("FileAllowRebaseNotRecommended", resourceCulture);
            }
        }
        
        internal static string LocalizedText17 {
            get {
                return ResourceLoader.GetString("FileAllowRebaseNever", resourceCulture);
            }
        }
        
        /// <summary>
        /// Device model results have only two outcomes, approved or wrong model, with no warning
        /// level.
        /// </summary>
        internal static string LocalizedText18 {
            get {
                return ResourceLoader.GetString("DeviceModelApproved", resourceCulture);
            }
        }
        
        internal static string LocalizedText19 {
            get {
                return ResourceLoader.GetString("WrongDeviceModel", resourceCulture);
            }
        }
        
        /// <summary>
        /// The last two keys are the all-light and mixed feature texts.
        /// </summary>
        internal static string LocalizedText20 {
            get {
                return ResourceLoader.GetString("AllFeaturesLight", resourceCulture);
            }
        }
        
        internal static string LocalizedText21 {
            get {
                return ResourceLoader.GetString("MixedFeatures", resourceCulture);
            }
        }
    }
}
