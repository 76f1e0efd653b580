namespace FeatureAocMultiChannel {
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Retrieves the multi channel feature's validation messages.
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
                    ResourceManager temp = new ResourceManager("FeatureAocMultiChannel.Strings", typeof(Strings).Assembly);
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
        ///   Looks up a localized string similar to The number of active channels is out of range.
        /// </summary>
        internal static string FirstResourceText {
            get {
                return ResourceManager.GetString("FirstResourceText", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The sum of the channel currents is above the maximum.
        /// </summary>
        internal static string SecondResourceText {
            get {
                return ResourceManager.GetString("SecondResourceText", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The sum of the channel currents is below the minimum.
        /// </summary>
        internal static string ThirdResourceText {
            get {
                return ResourceManager.GetString("ThirdResourceText", resourceCulture);
            }
        }
    }
}
