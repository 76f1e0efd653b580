namespace MultiOne.Forms.Export {
    using System;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ExportStrings {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal ExportStrings() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("MultiOne.Forms.Export.ExportStrings", typeof(ExportStrings).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>Looks up a localized string similar to Abort export dialog title.</summary>
        internal static string AbortExportDialogTitle {
            get { return ResourceManager.GetString("AbortExportDialogTitle", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Abort export text.</summary>
        internal static string AbortExportText {
            get { return ResourceManager.GetString("AbortExportText", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Address text.</summary>
        internal static string AddressText {
            get { return ResourceManager.GetString("AddressText", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Button save text.</summary>
        internal static string ButtonSaveText {
            get { return ResourceManager.GetString("ButtonSaveText", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Button text abort.</summary>
        internal static string ButtonTextAbort {
            get { return ResourceManager.GetString("ButtonTextAbort", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Button text cancel.</summary>
        internal static string ButtonTextCancel {
            get { return ResourceManager.GetString("ButtonTextCancel", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Button text close.</summary>
        internal static string ButtonTextClose {
            get { return ResourceManager.GetString("ButtonTextClose", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Button text next.</summary>
        internal static string ButtonTextNext {
            get { return ResourceManager.GetString("ButtonTextNext", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Button text start export.</summary>
        internal static string ButtonTextStartExport {
            get { return ResourceManager.GetString("ButtonTextStartExport", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Check available devices text.</summary>
        internal static string CheckAvailableDevicesText {
            get { return ResourceManager.GetString("CheckAvailableDevicesText", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Checkbox column.</summary>
        internal static string CheckboxColumn {
            get { return ResourceManager.GetString("CheckboxColumn", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Close export dialog title.</summary>
        internal static string CloseExportDialogTitle {
            get { return ResourceManager.GetString("CloseExportDialogTitle", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Close export text.</summary>
        internal static string CloseExportText {
            get { return ResourceManager.GetString("CloseExportText", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Date text.</summary>
        internal static string DateText {
            get { return ResourceManager.GetString("DateText", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Device text.</summary>
        internal static string DeviceText {
            get { return ResourceManager.GetString("DeviceText", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Devices found text.</summary>
        internal static string DevicesFoundText {
            get { return ResourceManager.GetString("DevicesFoundText", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Devices selected text.</summary>
        internal static string DevicesSelectedText {
            get { return ResourceManager.GetString("DevicesSelectedText", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Export formats.</summary>
        internal static string ExportFormats {
            get { return ResourceManager.GetString("ExportFormats", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Failed text.</summary>
        internal static string FailedText {
            get { return ResourceManager.GetString("FailedText", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to File save failure.</summary>
        internal static string FileSaveFailure {
            get { return ResourceManager.GetString("FileSaveFailure", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to File save failure title.</summary>
        internal static string FileSaveFailureTitle {
            get { return ResourceManager.GetString("FileSaveFailureTitle", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Finished all successfull string.</summary>
        internal static string FinishedAllSuccessfullString {
            get { return ResourceManager.GetString("FinishedAllSuccessfullString", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Finished failed result string.</summary>
        internal static string FinishedFailedResultString {
            get { return ResourceManager.GetString("FinishedFailedResultString", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Form title export finished.</summary>
        internal static string FormTitleExportFinished {
            get { return ResourceManager.GetString("FormTitleExportFinished", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Form title exporting.</summary>
        internal static string FormTitleExporting {
            get { return ResourceManager.GetString("FormTitleExporting", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Form title select devices.</summary>
        internal static string FormTitleSelectDevices {
            get { return ResourceManager.GetString("FormTitleSelectDevices", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Form title text export.</summary>
        internal static string FormTitleTextExport {
            get { return ResourceManager.GetString("FormTitleTextExport", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Multi one text.</summary>
        internal static string MultiOneText {
            get { return ResourceManager.GetString("MultiOneText", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Not supported.</summary>
        internal static string NotSupported {
            get { return ResourceManager.GetString("NotSupported", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Ok text.</summary>
        internal static string OkText {
            get { return ResourceManager.GetString("OkText", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Result text.</summary>
        internal static string ResultText {
            get { return ResourceManager.GetString("ResultText", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Start export dialog title.</summary>
        internal static string StartExportDialogTitle {
            get { return ResourceManager.GetString("StartExportDialogTitle", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Start export text.</summary>
        internal static string StartExportText {
            get { return ResourceManager.GetString("StartExportText", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Time format.</summary>
        internal static string TimeFormat {
            get { return ResourceManager.GetString("TimeFormat", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Version text.</summary>
        internal static string VersionText {
            get { return ResourceManager.GetString("VersionText", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Yes.</summary>
        internal static string Yes {
            get { return ResourceManager.GetString("Yes", resourceCulture); }
        }
    }
}
