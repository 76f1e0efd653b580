// Designer-style strings class the diagnostics texts read (DiagnosticsTextResource, Unit).
// Its values are the keys DiagnosticsUtility.LocalizeDiagnosticsValues looks up in Languages.Resources.MultiOneDiagnosticsStrings.
namespace FeatureDiagnostics {
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class DiagnosticsStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal DiagnosticsStrings() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("FeatureDiagnostics.DiagnosticsStrings", typeof(DiagnosticsStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_CONTROL_GEAR_EXTERNAL_SUPPLY_OVER_VOLTAGE.
        /// </summary>
        internal static string DISPLAY_CONTROL_GEAR_EXTERNAL_SUPPLY_OVER_VOLTAGE {
            get {
                return ResourceManager.GetString("DISPLAY_CONTROL_GEAR_EXTERNAL_SUPPLY_OVER_VOLTAGE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_CONTROL_GEAR_EXTERNAL_SUPPLY_OVER_VOLTAGE_COUNTER.
        /// </summary>
        internal static string DISPLAY_CONTROL_GEAR_EXTERNAL_SUPPLY_OVER_VOLTAGE_COUNTER {
            get {
                return ResourceManager.GetString("DISPLAY_CONTROL_GEAR_EXTERNAL_SUPPLY_OVER_VOLTAGE_COUNTER", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_CONTROL_GEAR_EXTERNAL_SUPPLY_UNDER_VOLTAGE.
        /// </summary>
        internal static string DISPLAY_CONTROL_GEAR_EXTERNAL_SUPPLY_UNDER_VOLTAGE {
            get {
                return ResourceManager.GetString("DISPLAY_CONTROL_GEAR_EXTERNAL_SUPPLY_UNDER_VOLTAGE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_CONTROL_GEAR_EXTERNAL_SUPPLY_UNDER_VOLTAGE_COUNTER.
        /// </summary>
        internal static string DISPLAY_CONTROL_GEAR_EXTERNAL_SUPPLY_UNDER_VOLTAGE_COUNTER {
            get {
                return ResourceManager.GetString("DISPLAY_CONTROL_GEAR_EXTERNAL_SUPPLY_UNDER_VOLTAGE_COUNTER", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_CONTROL_GEAR_EXTERNAL_SUPPLY_VOLTAGE.
        /// </summary>
        internal static string DISPLAY_CONTROL_GEAR_EXTERNAL_SUPPLY_VOLTAGE {
            get {
                return ResourceManager.GetString("DISPLAY_CONTROL_GEAR_EXTERNAL_SUPPLY_VOLTAGE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_CONTROL_GEAR_EXTERNAL_SUPPLY_VOLTAGE_FREQUENCY.
        /// </summary>
        internal static string DISPLAY_CONTROL_GEAR_EXTERNAL_SUPPLY_VOLTAGE_FREQUENCY {
            get {
                return ResourceManager.GetString("DISPLAY_CONTROL_GEAR_EXTERNAL_SUPPLY_VOLTAGE_FREQUENCY", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_CONTROL_GEAR_OPERATING_TIME.
        /// </summary>
        internal static string DISPLAY_CONTROL_GEAR_OPERATING_TIME {
            get {
                return ResourceManager.GetString("DISPLAY_CONTROL_GEAR_OPERATING_TIME", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_CONTROL_GEAR_OUTPUT_CURRENT_PERCENT.
        /// </summary>
        internal static string DISPLAY_CONTROL_GEAR_OUTPUT_CURRENT_PERCENT {
            get {
                return ResourceManager.GetString("DISPLAY_CONTROL_GEAR_OUTPUT_CURRENT_PERCENT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_CONTROL_GEAR_OUTPUT_POWER_LIMITATION.
        /// </summary>
        internal static string DISPLAY_CONTROL_GEAR_OUTPUT_POWER_LIMITATION {
            get {
                return ResourceManager.GetString("DISPLAY_CONTROL_GEAR_OUTPUT_POWER_LIMITATION", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_CONTROL_GEAR_OUTPUT_POWER_LIMITATION_COUNTER.
        /// </summary>
        internal static string DISPLAY_CONTROL_GEAR_OUTPUT_POWER_LIMITATION_COUNTER {
            get {
                return ResourceManager.GetString("DISPLAY_CONTROL_GEAR_OUTPUT_POWER_LIMITATION_COUNTER", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_CONTROL_GEAR_OVERALL_FAILURE_CONDITION.
        /// </summary>
        internal static string DISPLAY_CONTROL_GEAR_OVERALL_FAILURE_CONDITION {
            get {
                return ResourceManager.GetString("DISPLAY_CONTROL_GEAR_OVERALL_FAILURE_CONDITION", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_CONTROL_GEAR_OVERALL_FAILURE_CONDITION_COUNTER.
        /// </summary>
        internal static string DISPLAY_CONTROL_GEAR_OVERALL_FAILURE_CONDITION_COUNTER {
            get {
                return ResourceManager.GetString("DISPLAY_CONTROL_GEAR_OVERALL_FAILURE_CONDITION_COUNTER", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_CONTROL_GEAR_POWER_FACTOR.
        /// </summary>
        internal static string DISPLAY_CONTROL_GEAR_POWER_FACTOR {
            get {
                return ResourceManager.GetString("DISPLAY_CONTROL_GEAR_POWER_FACTOR", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_CONTROL_GEAR_START_COUNTER.
        /// </summary>
        internal static string DISPLAY_CONTROL_GEAR_START_COUNTER {
            get {
                return ResourceManager.GetString("DISPLAY_CONTROL_GEAR_START_COUNTER", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_CONTROL_GEAR_TEMPERATURE.
        /// </summary>
        internal static string DISPLAY_CONTROL_GEAR_TEMPERATURE {
            get {
                return ResourceManager.GetString("DISPLAY_CONTROL_GEAR_TEMPERATURE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_CONTROL_GEAR_THERMAL_DE_RATING.
        /// </summary>
        internal static string DISPLAY_CONTROL_GEAR_THERMAL_DE_RATING {
            get {
                return ResourceManager.GetString("DISPLAY_CONTROL_GEAR_THERMAL_DE_RATING", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_CONTROL_GEAR_THERMAL_DE_RATING_COUNTER.
        /// </summary>
        internal static string DISPLAY_CONTROL_GEAR_THERMAL_DE_RATING_COUNTER {
            get {
                return ResourceManager.GetString("DISPLAY_CONTROL_GEAR_THERMAL_DE_RATING_COUNTER", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_CONTROL_GEAR_THERMAL_SHUTDOWN.
        /// </summary>
        internal static string DISPLAY_CONTROL_GEAR_THERMAL_SHUTDOWN {
            get {
                return ResourceManager.GetString("DISPLAY_CONTROL_GEAR_THERMAL_SHUTDOWN", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_CONTROL_GEAR_THERMAL_SHUTDOWN_COUNTER.
        /// </summary>
        internal static string DISPLAY_CONTROL_GEAR_THERMAL_SHUTDOWN_COUNTER {
            get {
                return ResourceManager.GetString("DISPLAY_CONTROL_GEAR_THERMAL_SHUTDOWN_COUNTER", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_DRIVER_LIGHT_REDUCTION_ACTIVE.
        /// </summary>
        internal static string DISPLAY_DRIVER_LIGHT_REDUCTION_ACTIVE {
            get {
                return ResourceManager.GetString("DISPLAY_DRIVER_LIGHT_REDUCTION_ACTIVE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_DRIVER_TEMPERATURE.
        /// </summary>
        internal static string DISPLAY_DRIVER_TEMPERATURE {
            get {
                return ResourceManager.GetString("DISPLAY_DRIVER_TEMPERATURE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_HISTORY_FAULT_CODE.
        /// </summary>
        internal static string DISPLAY_HISTORY_FAULT_CODE {
            get {
                return ResourceManager.GetString("DISPLAY_HISTORY_FAULT_CODE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_LAMP_EMERGENCY_TIME.
        /// </summary>
        internal static string DISPLAY_LAMP_EMERGENCY_TIME {
            get {
                return ResourceManager.GetString("DISPLAY_LAMP_EMERGENCY_TIME", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_LAMP_ON_CYCLES_COUNT.
        /// </summary>
        internal static string DISPLAY_LAMP_ON_CYCLES_COUNT {
            get {
                return ResourceManager.GetString("DISPLAY_LAMP_ON_CYCLES_COUNT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_LAMP_ON_TIME.
        /// </summary>
        internal static string DISPLAY_LAMP_ON_TIME {
            get {
                return ResourceManager.GetString("DISPLAY_LAMP_ON_TIME", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_LAMP_TOTAL_OPERATION_TIME.
        /// </summary>
        internal static string DISPLAY_LAMP_TOTAL_OPERATION_TIME {
            get {
                return ResourceManager.GetString("DISPLAY_LAMP_TOTAL_OPERATION_TIME", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_LAMP_VOLTAGE_HISTOGRAM.
        /// </summary>
        internal static string DISPLAY_LAMP_VOLTAGE_HISTOGRAM {
            get {
                return ResourceManager.GetString("DISPLAY_LAMP_VOLTAGE_HISTOGRAM", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_LAST_DURATION_TEST_TIME.
        /// </summary>
        internal static string DISPLAY_LAST_DURATION_TEST_TIME {
            get {
                return ResourceManager.GetString("DISPLAY_LAST_DURATION_TEST_TIME", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_LED_MODULE_CURRENT.
        /// </summary>
        internal static string DISPLAY_LED_MODULE_CURRENT {
            get {
                return ResourceManager.GetString("DISPLAY_LED_MODULE_CURRENT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_LED_MODULE_CURRENT_HISTOGRAM.
        /// </summary>
        internal static string DISPLAY_LED_MODULE_CURRENT_HISTOGRAM {
            get {
                return ResourceManager.GetString("DISPLAY_LED_MODULE_CURRENT_HISTOGRAM", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_LED_MODULE_DIM_LEVEL.
        /// </summary>
        internal static string DISPLAY_LED_MODULE_DIM_LEVEL {
            get {
                return ResourceManager.GetString("DISPLAY_LED_MODULE_DIM_LEVEL", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_LED_MODULE_TEMPERATURE.
        /// </summary>
        internal static string DISPLAY_LED_MODULE_TEMPERATURE {
            get {
                return ResourceManager.GetString("DISPLAY_LED_MODULE_TEMPERATURE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_LED_MODULE_VOLTAGE.
        /// </summary>
        internal static string DISPLAY_LED_MODULE_VOLTAGE {
            get {
                return ResourceManager.GetString("DISPLAY_LED_MODULE_VOLTAGE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_LIGHT_SOURCE_CURRENT.
        /// </summary>
        internal static string DISPLAY_LIGHT_SOURCE_CURRENT {
            get {
                return ResourceManager.GetString("DISPLAY_LIGHT_SOURCE_CURRENT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_LIGHT_SOURCE_ON_TIME.
        /// </summary>
        internal static string DISPLAY_LIGHT_SOURCE_ON_TIME {
            get {
                return ResourceManager.GetString("DISPLAY_LIGHT_SOURCE_ON_TIME", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_LIGHT_SOURCE_ON_TIME_RESETTABLE.
        /// </summary>
        internal static string DISPLAY_LIGHT_SOURCE_ON_TIME_RESETTABLE {
            get {
                return ResourceManager.GetString("DISPLAY_LIGHT_SOURCE_ON_TIME_RESETTABLE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_LIGHT_SOURCE_OPEN_CIRCUIT.
        /// </summary>
        internal static string DISPLAY_LIGHT_SOURCE_OPEN_CIRCUIT {
            get {
                return ResourceManager.GetString("DISPLAY_LIGHT_SOURCE_OPEN_CIRCUIT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_LIGHT_SOURCE_OPEN_CIRCUIT_COUNTER.
        /// </summary>
        internal static string DISPLAY_LIGHT_SOURCE_OPEN_CIRCUIT_COUNTER {
            get {
                return ResourceManager.GetString("DISPLAY_LIGHT_SOURCE_OPEN_CIRCUIT_COUNTER", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_LIGHT_SOURCE_OVERALL_FAILURE_CONDITION.
        /// </summary>
        internal static string DISPLAY_LIGHT_SOURCE_OVERALL_FAILURE_CONDITION {
            get {
                return ResourceManager.GetString("DISPLAY_LIGHT_SOURCE_OVERALL_FAILURE_CONDITION", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_LIGHT_SOURCE_OVERALL_FAILURE_CONDITION_COUNTER.
        /// </summary>
        internal static string DISPLAY_LIGHT_SOURCE_OVERALL_FAILURE_CONDITION_COUNTER {
            get {
                return ResourceManager.GetString("DISPLAY_LIGHT_SOURCE_OVERALL_FAILURE_CONDITION_COUNTER", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_LIGHT_SOURCE_SHORT_CIRCUIT.
        /// </summary>
        internal static string DISPLAY_LIGHT_SOURCE_SHORT_CIRCUIT {
            get {
                return ResourceManager.GetString("DISPLAY_LIGHT_SOURCE_SHORT_CIRCUIT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_LIGHT_SOURCE_SHORT_CIRCUIT_COUNTER.
        /// </summary>
        internal static string DISPLAY_LIGHT_SOURCE_SHORT_CIRCUIT_COUNTER {
            get {
                return ResourceManager.GetString("DISPLAY_LIGHT_SOURCE_SHORT_CIRCUIT_COUNTER", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_LIGHT_SOURCE_START_COUNTER.
        /// </summary>
        internal static string DISPLAY_LIGHT_SOURCE_START_COUNTER {
            get {
                return ResourceManager.GetString("DISPLAY_LIGHT_SOURCE_START_COUNTER", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_LIGHT_SOURCE_START_COUNTER_RESETTABLE.
        /// </summary>
        internal static string DISPLAY_LIGHT_SOURCE_START_COUNTER_RESETTABLE {
            get {
                return ResourceManager.GetString("DISPLAY_LIGHT_SOURCE_START_COUNTER_RESETTABLE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_LIGHT_SOURCE_TEMPERATURE.
        /// </summary>
        internal static string DISPLAY_LIGHT_SOURCE_TEMPERATURE {
            get {
                return ResourceManager.GetString("DISPLAY_LIGHT_SOURCE_TEMPERATURE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_LIGHT_SOURCE_THERMAL_DE_RATING.
        /// </summary>
        internal static string DISPLAY_LIGHT_SOURCE_THERMAL_DE_RATING {
            get {
                return ResourceManager.GetString("DISPLAY_LIGHT_SOURCE_THERMAL_DE_RATING", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_LIGHT_SOURCE_THERMAL_DE_RATING_COUNTER.
        /// </summary>
        internal static string DISPLAY_LIGHT_SOURCE_THERMAL_DE_RATING_COUNTER {
            get {
                return ResourceManager.GetString("DISPLAY_LIGHT_SOURCE_THERMAL_DE_RATING_COUNTER", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_LIGHT_SOURCE_THERMAL_SHUTDOWN.
        /// </summary>
        internal static string DISPLAY_LIGHT_SOURCE_THERMAL_SHUTDOWN {
            get {
                return ResourceManager.GetString("DISPLAY_LIGHT_SOURCE_THERMAL_SHUTDOWN", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_LIGHT_SOURCE_THERMAL_SHUTDOWN_COUNTER.
        /// </summary>
        internal static string DISPLAY_LIGHT_SOURCE_THERMAL_SHUTDOWN_COUNTER {
            get {
                return ResourceManager.GetString("DISPLAY_LIGHT_SOURCE_THERMAL_SHUTDOWN_COUNTER", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_LIGHT_SOURCE_VOLTAGE.
        /// </summary>
        internal static string DISPLAY_LIGHT_SOURCE_VOLTAGE {
            get {
                return ResourceManager.GetString("DISPLAY_LIGHT_SOURCE_VOLTAGE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_MAINS_OVERVOLTAGE_COUNT.
        /// </summary>
        internal static string DISPLAY_MAINS_OVERVOLTAGE_COUNT {
            get {
                return ResourceManager.GetString("DISPLAY_MAINS_OVERVOLTAGE_COUNT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_MAINS_TOO_HIGH.
        /// </summary>
        internal static string DISPLAY_MAINS_TOO_HIGH {
            get {
                return ResourceManager.GetString("DISPLAY_MAINS_TOO_HIGH", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_MAINS_TOO_LOW.
        /// </summary>
        internal static string DISPLAY_MAINS_TOO_LOW {
            get {
                return ResourceManager.GetString("DISPLAY_MAINS_TOO_LOW", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_MAINS_VOLTAGE_HISTOGRAM.
        /// </summary>
        internal static string DISPLAY_MAINS_VOLTAGE_HISTOGRAM {
            get {
                return ResourceManager.GetString("DISPLAY_MAINS_VOLTAGE_HISTOGRAM", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_MAXIMUM_RECORDED_DRIVER_TEMPERATURE.
        /// </summary>
        internal static string DISPLAY_MAXIMUM_RECORDED_DRIVER_TEMPERATURE {
            get {
                return ResourceManager.GetString("DISPLAY_MAXIMUM_RECORDED_DRIVER_TEMPERATURE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_MAXIMUM_RECORDED_LED_MODULE_TEMPERATURE.
        /// </summary>
        internal static string DISPLAY_MAXIMUM_RECORDED_LED_MODULE_TEMPERATURE {
            get {
                return ResourceManager.GetString("DISPLAY_MAXIMUM_RECORDED_LED_MODULE_TEMPERATURE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_MINIMUM_RECORDED_DRIVER_TEMPERATURE.
        /// </summary>
        internal static string DISPLAY_MINIMUM_RECORDED_DRIVER_TEMPERATURE {
            get {
                return ResourceManager.GetString("DISPLAY_MINIMUM_RECORDED_DRIVER_TEMPERATURE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_MINIMUM_RECORDED_LED_MODULE_TEMPERATURE.
        /// </summary>
        internal static string DISPLAY_MINIMUM_RECORDED_LED_MODULE_TEMPERATURE {
            get {
                return ResourceManager.GetString("DISPLAY_MINIMUM_RECORDED_LED_MODULE_TEMPERATURE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_MODULE_LIGHT_REDUCTION_ACTIVE.
        /// </summary>
        internal static string DISPLAY_MODULE_LIGHT_REDUCTION_ACTIVE {
            get {
                return ResourceManager.GetString("DISPLAY_MODULE_LIGHT_REDUCTION_ACTIVE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_MODULE_NTC_MISSING.
        /// </summary>
        internal static string DISPLAY_MODULE_NTC_MISSING {
            get {
                return ResourceManager.GetString("DISPLAY_MODULE_NTC_MISSING", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_MODULE_ON_TIME.
        /// </summary>
        internal static string DISPLAY_MODULE_ON_TIME {
            get {
                return ResourceManager.GetString("DISPLAY_MODULE_ON_TIME", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_MODULE_TEMPERATURE_TOO_HIGH.
        /// </summary>
        internal static string DISPLAY_MODULE_TEMPERATURE_TOO_HIGH {
            get {
                return ResourceManager.GetString("DISPLAY_MODULE_TEMPERATURE_TOO_HIGH", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_OPEN_CIRCUIT.
        /// </summary>
        internal static string DISPLAY_OPEN_CIRCUIT {
            get {
                return ResourceManager.GetString("DISPLAY_OPEN_CIRCUIT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_PAN_MOTOR_MOVE_COUNT.
        /// </summary>
        internal static string DISPLAY_PAN_MOTOR_MOVE_COUNT {
            get {
                return ResourceManager.GetString("DISPLAY_PAN_MOTOR_MOVE_COUNT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_PAN_MOTOR_ON_TIME.
        /// </summary>
        internal static string DISPLAY_PAN_MOTOR_ON_TIME {
            get {
                return ResourceManager.GetString("DISPLAY_PAN_MOTOR_ON_TIME", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_SHORT_CIRCUIT.
        /// </summary>
        internal static string DISPLAY_SHORT_CIRCUIT {
            get {
                return ResourceManager.GetString("DISPLAY_SHORT_CIRCUIT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_STARTUP_DRIVER_TEMPERATURE_HISTOGRAM.
        /// </summary>
        internal static string DISPLAY_STARTUP_DRIVER_TEMPERATURE_HISTOGRAM {
            get {
                return ResourceManager.GetString("DISPLAY_STARTUP_DRIVER_TEMPERATURE_HISTOGRAM", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_START_FADE_UP_ACTIVE.
        /// </summary>
        internal static string DISPLAY_START_FADE_UP_ACTIVE {
            get {
                return ResourceManager.GetString("DISPLAY_START_FADE_UP_ACTIVE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_STEADY_STATE_DRIVER_TEMPERATURE_HISTOGRAM.
        /// </summary>
        internal static string DISPLAY_STEADY_STATE_DRIVER_TEMPERATURE_HISTOGRAM {
            get {
                return ResourceManager.GetString("DISPLAY_STEADY_STATE_DRIVER_TEMPERATURE_HISTOGRAM", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_STEADY_STATE_LED_MODULE_TEMPERATURE_HISTOGRAM.
        /// </summary>
        internal static string DISPLAY_STEADY_STATE_LED_MODULE_TEMPERATURE_HISTOGRAM {
            get {
                return ResourceManager.GetString("DISPLAY_STEADY_STATE_LED_MODULE_TEMPERATURE_HISTOGRAM", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_SYSTEM_ON_TIME.
        /// </summary>
        internal static string DISPLAY_SYSTEM_ON_TIME {
            get {
                return ResourceManager.GetString("DISPLAY_SYSTEM_ON_TIME", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_SYSTEM_STARTS.
        /// </summary>
        internal static string DISPLAY_SYSTEM_STARTS {
            get {
                return ResourceManager.GetString("DISPLAY_SYSTEM_STARTS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_TILT_MOTOR_MOVE_COUNT.
        /// </summary>
        internal static string DISPLAY_TILT_MOTOR_MOVE_COUNT {
            get {
                return ResourceManager.GetString("DISPLAY_TILT_MOTOR_MOVE_COUNT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_TILT_MOTOR_ON_TIME.
        /// </summary>
        internal static string DISPLAY_TILT_MOTOR_ON_TIME {
            get {
                return ResourceManager.GetString("DISPLAY_TILT_MOTOR_ON_TIME", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_TIME_SINCE_LAST_DURATION_TEST.
        /// </summary>
        internal static string DISPLAY_TIME_SINCE_LAST_DURATION_TEST {
            get {
                return ResourceManager.GetString("DISPLAY_TIME_SINCE_LAST_DURATION_TEST", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_TOTAL_NUMBER_OF_DISCHARGE_CYCLES.
        /// </summary>
        internal static string DISPLAY_TOTAL_NUMBER_OF_DISCHARGE_CYCLES {
            get {
                return ResourceManager.GetString("DISPLAY_TOTAL_NUMBER_OF_DISCHARGE_CYCLES", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_ZOOM_MOTOR_MOVE_COUNT.
        /// </summary>
        internal static string DISPLAY_ZOOM_MOTOR_MOVE_COUNT {
            get {
                return ResourceManager.GetString("DISPLAY_ZOOM_MOTOR_MOVE_COUNT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DISPLAY_ZOOM_MOTOR_ON_TIME.
        /// </summary>
        internal static string DISPLAY_ZOOM_MOTOR_ON_TIME {
            get {
                return ResourceManager.GetString("DISPLAY_ZOOM_MOTOR_ON_TIME", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to UNIT_AMPERES.
        /// </summary>
        internal static string UNIT_AMPERES {
            get {
                return ResourceManager.GetString("UNIT_AMPERES", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to UNIT_DAYS.
        /// </summary>
        internal static string UNIT_DAYS {
            get {
                return ResourceManager.GetString("UNIT_DAYS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to UNIT_DEGREES_CELSIUS.
        /// </summary>
        internal static string UNIT_DEGREES_CELSIUS {
            get {
                return ResourceManager.GetString("UNIT_DEGREES_CELSIUS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to UNIT_HERTZ.
        /// </summary>
        internal static string UNIT_HERTZ {
            get {
                return ResourceManager.GetString("UNIT_HERTZ", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to UNIT_HOURS.
        /// </summary>
        internal static string UNIT_HOURS {
            get {
                return ResourceManager.GetString("UNIT_HOURS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to UNIT_MILLIAMPS.
        /// </summary>
        internal static string UNIT_MILLIAMPS {
            get {
                return ResourceManager.GetString("UNIT_MILLIAMPS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to UNIT_MINUTES.
        /// </summary>
        internal static string UNIT_MINUTES {
            get {
                return ResourceManager.GetString("UNIT_MINUTES", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to UNIT_OHM.
        /// </summary>
        internal static string UNIT_OHM {
            get {
                return ResourceManager.GetString("UNIT_OHM", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to UNIT_PERCENT.
        /// </summary>
        internal static string UNIT_PERCENT {
            get {
                return ResourceManager.GetString("UNIT_PERCENT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to UNIT_SECONDS.
        /// </summary>
        internal static string UNIT_SECONDS {
            get {
                return ResourceManager.GetString("UNIT_SECONDS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to UNIT_TIME.
        /// </summary>
        internal static string UNIT_TIME {
            get {
                return ResourceManager.GetString("UNIT_TIME", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to UNIT_VOLTS.
        /// </summary>
        internal static string UNIT_VOLTS {
            get {
                return ResourceManager.GetString("UNIT_VOLTS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to UNIT_VOLTS_RMS.
        /// </summary>
        internal static string UNIT_VOLTS_RMS {
            get {
                return ResourceManager.GetString("UNIT_VOLTS_RMS", resourceCulture);
            }
        }
    }
}
