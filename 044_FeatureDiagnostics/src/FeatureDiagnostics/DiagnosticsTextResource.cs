/*
 * Supplies the display labels and unit names for diagnostics values as read-only static
 * properties, each getter returning a member of DiagnosticsStrings. Two fixed integers give the
 * start and the step for positioning history fault code entries. The Unit property hands out a
 * fresh Unit instance whose getters supply the measurement unit names in the same way. Nothing is
 * cached or shared between calls.
 */
using System;

namespace FeatureDiagnostics
{
    /// <summary>   Collection of text resources, i.e. text messages to display in the PC Console. </summary>
    public static class
    DiagnosticsTextResource
    {
        #region Internal

        /// <summary>
        /// Builds a new Unit on each access; since Unit has no fields, every instance yields the
        /// same unit strings, so nothing is lost by reading members straight off
        /// DiagnosticsTextResource.Unit.
        /// </summary>
        public static Unit Unit { get { return new Unit(); }}

        // History fault codes: one byte per entry, numbered from 1.
        public static int DisplayFirstHistoryFaultCodeToRead { get { return 1; } }
        /// <summary>
        /// Step between consecutive history fault code entries; combined with the first index of 1,
        /// the third entry sits at 1 + (3 − 1) × 1 = 3.
        /// </summary>
        public static int HistoryFaultCodeMemoryJump { get { return 1; } }

        // Diagnostics

        public static string SystemStarts { get { return DiagnosticsStrings.DISPLAY_SYSTEM_STARTS; } }
        /// <summary>
        /// Labels for the original diagnostics set: every getter returns its DiagnosticsStrings
        /// member at each access with no caching, so any change in what DiagnosticsStrings supplies
        /// shows up on the next read.
        /// </summary>
        public static string SystemOnTime { get { return DiagnosticsStrings.DISPLAY_SYSTEM_ON_TIME; } }
        public static string ModuleOnTime { get { return DiagnosticsStrings.DISPLAY_MODULE_ON_TIME; } }
        /// <summary>
        /// Recorded extremes come in maximum and minimum pairs, one pair for the driver and one for
        /// the LED module.
        /// </summary>
        public static string MaximumRecordedDriverTemperature { get { return DiagnosticsStrings.DISPLAY_MAXIMUM_RECORDED_DRIVER_TEMPERATURE; } }
        public static string MinimumRecordedDriverTemperature { get { return DiagnosticsStrings.DISPLAY_MINIMUM_RECORDED_DRIVER_TEMPERATURE; } }
        public static string MaximumRecordedLedModuleTemperature { get { return DiagnosticsStrings.DISPLAY_MAXIMUM_RECORDED_LED_MODULE_TEMPERATURE; } }
        public static string MinimumRecordedLedModuleTemperature { get { return DiagnosticsStrings.DISPLAY_MINIMUM_RECORDED_LED_MODULE_TEMPERATURE; } }
        public static string MainsOvervoltageCount { get { return DiagnosticsStrings.DISPLAY_MAINS_OVERVOLTAGE_COUNT; } }
        public static string LedModuleVoltage { get { return DiagnosticsStrings.DISPLAY_LED_MODULE_VOLTAGE; } }
        public static string LedModuleCurrent { get { return DiagnosticsStrings.DISPLAY_LED_MODULE_CURRENT; } }
        public static string DriverTemperature { get { return DiagnosticsStrings.DISPLAY_DRIVER_TEMPERATURE; } }
        public static string LedModuleTemperature { get { return DiagnosticsStrings.DISPLAY_LED_MODULE_TEMPERATURE; } }
        public static string LedModuleDimLevel { get { return DiagnosticsStrings.DISPLAY_LED_MODULE_DIM_LEVEL; } }
        public static string HistoryFaultCode { get { return DiagnosticsStrings.DISPLAY_HISTORY_FAULT_CODE; } }
        public static string LampOnCyclesCount { get { return DiagnosticsStrings.DISPLAY_LAMP_ON_CYCLES_COUNT; } }
        /// <summary>
        /// Status conditions, from ShortCircuit through DriverLightReductionActive, get one label
        /// each with no companion counter label, unlike the version 2.0 groups below.
        /// </summary>
        public static string ShortCircuit { get { return DiagnosticsStrings.DISPLAY_SHORT_CIRCUIT; } }
        public static string OpenCircuit { get { return DiagnosticsStrings.DISPLAY_OPEN_CIRCUIT; } }
        public static string ModuleNtcMissing { get { return DiagnosticsStrings.DISPLAY_MODULE_NTC_MISSING; } }
        public static string ModuleLightReductionActive { get { return DiagnosticsStrings.DISPLAY_MODULE_LIGHT_REDUCTION_ACTIVE; } }
        public static string ModuleTemperatureTooHigh { get { return DiagnosticsStrings.DISPLAY_MODULE_TEMPERATURE_TOO_HIGH; } }
        public static string MainsTooHigh { get { return DiagnosticsStrings.DISPLAY_MAINS_TOO_HIGH; } }
        public static string MainsTooLow { get { return DiagnosticsStrings.DISPLAY_MAINS_TOO_LOW; } }
        public static string StartFadeUpActive { get { return DiagnosticsStrings.DISPLAY_START_FADE_UP_ACTIVE; } }
        public static string DriverLightReductionActive { get { return DiagnosticsStrings.DISPLAY_DRIVER_LIGHT_REDUCTION_ACTIVE; } }
        /// <summary>
        /// Six histogram titles follow, covering start-up and steady-state temperatures, LED module
        /// current, lamp voltage and mains voltage.
        /// </summary>
        public static string StartupDriverTemperatureHistogram { get { return DiagnosticsStrings.DISPLAY_STARTUP_DRIVER_TEMPERATURE_HISTOGRAM; } }
        public static string SteadyStateLedModuleTemperatureHistogram { get { return DiagnosticsStrings.DISPLAY_STEADY_STATE_LED_MODULE_TEMPERATURE_HISTOGRAM; } }
        public static string SteadyStateDriverTemperatureHistogram { get { return DiagnosticsStrings.DISPLAY_STEADY_STATE_DRIVER_TEMPERATURE_HISTOGRAM; } }
        public static string LedModuleCurrentHistogram { get { return DiagnosticsStrings.DISPLAY_LED_MODULE_CURRENT_HISTOGRAM; } }
        public static string LampVoltageHistogram { get { return DiagnosticsStrings.DISPLAY_LAMP_VOLTAGE_HISTOGRAM; } }
        public static string MainsVoltageHistogram { get { return DiagnosticsStrings.DISPLAY_MAINS_VOLTAGE_HISTOGRAM; } }
        public static string LampOnTime { get { return DiagnosticsStrings.DISPLAY_LAMP_ON_TIME; } }
        /// <summary>
        /// Motor labels pair a move count with an on-time for each of the tilt, pan and zoom
        /// motors.
        /// </summary>
        public static string TiltMotorMoveCount { get { return DiagnosticsStrings.DISPLAY_TILT_MOTOR_MOVE_COUNT; } }
        public static string TiltMotorOnTime { get { return DiagnosticsStrings.DISPLAY_TILT_MOTOR_ON_TIME; } }
        public static string PanMotorMoveCount { get { return DiagnosticsStrings.DISPLAY_PAN_MOTOR_MOVE_COUNT; } }
        public static string PanMotorOnTime { get { return DiagnosticsStrings.DISPLAY_PAN_MOTOR_ON_TIME; } }
        public static string ZoomMotorMoveCount { get { return DiagnosticsStrings.DISPLAY_ZOOM_MOTOR_MOVE_COUNT; } }
        public static string ZoomMotorOnTime { get { return DiagnosticsStrings.DISPLAY_ZOOM_MOTOR_ON_TIME; } }
        /// <summary>
        /// Labels for emergency time, duration tests and discharge cycles close the original set.
        /// </summary>
        public static string LampEmergencyTime { get { return DiagnosticsStrings.DISPLAY_LAMP_EMERGENCY_TIME; } }
        public static string LampTotalOperationTime { get { return DiagnosticsStrings.DISPLAY_LAMP_TOTAL_OPERATION_TIME; } }
        public static string LastDurationTestTime { get { return DiagnosticsStrings.DISPLAY_LAST_DURATION_TEST_TIME; } }
        public static string TimeSinceLastDurationTest { get { return DiagnosticsStrings.DISPLAY_TIME_SINCE_LAST_DURATION_TEST; } }
        public static string TotalNumberOfDischargeCycles { get { return DiagnosticsStrings.DISPLAY_TOTAL_NUMBER_OF_DISCHARGE_CYCLES; } }

        // Diagnostics v2.0. Control Gear Information
        public static string ControlGearOperatingTime { get { return DiagnosticsStrings.DISPLAY_CONTROL_GEAR_OPERATING_TIME; } }
        /// <summary>
        /// From here, the start counter and three electrical readings come first. Next are six
        /// failure conditions, each directly followed by its own Counter label. Temperature and
        /// output current percent close the control gear group.
        /// </summary>
        public static string ControlGearStartCounter { get { return DiagnosticsStrings.DISPLAY_CONTROL_GEAR_START_COUNTER; } }
        public static string ControlGearExternalSupplyVoltage { get { return DiagnosticsStrings.DISPLAY_CONTROL_GEAR_EXTERNAL_SUPPLY_VOLTAGE; } }
        public static string ControlGearExternalSupplyVoltageFrequency { get { return DiagnosticsStrings.DISPLAY_CONTROL_GEAR_EXTERNAL_SUPPLY_VOLTAGE_FREQUENCY; } }
        public static string ControlGearPowerFactor { get { return DiagnosticsStrings.DISPLAY_CONTROL_GEAR_POWER_FACTOR; } }
        public static string ControlGearOverallFailureCondition { get { return DiagnosticsStrings.DISPLAY_CONTROL_GEAR_OVERALL_FAILURE_CONDITION; } }
        public static string ControlGearOverallFailureConditionCounter { get { return DiagnosticsStrings.DISPLAY_CONTROL_GEAR_OVERALL_FAILURE_CONDITION_COUNTER; } }
        public static string ControlGearExternalSupplyUnderVoltage { get { return DiagnosticsStrings.DISPLAY_CONTROL_GEAR_EXTERNAL_SUPPLY_UNDER_VOLTAGE; } }
        public static string ControlGearExternalSupplyUnderVoltageCounter { get { return DiagnosticsStrings.DISPLAY_CONTROL_GEAR_EXTERNAL_SUPPLY_UNDER_VOLTAGE_COUNTER; } }
        public static string ControlGearExternalSupplyOverVoltage { get { return DiagnosticsStrings.DISPLAY_CONTROL_GEAR_EXTERNAL_SUPPLY_OVER_VOLTAGE; } }
        public static string ControlGearExternalSupplyOverVoltageCounter { get { return DiagnosticsStrings.DISPLAY_CONTROL_GEAR_EXTERNAL_SUPPLY_OVER_VOLTAGE_COUNTER; } }
        public static string ControlGearOutputPowerLimitation { get { return DiagnosticsStrings.DISPLAY_CONTROL_GEAR_OUTPUT_POWER_LIMITATION; } }
        public static string ControlGearOutputPowerLimitationCounter { get { return DiagnosticsStrings.DISPLAY_CONTROL_GEAR_OUTPUT_POWER_LIMITATION_COUNTER; } }
        public static string ControlGearThermalDeRating { get { return DiagnosticsStrings.DISPLAY_CONTROL_GEAR_THERMAL_DE_RATING; } }
        public static string ControlGearThermalDeRatingCounter { get { return DiagnosticsStrings.DISPLAY_CONTROL_GEAR_THERMAL_DE_RATING_COUNTER; } }
        public static string ControlGearThermalShutdown { get { return DiagnosticsStrings.DISPLAY_CONTROL_GEAR_THERMAL_SHUTDOWN; } }
        public static string ControlGearThermalShutdownCounter { get { return DiagnosticsStrings.DISPLAY_CONTROL_GEAR_THERMAL_SHUTDOWN_COUNTER; } }
        public static string ControlGearTemperature { get { return DiagnosticsStrings.DISPLAY_CONTROL_GEAR_TEMPERATURE; } }
        public static string ControlGearOutputCurrentPercent { get { return DiagnosticsStrings.DISPLAY_CONTROL_GEAR_OUTPUT_CURRENT_PERCENT; } }

        // Diagnostics v2.0. Light Source Information
        public static string LightSourceStartCounterResettable { get { return DiagnosticsStrings.DISPLAY_LIGHT_SOURCE_START_COUNTER_RESETTABLE; } }
        /// <summary>
        /// Start counter and on-time each sit next to a resettable variant. Voltage and current
        /// follow, then five failure conditions, each directly followed by its Counter label.
        /// Temperature comes last.
        /// </summary>
        public static string LightSourceStartCounter { get { return DiagnosticsStrings.DISPLAY_LIGHT_SOURCE_START_COUNTER; } }
        public static string LightSourceOnTimeResettable { get { return DiagnosticsStrings.DISPLAY_LIGHT_SOURCE_ON_TIME_RESETTABLE; } }
        public static string LightSourceOnTime { get { return DiagnosticsStrings.DISPLAY_LIGHT_SOURCE_ON_TIME; } }
        public static string LightSourceVoltage { get { return DiagnosticsStrings.DISPLAY_LIGHT_SOURCE_VOLTAGE; } }
        public static string LightSourceCurrent { get { return DiagnosticsStrings.DISPLAY_LIGHT_SOURCE_CURRENT; } }
        public static string LightSourceOverallFailureCondition { get { return DiagnosticsStrings.DISPLAY_LIGHT_SOURCE_OVERALL_FAILURE_CONDITION; } }
        public static string LightSourceOverallFailureConditionCounter { get { return DiagnosticsStrings.DISPLAY_LIGHT_SOURCE_OVERALL_FAILURE_CONDITION_COUNTER; } }
        public static string LightSourceShortCircuit { get { return DiagnosticsStrings.DISPLAY_LIGHT_SOURCE_SHORT_CIRCUIT; } }
        public static string LightSourceShortCircuitCounter { get { return DiagnosticsStrings.DISPLAY_LIGHT_SOURCE_SHORT_CIRCUIT_COUNTER; } }
        public static string LightSourceOpenCircuit { get { return DiagnosticsStrings.DISPLAY_LIGHT_SOURCE_OPEN_CIRCUIT; } }
        public static string LightSourceOpenCircuitCounter { get { return DiagnosticsStrings.DISPLAY_LIGHT_SOURCE_OPEN_CIRCUIT_COUNTER; } }
        public static string LightSourceThermalDeRating { get { return DiagnosticsStrings.DISPLAY_LIGHT_SOURCE_THERMAL_DE_RATING; } }
        public static string LightSourceThermalDeRatingCounter { get { return DiagnosticsStrings.DISPLAY_LIGHT_SOURCE_THERMAL_DE_RATING_COUNTER; } }
        public static string LightSourceThermalShutdown { get { return DiagnosticsStrings.DISPLAY_LIGHT_SOURCE_THERMAL_SHUTDOWN; } }
        public static string LightSourceThermalShutdownCounter { get { return DiagnosticsStrings.DISPLAY_LIGHT_SOURCE_THERMAL_SHUTDOWN_COUNTER; } }
        public static string LightSourceTemperature { get { return DiagnosticsStrings.DISPLAY_LIGHT_SOURCE_TEMPERATURE; } }

        #endregion
    }

