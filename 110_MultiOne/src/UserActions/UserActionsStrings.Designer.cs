namespace MultiOne.UserActions {
    using System;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class UserActionsStrings {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal UserActionsStrings() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("MultiOne.UserActions.UserActionsStrings", typeof(UserActionsStrings).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>Looks up a localized string similar to Commissioning.</summary>
        internal static string Commissioning {
            get { return ResourceManager.GetString("Commissioning", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Commissioning confirmation.</summary>
        internal static string CommissioningConfirmation {
            get { return ResourceManager.GetString("CommissioningConfirmation", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Commissioning confirmation title.</summary>
        internal static string CommissioningConfirmationTitle {
            get { return ResourceManager.GetString("CommissioningConfirmationTitle", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Commissioning failed.</summary>
        internal static string CommissioningFailed {
            get { return ResourceManager.GetString("CommissioningFailed", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Commissioning failed title.</summary>
        internal static string CommissioningFailedTitle {
            get { return ResourceManager.GetString("CommissioningFailedTitle", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Commissioning no devices found.</summary>
        internal static string CommissioningNoDevicesFound {
            get { return ResourceManager.GetString("CommissioningNoDevicesFound", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Identifying.</summary>
        internal static string Identifying {
            get { return ResourceManager.GetString("Identifying", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Initializing.</summary>
        internal static string Initializing {
            get { return ResourceManager.GetString("Initializing", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Scanning by random address.</summary>
        internal static string ScanningByRandomAddress {
            get { return ResourceManager.GetString("ScanningByRandomAddress", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Scanning by short address.</summary>
        internal static string ScanningByShortAddress {
            get { return ResourceManager.GetString("ScanningByShortAddress", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Scanning duplicate short address.</summary>
        internal static string ScanningDuplicateShortAddress {
            get { return ResourceManager.GetString("ScanningDuplicateShortAddress", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Scanning duplicate short address title.</summary>
        internal static string ScanningDuplicateShortAddressTitle {
            get { return ResourceManager.GetString("ScanningDuplicateShortAddressTitle", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Scanning failed.</summary>
        internal static string ScanningFailed {
            get { return ResourceManager.GetString("ScanningFailed", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Scanning failed title.</summary>
        internal static string ScanningFailedTitle {
            get { return ResourceManager.GetString("ScanningFailedTitle", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Scanning for devices.</summary>
        internal static string ScanningForDevices {
            get { return ResourceManager.GetString("ScanningForDevices", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Scanning no devices found wired.</summary>
        internal static string ScanningNoDevicesFoundWired {
            get { return ResourceManager.GetString("ScanningNoDevicesFoundWired", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Scanning no devices found wireless.</summary>
        internal static string ScanningNoDevicesFoundWireless {
            get { return ResourceManager.GetString("ScanningNoDevicesFoundWireless", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Scanning preferences.</summary>
        internal static string ScanningPreferences {
            get { return ResourceManager.GetString("ScanningPreferences", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Scanning uncommissioned devices.</summary>
        internal static string ScanningUncommissionedDevices {
            get { return ResourceManager.GetString("ScanningUncommissionedDevices", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Scanning uncommissioned devices title.</summary>
        internal static string ScanningUncommissionedDevicesTitle {
            get { return ResourceManager.GetString("ScanningUncommissionedDevicesTitle", resourceCulture); }
        }
    }
}
