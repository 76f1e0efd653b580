namespace MultiOne.Forms.SoftwareUpdateForm {
    using System;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class SoftwareUpdateFormStrings {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal SoftwareUpdateFormStrings() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("MultiOne.Forms.SoftwareUpdateForm.SoftwareUpdateFormStrings", typeof(SoftwareUpdateFormStrings).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>Looks up a localized string similar to Abort update dialog title.</summary>
        internal static string AbortUpdateDialogTitle {
            get { return ResourceManager.GetString("AbortUpdateDialogTitle", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Abort update text.</summary>
        internal static string AbortUpdateText {
            get { return ResourceManager.GetString("AbortUpdateText", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Aborted.</summary>
        internal static string Aborted {
            get { return ResourceManager.GetString("Aborted", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Button text abort.</summary>
        internal static string ButtonTextAbort {
            get { return ResourceManager.GetString("ButtonTextAbort", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Button text aborting.</summary>
        internal static string ButtonTextAborting {
            get { return ResourceManager.GetString("ButtonTextAborting", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Button text back.</summary>
        internal static string ButtonTextBack {
            get { return ResourceManager.GetString("ButtonTextBack", resourceCulture); }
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

        /// <summary>Looks up a localized string similar to Button text start update.</summary>
        internal static string ButtonTextStartUpdate {
            get { return ResourceManager.GetString("ButtonTextStartUpdate", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Check available devices text.</summary>
        internal static string CheckAvailableDevicesText {
            get { return ResourceManager.GetString("CheckAvailableDevicesText", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Close update dialog title.</summary>
        internal static string CloseUpdateDialogTitle {
            get { return ResourceManager.GetString("CloseUpdateDialogTitle", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Close update text.</summary>
        internal static string CloseUpdateText {
            get { return ResourceManager.GetString("CloseUpdateText", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Configuration lost.</summary>
        internal static string ConfigurationLost {
            get { return ResourceManager.GetString("ConfigurationLost", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Device name text.</summary>
        internal static string DeviceNameText {
            get { return ResourceManager.GetString("DeviceNameText", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Devices found text.</summary>
        internal static string DevicesFoundText {
            get { return ResourceManager.GetString("DevicesFoundText", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Devices selected forced text.</summary>
        internal static string DevicesSelectedForcedText {
            get { return ResourceManager.GetString("DevicesSelectedForcedText", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Devices selected text.</summary>
        internal static string DevicesSelectedText {
            get { return ResourceManager.GetString("DevicesSelectedText", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Error title.</summary>
        internal static string ErrorTitle {
            get { return ResourceManager.GetString("ErrorTitle", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Failed text.</summary>
        internal static string FailedText {
            get { return ResourceManager.GetString("FailedText", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Finished all successfull string.</summary>
        internal static string FinishedAllSuccessfullString {
            get { return ResourceManager.GetString("FinishedAllSuccessfullString", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Finished failed result string.</summary>
        internal static string FinishedFailedResultString {
            get { return ResourceManager.GetString("FinishedFailedResultString", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Flash io failure.</summary>
        internal static string FlashIoFailure {
            get { return ResourceManager.GetString("FlashIoFailure", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Form title select devices.</summary>
        internal static string FormTitleSelectDevices {
            get { return ResourceManager.GetString("FormTitleSelectDevices", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Form title select file.</summary>
        internal static string FormTitleSelectFile {
            get { return ResourceManager.GetString("FormTitleSelectFile", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Form title text.</summary>
        internal static string FormTitleText {
            get { return ResourceManager.GetString("FormTitleText", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Form title update finished.</summary>
        internal static string FormTitleUpdateFinished {
            get { return ResourceManager.GetString("FormTitleUpdateFinished", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Form title update settings.</summary>
        internal static string FormTitleUpdateSettings {
            get { return ResourceManager.GetString("FormTitleUpdateSettings", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Form title updating.</summary>
        internal static string FormTitleUpdating {
            get { return ResourceManager.GetString("FormTitleUpdating", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Load file error.</summary>
        internal static string LoadFileError {
            get { return ResourceManager.GetString("LoadFileError", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Loses configuration.</summary>
        internal static string LosesConfiguration {
            get { return ResourceManager.GetString("LosesConfiguration", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Not reachable.</summary>
        internal static string NotReachable {
            get { return ResourceManager.GetString("NotReachable", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Not supported.</summary>
        internal static string NotSupported {
            get { return ResourceManager.GetString("NotSupported", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Number of attempts text.</summary>
        internal static string NumberOfAttemptsText {
            get { return ResourceManager.GetString("NumberOfAttemptsText", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Ok text.</summary>
        internal static string OkText {
            get { return ResourceManager.GetString("OkText", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Result text.</summary>
        internal static string ResultText {
            get { return ResourceManager.GetString("ResultText", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Start forced update text.</summary>
        internal static string StartForcedUpdateText {
            get { return ResourceManager.GetString("StartForcedUpdateText", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Start update dialog title.</summary>
        internal static string StartUpdateDialogTitle {
            get { return ResourceManager.GetString("StartUpdateDialogTitle", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Start update text.</summary>
        internal static string StartUpdateText {
            get { return ResourceManager.GetString("StartUpdateText", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Still in update mode.</summary>
        internal static string StillInUpdateMode {
            get { return ResourceManager.GetString("StillInUpdateMode", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Switch image authentication failed.</summary>
        internal static string SwitchImageAuthenticationFailed {
            get { return ResourceManager.GetString("SwitchImageAuthenticationFailed", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Switch image decrypt failed.</summary>
        internal static string SwitchImageDecryptFailed {
            get { return ResourceManager.GetString("SwitchImageDecryptFailed", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Switch image failed1.</summary>
        internal static string SwitchImageFailed1 {
            get { return ResourceManager.GetString("SwitchImageFailed1", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Switch image failed2.</summary>
        internal static string SwitchImageFailed2 {
            get { return ResourceManager.GetString("SwitchImageFailed2", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Switch image failed3.</summary>
        internal static string SwitchImageFailed3 {
            get { return ResourceManager.GetString("SwitchImageFailed3", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Switch image failed4.</summary>
        internal static string SwitchImageFailed4 {
            get { return ResourceManager.GetString("SwitchImageFailed4", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Switch image failed5.</summary>
        internal static string SwitchImageFailed5 {
            get { return ResourceManager.GetString("SwitchImageFailed5", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Switch image file id mismatch.</summary>
        internal static string SwitchImageFileIdMismatch {
            get { return ResourceManager.GetString("SwitchImageFileIdMismatch", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Switch image file transfer incomplete.</summary>
        internal static string SwitchImageFileTransferIncomplete {
            get { return ResourceManager.GetString("SwitchImageFileTransferIncomplete", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Switch image hw version mismatch.</summary>
        internal static string SwitchImageHwVersionMismatch {
            get { return ResourceManager.GetString("SwitchImageHwVersionMismatch", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Switch image image uu id mismatch.</summary>
        internal static string SwitchImageImageUuIdMismatch {
            get { return ResourceManager.GetString("SwitchImageImageUuIdMismatch", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Switch image sw version is equal.</summary>
        internal static string SwitchImageSwVersionIsEqual {
            get { return ResourceManager.GetString("SwitchImageSwVersionIsEqual", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Switch image sw version too low.</summary>
        internal static string SwitchImageSwVersionTooLow {
            get { return ResourceManager.GetString("SwitchImageSwVersionTooLow", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Transfer file failed1.</summary>
        internal static string TransferFileFailed1 {
            get { return ResourceManager.GetString("TransferFileFailed1", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Transfer file failed2.</summary>
        internal static string TransferFileFailed2 {
            get { return ResourceManager.GetString("TransferFileFailed2", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Transfer file failed3.</summary>
        internal static string TransferFileFailed3 {
            get { return ResourceManager.GetString("TransferFileFailed3", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Transfer file failed4.</summary>
        internal static string TransferFileFailed4 {
            get { return ResourceManager.GetString("TransferFileFailed4", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Transfer file failed5.</summary>
        internal static string TransferFileFailed5 {
            get { return ResourceManager.GetString("TransferFileFailed5", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Transfer file invalid mode.</summary>
        internal static string TransferFileInvalidMode {
            get { return ResourceManager.GetString("TransferFileInvalidMode", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Transfer file packet file id mismatch.</summary>
        internal static string TransferFilePacketFileIdMismatch {
            get { return ResourceManager.GetString("TransferFilePacketFileIdMismatch", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Transfer file packet file number mismatch.</summary>
        internal static string TransferFilePacketFileNumberMismatch {
            get { return ResourceManager.GetString("TransferFilePacketFileNumberMismatch", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Transfer file packets out of range.</summary>
        internal static string TransferFilePacketsOutOfRange {
            get { return ResourceManager.GetString("TransferFilePacketsOutOfRange", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Transfer packet crc nok.</summary>
        internal static string TransferPacketCrcNok {
            get { return ResourceManager.GetString("TransferPacketCrcNok", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Transfer packet failed1.</summary>
        internal static string TransferPacketFailed1 {
            get { return ResourceManager.GetString("TransferPacketFailed1", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Transfer packet failed2.</summary>
        internal static string TransferPacketFailed2 {
            get { return ResourceManager.GetString("TransferPacketFailed2", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Transfer packet failed3.</summary>
        internal static string TransferPacketFailed3 {
            get { return ResourceManager.GetString("TransferPacketFailed3", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Transfer packet failed4.</summary>
        internal static string TransferPacketFailed4 {
            get { return ResourceManager.GetString("TransferPacketFailed4", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Transfer packet failed5.</summary>
        internal static string TransferPacketFailed5 {
            get { return ResourceManager.GetString("TransferPacketFailed5", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Uid text.</summary>
        internal static string UidText {
            get { return ResourceManager.GetString("UidText", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Unknown.</summary>
        internal static string Unknown {
            get { return ResourceManager.GetString("Unknown", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Update finished time.</summary>
        internal static string UpdateFinishedTime {
            get { return ResourceManager.GetString("UpdateFinishedTime", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Verify hw version mismatch.</summary>
        internal static string VerifyHwVersionMismatch {
            get { return ResourceManager.GetString("VerifyHwVersionMismatch", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Verify sw version is equal.</summary>
        internal static string VerifySwVersionIsEqual {
            get { return ResourceManager.GetString("VerifySwVersionIsEqual", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Verify sw version too low.</summary>
        internal static string VerifySwVersionTooLow {
            get { return ResourceManager.GetString("VerifySwVersionTooLow", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Verify uu id mismatch.</summary>
        internal static string VerifyUuIdMismatch {
            get { return ResourceManager.GetString("VerifyUuIdMismatch", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Yes.</summary>
        internal static string Yes {
            get { return ResourceManager.GetString("Yes", resourceCulture); }
        }
    }
}
