namespace MultiOne.Forms {
    using System;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class FeatureSelectionFormStrings {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal FeatureSelectionFormStrings() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("MultiOne.Forms.FeatureSelectionFormStrings", typeof(FeatureSelectionFormStrings).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>Looks up a localized string similar to Acti lume general selected mode not saved warning text.</summary>
        internal static string ActiLumeGeneralSelectedModeNotSavedWarningText {
            get { return ResourceManager.GetString("ActiLumeGeneralSelectedModeNotSavedWarningText", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Acti lume general selected mode not saved warning title.</summary>
        internal static string ActiLumeGeneralSelectedModeNotSavedWarningTitle {
            get { return ResourceManager.GetString("ActiLumeGeneralSelectedModeNotSavedWarningTitle", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Acti lume warning text.</summary>
        internal static string ActiLumeWarningText {
            get { return ResourceManager.GetString("ActiLumeWarningText", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Acti lume warning title.</summary>
        internal static string ActiLumeWarningTitle {
            get { return ResourceManager.GetString("ActiLumeWarningTitle", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Confirm button read.</summary>
        internal static string ConfirmButtonRead {
            get { return ResourceManager.GetString("ConfirmButtonRead", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Confirm button reset.</summary>
        internal static string ConfirmButtonReset {
            get { return ResourceManager.GetString("ConfirmButtonReset", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Confirm button save.</summary>
        internal static string ConfirmButtonSave {
            get { return ResourceManager.GetString("ConfirmButtonSave", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Confirm button write.</summary>
        internal static string ConfirmButtonWrite {
            get { return ResourceManager.GetString("ConfirmButtonWrite", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Detailed write explanation.</summary>
        internal static string DetailedWriteExplanation {
            get { return ResourceManager.GetString("DetailedWriteExplanation", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Detailed write explanation adjust.</summary>
        internal static string DetailedWriteExplanationAdjust {
            get { return ResourceManager.GetString("DetailedWriteExplanationAdjust", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Detailed write explanation verify.</summary>
        internal static string DetailedWriteExplanationVerify {
            get { return ResourceManager.GetString("DetailedWriteExplanationVerify", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Detailed write explanation write.</summary>
        internal static string DetailedWriteExplanationWrite {
            get { return ResourceManager.GetString("DetailedWriteExplanationWrite", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Empty device name.</summary>
        internal static string EmptyDeviceName {
            get { return ResourceManager.GetString("EmptyDeviceName", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Feature list panel header.</summary>
        internal static string FeatureListPanelHeader {
            get { return ResourceManager.GetString("FeatureListPanelHeader", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Features empty.</summary>
        internal static string FeaturesEmpty {
            get { return ResourceManager.GetString("FeaturesEmpty", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to General explanation read.</summary>
        internal static string GeneralExplanationRead {
            get { return ResourceManager.GetString("GeneralExplanationRead", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to General explanation reset.</summary>
        internal static string GeneralExplanationReset {
            get { return ResourceManager.GetString("GeneralExplanationReset", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to General explanation save.</summary>
        internal static string GeneralExplanationSave {
            get { return ResourceManager.GetString("GeneralExplanationSave", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to General explanation write.</summary>
        internal static string GeneralExplanationWrite {
            get { return ResourceManager.GetString("GeneralExplanationWrite", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Include dali settings for saving.</summary>
        internal static string IncludeDaliSettingsForSaving {
            get { return ResourceManager.GetString("IncludeDaliSettingsForSaving", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Include device info for saving.</summary>
        internal static string IncludeDeviceInfoForSaving {
            get { return ResourceManager.GetString("IncludeDeviceInfoForSaving", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Lamp selection warning text.</summary>
        internal static string LampSelectionWarningText {
            get { return ResourceManager.GetString("LampSelectionWarningText", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Lamp selection warning title.</summary>
        internal static string LampSelectionWarningTitle {
            get { return ResourceManager.GetString("LampSelectionWarningTitle", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to No features selected text.</summary>
        internal static string NoFeaturesSelectedText {
            get { return ResourceManager.GetString("NoFeaturesSelectedText", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to No features selected title.</summary>
        internal static string NoFeaturesSelectedTitle {
            get { return ResourceManager.GetString("NoFeaturesSelectedTitle", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Orpexplanation.</summary>
        internal static string ORPExplanation {
            get { return ResourceManager.GetString("ORPExplanation", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Owpexplanation.</summary>
        internal static string OWPExplanation {
            get { return ResourceManager.GetString("OWPExplanation", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Owppassword error.</summary>
        internal static string OWPPasswordError {
            get { return ResourceManager.GetString("OWPPasswordError", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Owpset password.</summary>
        internal static string OWPSetPassword {
            get { return ResourceManager.GetString("OWPSetPassword", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Owpsettings.</summary>
        internal static string OWPSettings {
            get { return ResourceManager.GetString("OWPSettings", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Select deselect all.</summary>
        internal static string SelectDeselectAll {
            get { return ResourceManager.GetString("SelectDeselectAll", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Title read.</summary>
        internal static string TitleRead {
            get { return ResourceManager.GetString("TitleRead", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Title reset.</summary>
        internal static string TitleReset {
            get { return ResourceManager.GetString("TitleReset", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Title save.</summary>
        internal static string TitleSave {
            get { return ResourceManager.GetString("TitleSave", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Title write.</summary>
        internal static string TitleWrite {
            get { return ResourceManager.GetString("TitleWrite", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Unknown action.</summary>
        internal static string UnknownAction {
            get { return ResourceManager.GetString("UnknownAction", resourceCulture); }
        }
    }
}
