namespace MultiOne.Forms.Network {
    using System;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class NfcNetworkResources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal NfcNetworkResources() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("MultiOne.Forms.Network.NfcNetworkResources", typeof(NfcNetworkResources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>Looks up a localized string similar to Add virtual device text.</summary>
        internal static string AddVirtualDeviceText {
            get { return ResourceManager.GetString("AddVirtualDeviceText", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Root node text.</summary>
        internal static string RootNodeText {
            get { return ResourceManager.GetString("RootNodeText", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Scan network text.</summary>
        internal static string ScanNetworkText {
            get { return ResourceManager.GetString("ScanNetworkText", resourceCulture); }
        }
    }
}
