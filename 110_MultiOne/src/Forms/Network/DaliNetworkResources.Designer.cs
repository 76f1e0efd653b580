namespace MultiOne.Forms.Network {
    using System;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class DaliNetworkResources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal DaliNetworkResources() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("MultiOne.Forms.Network.DaliNetworkResources", typeof(DaliNetworkResources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>Looks up a localized string similar to Add custom group text.</summary>
        internal static string AddCustomGroupText {
            get { return ResourceManager.GetString("AddCustomGroupText", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Add to custom group text.</summary>
        internal static string AddToCustomGroupText {
            get { return ResourceManager.GetString("AddToCustomGroupText", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Add virtual device text.</summary>
        internal static string AddVirtualDeviceText {
            get { return ResourceManager.GetString("AddVirtualDeviceText", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Allows drop error message.</summary>
        internal static string AllowsDropErrorMessage {
            get { return ResourceManager.GetString("AllowsDropErrorMessage", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Clear group text.</summary>
        internal static string ClearGroupText {
            get { return ResourceManager.GetString("ClearGroupText", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Commission text.</summary>
        internal static string CommissionText {
            get { return ResourceManager.GetString("CommissionText", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Context menu configure text.</summary>
        internal static string ContextMenuConfigureText {
            get { return ResourceManager.GetString("ContextMenuConfigureText", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Discover button text.</summary>
        internal static string DiscoverButtonText {
            get { return ResourceManager.GetString("DiscoverButtonText", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Discover text.</summary>
        internal static string DiscoverText {
            get { return ResourceManager.GetString("DiscoverText", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Duplicate address message.</summary>
        internal static string DuplicateAddressMessage {
            get { return ResourceManager.GetString("DuplicateAddressMessage", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Duplicate address title.</summary>
        internal static string DuplicateAddressTitle {
            get { return ResourceManager.GetString("DuplicateAddressTitle", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Group text.</summary>
        internal static string GroupText {
            get { return ResourceManager.GetString("GroupText", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Groups plural text.</summary>
        internal static string GroupsPluralText {
            get { return ResourceManager.GetString("GroupsPluralText", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Network view title.</summary>
        internal static string NetworkViewTitle {
            get { return ResourceManager.GetString("NetworkViewTitle", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to No groups text.</summary>
        internal static string NoGroupsText {
            get { return ResourceManager.GetString("NoGroupsText", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Query groups text.</summary>
        internal static string QueryGroupsText {
            get { return ResourceManager.GetString("QueryGroupsText", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Remove text.</summary>
        internal static string RemoveText {
            get { return ResourceManager.GetString("RemoveText", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Rename text.</summary>
        internal static string RenameText {
            get { return ResourceManager.GetString("RenameText", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Reset address text.</summary>
        internal static string ResetAddressText {
            get { return ResourceManager.GetString("ResetAddressText", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Root node text.</summary>
        internal static string RootNodeText {
            get { return ResourceManager.GetString("RootNodeText", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Set address text.</summary>
        internal static string SetAddressText {
            get { return ResourceManager.GetString("SetAddressText", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Short address been reset message.</summary>
        internal static string ShortAddressBeenResetMessage {
            get { return ResourceManager.GetString("ShortAddressBeenResetMessage", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Short address been reset title.</summary>
        internal static string ShortAddressBeenResetTitle {
            get { return ResourceManager.GetString("ShortAddressBeenResetTitle", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Should be dali controller text.</summary>
        internal static string ShouldBeDaliControllerText {
            get { return ResourceManager.GetString("ShouldBeDaliControllerText", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Ungrouped text.</summary>
        internal static string UngroupedText {
            get { return ResourceManager.GetString("UngroupedText", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to User groups text.</summary>
        internal static string UserGroupsText {
            get { return ResourceManager.GetString("UserGroupsText", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Virtual root text.</summary>
        internal static string VirtualRootText {
            get { return ResourceManager.GetString("VirtualRootText", resourceCulture); }
        }
    }
}
