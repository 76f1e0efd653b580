namespace FeatureAoc {
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Retrieves the AOC data handler's localized messages.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class FeatureAocStrings {

        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal FeatureAocStrings() {
        }

        internal static ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    ResourceManager temp = new ResourceManager("FeatureAoc.FeatureAocStrings", typeof(FeatureAocStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The AOC settings are not valid and cannot be saved.
        /// </summary>
        internal static string DataHandler_Error_DataNotValidWhileSaving {
            get {
                return ResourceManager.GetString("DataHandler_Error_DataNotValidWhileSaving", resourceCulture);
            }
        }
    }
}