    /// <summary>
    /// Holds no state: like those of DiagnosticsTextResource, its getters read a DiagnosticsStrings
    /// member on each access.
    /// </summary>
    public class Unit
    {
        /// <summary>
        /// Time units span Hours here and Seconds, Minutes and Days below, alongside a separate
        /// generic Time entry.
        /// </summary>
        public string Hours { get { return DiagnosticsStrings.UNIT_HOURS; } }
        public string DegreesCelsius { get { return DiagnosticsStrings.UNIT_DEGREES_CELSIUS; } }
        public string Ohm { get { return DiagnosticsStrings.UNIT_OHM; } }
        /// <summary>
        /// Voltage has two unit strings, Volts and VoltsRms, and current has two, MilliAmps and
        /// Amperes.
        /// </summary>
        public string Volts { get { return DiagnosticsStrings.UNIT_VOLTS; } }
        public string MilliAmps { get { return DiagnosticsStrings.UNIT_MILLIAMPS; } }
        public string Percent { get { return DiagnosticsStrings.UNIT_PERCENT; } }
        public string Time { get { return DiagnosticsStrings.UNIT_TIME; } }
        public string Seconds { get { return DiagnosticsStrings.UNIT_SECONDS; } }
        public string Minutes { get { return DiagnosticsStrings.UNIT_MINUTES; } }
        public string Days { get { return DiagnosticsStrings.UNIT_DAYS; } }
        public string Hertz { get { return DiagnosticsStrings.UNIT_HERTZ; } }
        public string Amperes { get { return DiagnosticsStrings.UNIT_AMPERES; } }
        public string VoltsRms { get { return DiagnosticsStrings.UNIT_VOLTS_RMS; } }
    }
}
