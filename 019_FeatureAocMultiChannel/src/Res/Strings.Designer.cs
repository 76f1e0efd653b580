namespace Res {
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Retrieves the multi channel feature's localized messages.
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
                    ResourceManager temp = new ResourceManager("Res.Strings", typeof(Strings).Assembly);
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
        ///   Looks up a localized string similar to The model is not compatible with the multi channel AOC feature.
        /// </summary>
        internal static string MODEL_INCOMPATIBLE {
            get {
                return ResourceManager.GetString("MODEL_INCOMPATIBLE", resourceCulture);
            }
        }
    }
}
