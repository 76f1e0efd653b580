namespace MultiOne.Forms.SoftwareUpdateForm {
    using System;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ProgressStrings {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal ProgressStrings() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("MultiOne.Forms.SoftwareUpdateForm.ProgressStrings", typeof(ProgressStrings).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>Looks up a localized string similar to Devices successfully updated string.</summary>
        internal static string DevicesSuccessfullyUpdatedString {
            get { return ResourceManager.GetString("DevicesSuccessfullyUpdatedString", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Finished state.</summary>
        internal static string FinishedState {
            get { return ResourceManager.GetString("FinishedState", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Progress string.</summary>
        internal static string ProgressString {
            get { return ResourceManager.GetString("ProgressString", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Rescheduled string.</summary>
        internal static string RescheduledString {
            get { return ResourceManager.GetString("RescheduledString", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Restarting state.</summary>
        internal static string RestartingState {
            get { return ResourceManager.GetString("RestartingState", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Switch to new image.</summary>
        internal static string SwitchToNewImage {
            get { return ResourceManager.GetString("SwitchToNewImage", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Transfer file.</summary>
        internal static string TransferFile {
            get { return ResourceManager.GetString("TransferFile", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Transfer packets.</summary>
        internal static string TransferPackets {
            get { return ResourceManager.GetString("TransferPackets", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Unknown state.</summary>
        internal static string UnknownState {
            get { return ResourceManager.GetString("UnknownState", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Updating string.</summary>
        internal static string UpdatingString {
            get { return ResourceManager.GetString("UpdatingString", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Updating string without attempt.</summary>
        internal static string UpdatingStringWithoutAttempt {
            get { return ResourceManager.GetString("UpdatingStringWithoutAttempt", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Verify packets.</summary>
        internal static string VerifyPackets {
            get { return ResourceManager.GetString("VerifyPackets", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Verify pages state.</summary>
        internal static string VerifyPagesState {
            get { return ResourceManager.GetString("VerifyPagesState", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Verify restart state.</summary>
        internal static string VerifyRestartState {
            get { return ResourceManager.GetString("VerifyRestartState", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Verify version state.</summary>
        internal static string VerifyVersionState {
            get { return ResourceManager.GetString("VerifyVersionState", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Write pages state.</summary>
        internal static string WritePagesState {
            get { return ResourceManager.GetString("WritePagesState", resourceCulture); }
        }
    }
}
