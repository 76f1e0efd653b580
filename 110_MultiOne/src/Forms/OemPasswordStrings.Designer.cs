namespace MultiOne.Forms {
    using System;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class OemPasswordStrings {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal OemPasswordStrings() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("MultiOne.Forms.OemPasswordStrings", typeof(OemPasswordStrings).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>Looks up a localized string similar to Read out title.</summary>
        internal static string ReadOutTitle {
            get { return ResourceManager.GetString("ReadOutTitle", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Write title.</summary>
        internal static string WriteTitle {
            get { return ResourceManager.GetString("WriteTitle", resourceCulture); }
        }
    }
}
