namespace MultiOne.Forms.FeaturesForm {
    using System;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class DiagnosticsStrings {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal DiagnosticsStrings() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("MultiOne.Forms.FeaturesForm.DiagnosticsStrings", typeof(DiagnosticsStrings).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>Looks up a localized string similar to Histograms.</summary>
        internal static string Histograms {
            get { return ResourceManager.GetString("Histograms", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Selected device does not have diagnostics.</summary>
        internal static string SelectedDeviceDoesNotHaveDiagnostics {
            get { return ResourceManager.GetString("SelectedDeviceDoesNotHaveDiagnostics", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Single values.</summary>
        internal static string SingleValues {
            get { return ResourceManager.GetString("SingleValues", resourceCulture); }
        }
    }
}
