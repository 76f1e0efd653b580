namespace MultiOne.Forms.Network {
    using System;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class GroupingStrings {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal GroupingStrings() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("MultiOne.Forms.Network.GroupingStrings", typeof(GroupingStrings).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>Looks up a localized string similar to Add to text.</summary>
        internal static string AddToText {
            get { return ResourceManager.GetString("AddToText", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Context menu configure text.</summary>
        internal static string ContextMenuConfigureText {
            get { return ResourceManager.GetString("ContextMenuConfigureText", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Failed add to group.</summary>
        internal static string FailedAddToGroup {
            get { return ResourceManager.GetString("FailedAddToGroup", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Failed device configuration.</summary>
        internal static string FailedDeviceConfiguration {
            get { return ResourceManager.GetString("FailedDeviceConfiguration", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Failed group configuration.</summary>
        internal static string FailedGroupConfiguration {
            get { return ResourceManager.GetString("FailedGroupConfiguration", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Failed move to group.</summary>
        internal static string FailedMoveToGroup {
            get { return ResourceManager.GetString("FailedMoveToGroup", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Failed query.</summary>
        internal static string FailedQuery {
            get { return ResourceManager.GetString("FailedQuery", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Failed remove from group.</summary>
        internal static string FailedRemoveFromGroup {
            get { return ResourceManager.GetString("FailedRemoveFromGroup", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Failed remove group.</summary>
        internal static string FailedRemoveGroup {
            get { return ResourceManager.GetString("FailedRemoveGroup", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Groups tab title.</summary>
        internal static string GroupsTabTitle {
            get { return ResourceManager.GetString("GroupsTabTitle", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Identify text.</summary>
        internal static string IdentifyText {
            get { return ResourceManager.GetString("IdentifyText", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Remove text.</summary>
        internal static string RemoveText {
            get { return ResourceManager.GetString("RemoveText", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Scan network.</summary>
        internal static string ScanNetwork {
            get { return ResourceManager.GetString("ScanNetwork", resourceCulture); }
        }
    }
}
