namespace MultiOne.Forms.Network {
    using System;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class NullNetworkResources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal NullNetworkResources() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("MultiOne.Forms.Network.NullNetworkResources", typeof(NullNetworkResources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>Looks up a localized string similar to Not implemented.</summary>
        internal static string NotImplemented {
            get { return ResourceManager.GetString("NotImplemented", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Root node text.</summary>
        internal static string RootNodeText {
            get { return ResourceManager.GetString("RootNodeText", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Scan network text.</summary>
        internal static string ScanNetworkText {
            get { return ResourceManager.GetString("ScanNetworkText", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Should be null controller text.</summary>
        internal static string ShouldBeNullControllerText {
            get { return ResourceManager.GetString("ShouldBeNullControllerText", resourceCulture); }
        }
    }
}
