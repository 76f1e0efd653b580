namespace MultiOne.Forms.Summary.Views {
    using System;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class SummaryStrings {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal SummaryStrings() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("MultiOne.Forms.Summary.Views.SummaryStrings", typeof(SummaryStrings).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>Looks up a localized string similar to Coded mains receiver autodetect.</summary>
        internal static string CodedMainsReceiverAutodetect {
            get { return ResourceManager.GetString("CodedMainsReceiverAutodetect", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Coded mains receiver dali output.</summary>
        internal static string CodedMainsReceiverDaliOutput {
            get { return ResourceManager.GetString("CodedMainsReceiverDaliOutput", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Coded mains receiver one to ten.</summary>
        internal static string CodedMainsReceiverOneToTen {
            get { return ResourceManager.GetString("CodedMainsReceiverOneToTen", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Days.</summary>
        internal static string Days {
            get { return ResourceManager.GetString("Days", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Degree.</summary>
        internal static string Degree {
            get { return ResourceManager.GetString("Degree", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Degrees celcius.</summary>
        internal static string DegreesCelcius {
            get { return ResourceManager.GetString("DegreesCelcius", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Degrees per second.</summary>
        internal static string DegreesPerSecond {
            get { return ResourceManager.GetString("DegreesPerSecond", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Device label label.</summary>
        internal static string DeviceLabelLabel {
            get { return ResourceManager.GetString("DeviceLabelLabel", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Device model label.</summary>
        internal static string DeviceModelLabel {
            get { return ResourceManager.GetString("DeviceModelLabel", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Disabled.</summary>
        internal static string Disabled {
            get { return ResourceManager.GetString("Disabled", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Disabled features.</summary>
        internal static string DisabledFeatures {
            get { return ResourceManager.GetString("DisabledFeatures", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Do nothing.</summary>
        internal static string DoNothing {
            get { return ResourceManager.GetString("DoNothing", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Enabled.</summary>
        internal static string Enabled {
            get { return ResourceManager.GetString("Enabled", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Fcc unknown test id.</summary>
        internal static string FccUnknownTestId {
            get { return ResourceManager.GetString("FccUnknownTestId", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Field task level.</summary>
        internal static string FieldTaskLevel {
            get { return ResourceManager.GetString("FieldTaskLevel", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Hours.</summary>
        internal static string Hours {
            get { return ResourceManager.GetString("Hours", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Hrs.</summary>
        internal static string Hrs {
            get { return ResourceManager.GetString("Hrs", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Infinite.</summary>
        internal static string Infinite {
            get { return ResourceManager.GetString("Infinite", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Keep last defined dim level.</summary>
        internal static string KeepLastDefinedDimLevel {
            get { return ResourceManager.GetString("KeepLastDefinedDimLevel", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Kelvin.</summary>
        internal static string Kelvin {
            get { return ResourceManager.GetString("Kelvin", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Lcu2070AllGroups.</summary>
        internal static string Lcu2070AllGroups {
            get { return ResourceManager.GetString("Lcu2070AllGroups", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Lcu2070SpecificGroup.</summary>
        internal static string Lcu2070SpecificGroup {
            get { return ResourceManager.GetString("Lcu2070SpecificGroup", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Led bin code label.</summary>
        internal static string LedBinCodeLabel {
            get { return ResourceManager.GetString("LedBinCodeLabel", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Led color code label.</summary>
        internal static string LedColorCodeLabel {
            get { return ResourceManager.GetString("LedColorCodeLabel", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Led ref bin code label.</summary>
        internal static string LedRefBinCodeLabel {
            get { return ResourceManager.GetString("LedRefBinCodeLabel", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Luminaire label.</summary>
        internal static string LuminaireLabel {
            get { return ResourceManager.GetString("LuminaireLabel", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Milli ampere.</summary>
        internal static string MilliAmpere {
            get { return ResourceManager.GetString("MilliAmpere", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Minutes.</summary>
        internal static string Minutes {
            get { return ResourceManager.GetString("Minutes", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to No.</summary>
        internal static string No {
            get { return ResourceManager.GetString("No", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Occupancy daylight background light level label.</summary>
        internal static string OccupancyDaylightBackgroundLightLevelLabel {
            get { return ResourceManager.GetString("OccupancyDaylightBackgroundLightLevelLabel", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Occupancy daylight daylight based control label.</summary>
        internal static string OccupancyDaylightDaylightBasedControlLabel {
            get { return ResourceManager.GetString("OccupancyDaylightDaylightBasedControlLabel", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Occupancy daylight eco level label.</summary>
        internal static string OccupancyDaylightEcoLevelLabel {
            get { return ResourceManager.GetString("OccupancyDaylightEcoLevelLabel", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Occupancy daylight grace fading label.</summary>
        internal static string OccupancyDaylightGraceFadingLabel {
            get { return ResourceManager.GetString("OccupancyDaylightGraceFadingLabel", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Occupancy daylight hold time label.</summary>
        internal static string OccupancyDaylightHoldTimeLabel {
            get { return ResourceManager.GetString("OccupancyDaylightHoldTimeLabel", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Occupancy daylight ledindicator label.</summary>
        internal static string OccupancyDaylightLEDIndicatorLabel {
            get { return ResourceManager.GetString("OccupancyDaylightLEDIndicatorLabel", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Occupancy daylight occupancy label.</summary>
        internal static string OccupancyDaylightOccupancyLabel {
            get { return ResourceManager.GetString("OccupancyDaylightOccupancyLabel", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Occupancy daylight occupancy mode0.</summary>
        internal static string OccupancyDaylightOccupancyMode0 {
            get { return ResourceManager.GetString("OccupancyDaylightOccupancyMode0", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Occupancy daylight occupancy mode1.</summary>
        internal static string OccupancyDaylightOccupancyMode1 {
            get { return ResourceManager.GetString("OccupancyDaylightOccupancyMode1", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Occupancy daylight occupancy mode2.</summary>
        internal static string OccupancyDaylightOccupancyMode2 {
            get { return ResourceManager.GetString("OccupancyDaylightOccupancyMode2", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Occupancy daylight occupancy mode label.</summary>
        internal static string OccupancyDaylightOccupancyModeLabel {
            get { return ResourceManager.GetString("OccupancyDaylightOccupancyModeLabel", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Occupancy daylight prolong time label.</summary>
        internal static string OccupancyDaylightProlongTimeLabel {
            get { return ResourceManager.GetString("OccupancyDaylightProlongTimeLabel", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Oem traceability content format id.</summary>
        internal static string OemTraceabilityContentFormatID {
            get { return ResourceManager.GetString("OemTraceabilityContentFormatID", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Oem traceability dynamic date.</summary>
        internal static string OemTraceabilityDynamicDate {
            get { return ResourceManager.GetString("OemTraceabilityDynamicDate", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Oem traceability gtin ean13.</summary>
        internal static string OemTraceabilityGtinEan13 {
            get { return ResourceManager.GetString("OemTraceabilityGtinEan13", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Oem traceability identification number.</summary>
        internal static string OemTraceabilityIdentificationNumber {
            get { return ResourceManager.GetString("OemTraceabilityIdentificationNumber", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Oem traceability use device uid.</summary>
        internal static string OemTraceabilityUseDeviceUID {
            get { return ResourceManager.GetString("OemTraceabilityUseDeviceUID", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Ohm.</summary>
        internal static string Ohm {
            get { return ResourceManager.GetString("Ohm", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Order code label.</summary>
        internal static string OrderCodeLabel {
            get { return ResourceManager.GetString("OrderCodeLabel", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Percent.</summary>
        internal static string Percent {
            get { return ResourceManager.GetString("Percent", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Seconds.</summary>
        internal static string Seconds {
            get { return ResourceManager.GetString("Seconds", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Sr psu auto disable.</summary>
        internal static string SrPsuAutoDisable {
            get { return ResourceManager.GetString("SrPsuAutoDisable", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Sr psu current select.</summary>
        internal static string SrPsuCurrentSelect {
            get { return ResourceManager.GetString("SrPsuCurrentSelect", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Sr psu heartbeat.</summary>
        internal static string SrPsuHeartbeat {
            get { return ResourceManager.GetString("SrPsuHeartbeat", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Sr psu last gasp.</summary>
        internal static string SrPsuLastGasp {
            get { return ResourceManager.GetString("SrPsuLastGasp", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Step dimming bi level.</summary>
        internal static string StepDimmingBiLevel {
            get { return ResourceManager.GetString("StepDimmingBiLevel", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Step dimming tri level.</summary>
        internal static string StepDimmingTriLevel {
            get { return ResourceManager.GetString("StepDimmingTriLevel", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Steps.</summary>
        internal static string Steps {
            get { return ResourceManager.GetString("Steps", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Unknown.</summary>
        internal static string Unknown {
            get { return ResourceManager.GetString("Unknown", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Volt.</summary>
        internal static string Volt {
            get { return ResourceManager.GetString("Volt", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Watt.</summary>
        internal static string Watt {
            get { return ResourceManager.GetString("Watt", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Weeks.</summary>
        internal static string Weeks {
            get { return ResourceManager.GetString("Weeks", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Yes.</summary>
        internal static string Yes {
            get { return ResourceManager.GetString("Yes", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Zenmetix mode occupancy sensor.</summary>
        internal static string ZenmetixModeOccupancySensor {
            get { return ResourceManager.GetString("ZenmetixModeOccupancySensor", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Zenmetix mode photocell.</summary>
        internal static string ZenmetixModePhotocell {
            get { return ResourceManager.GetString("ZenmetixModePhotocell", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Zenmetix polarity active high.</summary>
        internal static string ZenmetixPolarityActiveHigh {
            get { return ResourceManager.GetString("ZenmetixPolarityActiveHigh", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Zenmetix polarity active low.</summary>
        internal static string ZenmetixPolarityActiveLow {
            get { return ResourceManager.GetString("ZenmetixPolarityActiveLow", resourceCulture); }
        }
    }
}
