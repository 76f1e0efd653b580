namespace MultiOne.Forms {
    using System;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class QueryFormStrings {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal QueryFormStrings() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("MultiOne.Forms.QueryFormStrings", typeof(QueryFormStrings).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>Looks up a localized string similar to No device detected message.</summary>
        internal static string NoDeviceDetectedMessage {
            get { return ResourceManager.GetString("NoDeviceDetectedMessage", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to No device found title.</summary>
        internal static string NoDeviceFoundTitle {
            get { return ResourceManager.GetString("NoDeviceFoundTitle", resourceCulture); }
        }
    }
}
