namespace MultiOne.Forms {
    using System;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class SettingsFormStrings {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal SettingsFormStrings() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("MultiOne.Forms.SettingsFormStrings", typeof(SettingsFormStrings).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>Looks up a localized string similar to Art net.</summary>
        internal static string ArtNet {
            get { return ResourceManager.GetString("ArtNet", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Connecting.</summary>
        internal static string Connecting {
            get { return ResourceManager.GetString("Connecting", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Incorrect firmware.</summary>
        internal static string IncorrectFirmware {
            get { return ResourceManager.GetString("IncorrectFirmware", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Incorrect firmware title.</summary>
        internal static string IncorrectFirmwareTitle {
            get { return ResourceManager.GetString("IncorrectFirmwareTitle", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Incorrect values.</summary>
        internal static string IncorrectValues {
            get { return ResourceManager.GetString("IncorrectValues", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Nfc.</summary>
        internal static string Nfc {
            get { return ResourceManager.GetString("Nfc", resourceCulture); }
        }
    }
}
