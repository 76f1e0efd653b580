namespace MultiOne.Forms {
    using System;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class DataContainerFormStrings {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal DataContainerFormStrings() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("MultiOne.Forms.DataContainerFormStrings", typeof(DataContainerFormStrings).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>Looks up a localized string similar to Conversion factor tooltip string.</summary>
        internal static string ConversionFactorTooltipString {
            get { return ResourceManager.GetString("ConversionFactorTooltipString", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Conversion offset tooltip string.</summary>
        internal static string ConversionOffsetTooltipString {
            get { return ResourceManager.GetString("ConversionOffsetTooltipString", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Error duplicate fiels in data container.</summary>
        internal static string ErrorDuplicateFielsInDataContainer {
            get { return ResourceManager.GetString("ErrorDuplicateFielsInDataContainer", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Error incorrect item in data container value list.</summary>
        internal static string ErrorIncorrectItemInDataContainerValueList {
            get { return ResourceManager.GetString("ErrorIncorrectItemInDataContainerValueList", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Error incorrect memory bank file.</summary>
        internal static string ErrorIncorrectMemoryBankFile {
            get { return ResourceManager.GetString("ErrorIncorrectMemoryBankFile", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Error string.</summary>
        internal static string ErrorString {
            get { return ResourceManager.GetString("ErrorString", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Error unexpected data received.</summary>
        internal static string ErrorUnexpectedDataReceived {
            get { return ResourceManager.GetString("ErrorUnexpectedDataReceived", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Info check connection settings.</summary>
        internal static string InfoCheckConnectionSettings {
            get { return ResourceManager.GetString("InfoCheckConnectionSettings", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Info communication failed.</summary>
        internal static string InfoCommunicationFailed {
            get { return ResourceManager.GetString("InfoCommunicationFailed", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Info multiple devices.</summary>
        internal static string InfoMultipleDevices {
            get { return ResourceManager.GetString("InfoMultipleDevices", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Info some warnings.</summary>
        internal static string InfoSomeWarnings {
            get { return ResourceManager.GetString("InfoSomeWarnings", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Info status ok.</summary>
        internal static string InfoStatusOk {
            get { return ResourceManager.GetString("InfoStatusOk", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Min max tooltip string.</summary>
        internal static string MinMaxTooltipString {
            get { return ResourceManager.GetString("MinMaxTooltipString", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to No mb file present text.</summary>
        internal static string NoMbFilePresentText {
            get { return ResourceManager.GetString("NoMbFilePresentText", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Offset type tooltip string.</summary>
        internal static string OffsetTypeTooltipString {
            get { return ResourceManager.GetString("OffsetTypeTooltipString", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Skipped to write controls.</summary>
        internal static string SkippedToWriteControls {
            get { return ResourceManager.GetString("SkippedToWriteControls", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Status default mb0.</summary>
        internal static string StatusDefaultMB0 {
            get { return ResourceManager.GetString("StatusDefaultMB0", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Status mb file from data base.</summary>
        internal static string StatusMbFileFromDataBase {
            get { return ResourceManager.GetString("StatusMbFileFromDataBase", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Status unknown mb file.</summary>
        internal static string StatusUnknownMbFile {
            get { return ResourceManager.GetString("StatusUnknownMbFile", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Value error.</summary>
        internal static string ValueError {
            get { return ResourceManager.GetString("ValueError", resourceCulture); }
        }
    }
}
