namespace FeatureAPL {
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Retrieves the APL feature's localized texts.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Strings {

        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal Strings() {
        }

        internal static ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    ResourceManager temp = new ResourceManager("FeatureAPL.Strings", typeof(Strings).Assembly);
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
        ///   Looks up a localized string similar to Output power limit.
        /// </summary>
        internal static string ViewModel_APL_Value_Info {
            get {
                return ResourceManager.GetString("ViewModel_APL_Value_Info", resourceCulture);
            }
        }
    }
}
