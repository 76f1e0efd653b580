/*
 * Copies a device's capability description, held as text in string dictionaries, into the typed
 * setters of a DeviceProperties object. The overload that takes nested dictionaries looks up one
 * inner dictionary per FeatureSet feature id. It hands that dictionary to a private Set method,
 * which parses only the keys it knows and leaves every property whose key is absent untouched. The
 * flat overload does the same for a few device-wide keys. Several Set methods write the same
 * properties, so their fixed call order decides which feature's value survives. Parse errors
 * propagate to the caller, and whatever earlier setters already wrote stays in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DeviceLayerInterface;

using Utility;

// ReSharper disable once CheckNamespace
// ReSharper disable InconsistentNaming
internal static class DevicePropertyLoader
{
    /// <summary>
    /// Parameter key names, matched exactly against the keys of a feature's inner dictionary.
    /// Several constants carry the same text, such as "Min" for ALO, AOC, AST, emergency and the
    /// 1-10 V minimum dim level. They do not clash, because each one is only ever looked up in the
    /// inner dictionary of its own feature.
    /// </summary>
    private const string ALO_MIN = "Min";
    private const string ALO_MAX = "Max";
    private const string AOC_MIN = "Min";
    private const string AOC_MAX = "Max";
    private const string AOC_DEFAULT_VALUE = "DefaultValue";
    private const string AOC_ENABLING_MODE = "EnablingMode";
    private const string AOC_DEFAULT_MODE = "DefaultMode";
    /// <summary>
    /// Read by SetClo, SetCloMultiChannel and SetCloDualChannel alike. A value that parses to 0
    /// under this key makes whichever of them reads it throw. An absent key is simply skipped.
    /// </summary>
    private const string CLO_CLIP_INTERVAL = "BurningHoursClipInterval";
    private const string CLO_MAX_POWER_LEVEL = "MaxPowerLevel";
    /// <summary>
    /// Same texts as the AOCMC_ and AOCDC_ channel-count keys. Whichever of the three multi-channel
    /// setters runs last therefore decides MultiChannelMaxNumberOfChannels and
    /// MultiChannelMinNumberOfChannels.
    /// </summary>
    private const string CLOMC_MAX_NUMBER_OF_CHANNELS = "MultiChannelMaxNumberOfChannels";
    private const string CLOMC_MIN_NUMBER_OF_CHANNELS = "MultiChannelMinNumberOfChannels";
    /// <summary>
    /// Used only by SetDynadim. SetDynadimLed and SetDynadimMultiChannel read the same kinds of
    /// options under keys from Constants, and all three write into the same ShowTimeBased,
    /// ShowOverride, ShowFadeTime and ShowExtendedFadetime properties.
    /// </summary>
    private const string DYNADIMMER_CLIP_TO_MIN_DIM_LEVEL = "ClipToMinDimLevel";
    private const string DYNADIMMER_SHOW_TIME_BASED = "ShowTimeBased";
    private const string DYNADIMMER_SHOW_TW = "ShowTwBased";
    private const string DYNADIMMER_SHOW_OVERRIDE = "ShowOverride";
    private const string DYNADIMMER_SHOW_FADETIME = "ShowFadeTime";
    private const string DYNADIMMER_EXTENDED_FADETIME = "ShowExtendedFadeTime";
    private const string DYNADIMMER_MAX_NUMBER_OF_SCENES = "MaxNumberOfScenes";
    private const string MIN_DIM_LEVEL_1_TO_10_V_MIN = "Min";
    private const string MIN_DIM_LEVEL_1_TO_10_V_MAX = "Max";
    private const string MIN_DIM_LEVEL_1_TO_10_V_HAS_ENABLED = "HasEnabled";
    private const string MIN_DIM_LEVEL_1_TO_10_V_CURVE_SELECTION = "HasCurveSelection";
    private const string MIN_DIM_LEVEL_1_TO_10_V_CURVED_SELECTABLE = "OneToTenVoltCurvedSelectable";
    private const string MIN_DIM_LEVEL_1_TO_8_V_LINEAR_SELECTABLE = "OneToEightVoltLinearSelectable";
    private const string MIN_DIM_LEVEL_1_TO_8_V_LOG_SELECTABLE = "OneToEightVoltLogSelectable";
    private const string MIN_DIM_LEVEL_1_TO_9_V_LINEAR_SELECTABLE = "OneToNineVoltLinearSelectable";
    private const string MIN_DIM_LEVEL_1_TO_9_V_REVERSED_LINEAR_SELECTABLE = "OneToNineVoltReversedLinearSelectable";
    private const string MIN_DIM_LEVEL_0_TO_5_V_REVERSED_LINEAR_SELECTABLE = "ZeroToFiveVoltReversedLinearSelectable";
    private const string MIN_DIM_LEVEL_1_TO_10_V_HAS_DIM_TO_OFF = "HasDimToOff";
    /// <summary>
    /// Unlike its neighbours, the value under this key is read as an integer first and only then
    /// turned into a bool. So "0" gives false and any other whole number gives true, while text
    /// such as "true" fails to parse.
    /// </summary>
    private const string MIN_DIM_LEVEL_1_TO_10_V_Has_DIMOFFENABLED = "HasDimOffEnabled";
    private const string MIN_DIM_LEVEL_1_TO_10_V_Has_DIMOFFTHRESHOLD = "HasDimOffThreshold";
    private const string MIN_DIM_LEVEL_1_TO_10_V_HAS_FASTFADE = "HasFastFade";
    private const string MIN_DIM_LEVEL_1_TO_10_V_HAS_FADEONFADEOFF = "HasFadeOnFadeOff";
    /// <summary>
    /// Read by both SetMtpIndoor and SetMtpOutdoor, as is MTP_ENABLED. All other MTP keys are read
    /// only by SetMtpIndoor.
    /// </summary>
    private const string MTP_HAS_LED_LIGHT_ENGINES = "HasLedLightEngines";
    private const string MTP_INDOOR_SHUTDOWN_CONFIGURABLE = "ShutdownTemperatureMtpConfigurable";
    private const string MTP_INDOOR_DIM_START_STOP_DELTA = "DimStartStopDelta";
    /// <summary>
    /// Holds a comma-separated list of NTC numbers. SetMtpIndoor matches each list item exactly
    /// against "1" to "5", so items must not carry spaces.
    /// </summary>
    private const string MTP_AVAILABLE_NTCS = "AvailableNtcs";
    private const string MTP_ENABLED = "MtpEnabled";
    private const string MTP_LIGHTENGINE_ENABLED = "LightEnginesEnabled";
    private const string MTP_NTCSELECTEDINDEX = "NtcSelectedIndex";
    private const string MTP_BETA = "Beta";
    private const string MTP_RESISTANCE = "Resistance";
    private const string MTP_STARTDIM = "Startdim";
    private const string MTP_STOPDIM = "Stopdim";
    private const string MTP_SHUTDOWN = "Shutdowm";
    private const string MTP_DIMLEVEL = "Dimlevel";
    private const string AST_MIN = "Min";
    private const string AST_MAX = "Max";
    private const string AST_UNIT = "AstUnit";
    private const string LINESWITCH_HAS_ENABLED = "HasEnabled";
    private const string LINESWITCH_SHOW_NOTE_2 = "ShowNote2";
    private const string LINESWITCH_NOTE_1_HIGH_VOLTAGE_MAX_VALUE = "Note1HighVoltageMaxValue";
    private const string LINESWITCH_SHOW_FADE_OPTIONS = "ShowFadeOptions";
    private const string LINESWITCH_HAS_LEVEL_TWO = "HasLevelTwo";
    private const string EMERGENCY_ALLOW_DIMMING_AVAILABLE = "AllowDimmingAvailable";
    private const string EMERGENCY_MIN = "Min";
    private const string EMERGENCY_MAX = "Max";
    private const string EMERGENCY_LEVEL_UNIT = "LevelUnit";
    /// <summary>
    /// These four keys belong to no feature and are read by the flat-dictionary
    /// LoadDeviceParameters. MinDimLevel feeds the same MinimumDimLevel property that SetDali102
    /// fills from the Dali102 feature.
    /// </summary>
    private const string STORE_SUBMB_TO_NVRAM = "StoreSubmbToNvram";
    private const string MIN_DIM_LEVEL = "MinDimLevel";
    private const string DALI_MAJOR_VERSION = "DaliMajorVersion";
    private const string DALI_MINOR_VERSION = "DaliMinorVersion";
    private const string DIAGNOSTICSLED_NTCR = "NtcR";
    private const string DIAGNOSTICSLED_BETA = "NtcBeta";
    private const string DIAGNOSTICSLED_BINSET = "DiagnosticsBinSetNumber";
    private const string DIAGNOSTICSLED_MAXIMUM_NOMINAL_CURRENT = "MaximumNominalCurrent";
    private const string DIAGNOSTICSLED_MAXIMUM_LED_VOLTAGE = "MaximumLedVoltage";
    private const string DIAGNOSTICSLED_MAINS_STARTING_VOLTAGE = "MainsStartingVoltage";
    private const string DIAGNOSTICSLED_MAINS_NOMINAL_LOW_VOLTAGE = "MainsNominalLowVoltage";
    private const string DIAGNOSTICSLED_MAINS_NOMINAL_HIGH_VOLTAGE = "MainsNominalHighVoltage";
    private const string DIAGNOSTICSLED_MAINS_PERFORMANCE_LOW_VOLTAGE = "MainsPerformanceLowVoltage";
    private const string DIAGNOSTICSLED_MAINS_PERFORMANCE_HIGH_VOLTAGE = "MainsPerformanceHighVoltage";
    /// <summary>
    /// Comma-separated list. SetControlsInterfaceSelection splits it, trims each part and stores
    /// the parts in AvailableInterfaces.
    /// </summary>
    private const string AVAILABLE_INTERFACES = "AvailableInterfaces";
    private const string ENERGY_METER_AUTO_RESET_ENERGY_CONSUMED_ENABLED = "AutoResetEnergyConsumedEnabled";
    private const string STEPDIMMING_BI_DIM_LEVEL_MIN = "BiMin";
    private const string STEPDIMMING_BI_DIM_LEVEL_MAX = "BiMax";
    private const string STEPDIMMING_TRILINE1_DIM_LEVEL_MIN = "TriLine1Min";
    private const string STEPDIMMING_TRILINE1_DIM_LEVEL_MAX = "TriLine1Max";
    private const string STEPDIMMING_TRILINE2_DIM_LEVEL_MIN = "TriLine2Min";
    private const string STEPDIMMING_TRILINE2_DIM_LEVEL_MAX = "TriLine2Max";
    private const string STEPDIMMING_HAS_ENABLED = "HasEnabled";
    private const string NTC_ON_LED_SET_MIN_RESISTOR = "MinResistor";
    private const string NTC_ON_LED_SET_MAX_RESISTOR = "MaxResistor";
    private const string NTC_ON_LED_SET_SHOW_LEDSET_WARNING_ON_AOC_TAB = "ShowLedSetWarningOnAocTab";
    private const string NTC_ON_LED_SET_SHOW_AOC_WARNING_ON_LEDSET_TAB = "ShowAocWarningOnLedSetTab";
    /// <summary>
    /// Besides setting HideEnable, this key's value becomes the fallback for DtlEnable when
    /// DTLEnabled is missing; see SetDriverTemperatureProtection.
    /// </summary>
    private const string DTP_HIDE_ENABLED = "HideEnabled";
    private const string DTP_HIDE_SHUTDOWN = "HideShutdown";
    private const string DTP_HIDE_STOP_DIM = "HideStopDim";
    private const string DTP_MAX_START_DIM = "MaxStartDim";
    private const string DTP_MAX_STOP_DIM = "MaxStopDim";
    private const string DTP_MAX_SHUTDOWN = "MaxShutdown";
    private const string DTP_STARTDIM = "DTLStartdim";
    private const string DTP_STOPDIM = "DTLStopdim";
    private const string DTP_SHUTDOWN = "DTLShutdown";
    private const string DTP_DIMLEVEL = "DTLDimLevel";
    private const string DTP_ENABLED = "DTLEnabled";
    private const string SRB_MAX_POWER_LIMIT = "MaxPowerLimit";
    private const string SRB_ENABLED_FEATURES = "EnabledFeatures";
    private const string SRB_HAS_ENABLED = "Enabled";
    private const string MIN_LAMP_DETECTION_DIM_LEVEL_ENABLED = "MinimumLampDetectionDimLevelEnabled";
    /// <summary>
    /// The AOCMC_ and AOCDC_ keys have identical texts and write the same DeviceProperties members.
    /// Only the feature id they are looked up under tells the two sets apart.
    /// </summary>
    private const string AOCMC_MAX_NUMBER_OF_CHANNELS = "MultiChannelMaxNumberOfChannels";
    private const string AOCMC_MIN_NUMBER_OF_CHANNELS = "MultiChannelMinNumberOfChannels";
    private const string AOCMC_MIN_SUM_CHANNELS = "MultiChannelAocMinCurrentSum";
    private const string AOCMC_MAX_SUM_CHANNELS = "MultiChannelAocMaxCurrentSum";
    private const string AOCMC_MIN_CHANNEL1 = "MultiChannelAocMinCurrentChannel1";
    private const string AOCMC_MAX_CHANNEL1 = "MultiChannelAocMaxCurrentChannel1";
    private const string AOCMC_MIN_CHANNEL2 = "MultiChannelAocMinCurrentChannel2";
    private const string AOCMC_MAX_CHANNEL2 = "MultiChannelAocMaxCurrentChannel2";
    private const string AOCMC_MIN_CHANNEL3 = "MultiChannelAocMinCurrentChannel3";
    private const string AOCMC_MAX_CHANNEL3 = "MultiChannelAocMaxCurrentChannel3";
    private const string AOCMC_MIN_CHANNEL4 = "MultiChannelAocMinCurrentChannel4";
    private const string AOCMC_MAX_CHANNEL4 = "MultiChannelAocMaxCurrentChannel4";
    private const string AOCMC_MIN_CHANNEL5 = "MultiChannelAocMinCurrentChannel5";
    private const string AOCMC_MAX_CHANNEL5 = "MultiChannelAocMaxCurrentChannel5";
    private const string AOCMC_MIN_CHANNEL6 = "MultiChannelAocMinCurrentChannel6";
    private const string AOCMC_MAX_CHANNEL6 = "MultiChannelAocMaxCurrentChannel6";
    private const string AOCMC_ENABLE_HIDE = "MultiChannelAocEnableHide";
    private const string AOCMC_DEFAULT_CHANNEL1 = "MultiChannelAocDefaultCurrentChannel1";
    private const string AOCMC_DEFAULT_CHANNEL2 = "MultiChannelAocDefaultCurrentChannel2";
    private const string AOCDC_MAX_NUMBER_OF_CHANNELS = "MultiChannelMaxNumberOfChannels";
    private const string AOCDC_MIN_NUMBER_OF_CHANNELS = "MultiChannelMinNumberOfChannels";
    private const string AOCDC_MIN_SUM_CHANNELS = "MultiChannelAocMinCurrentSum";
    private const string AOCDC_MAX_SUM_CHANNELS = "MultiChannelAocMaxCurrentSum";
    private const string AOCDC_MIN_CHANNEL1 = "MultiChannelAocMinCurrentChannel1";
    private const string AOCDC_MAX_CHANNEL1 = "MultiChannelAocMaxCurrentChannel1";
    private const string AOCDC_MIN_CHANNEL2 = "MultiChannelAocMinCurrentChannel2";
    private const string AOCDC_MAX_CHANNEL2 = "MultiChannelAocMaxCurrentChannel2";
    private const string AOCDC_ENABLE_HIDE = "MultiChannelAocEnableHide";
    private const string AOCDC_DEFAULT_CHANNEL1 = "MultiChannelAocDefaultCurrentChannel1";
    private const string AOCDC_DEFAULT_CHANNEL2 = "MultiChannelAocDefaultCurrentChannel2";
    /// <summary>
    /// The PWM table keys are read from the AOC feature's own inner dictionary, through SetAocPwm,
    /// not from a separate feature.
    /// </summary>
    private const string AOCPWM_NUMBER_OF_POINTS = "AocPwmNumberOfPoints";
    private const string AOCPWM_CURRENT_POINT1 = "AocPwmCurrentPoint1";
    private const string AOCPWM_PULSE_WIDTH_POINT1 = "AocPwmPulseWidthPoint1";
    private const string AOCPWM_CURRENT_POINT2 = "AocPwmCurrentPoint2";
    private const string AOCPWM_PULSE_WIDTH_POINT2 = "AocPwmPulseWidthPoint2";
    private const string AOCPWM_CURRENT_POINT3 = "AocPwmCurrentPoint3";
    private const string AOCPWM_PULSE_WIDTH_POINT3 = "AocPwmPulseWidthPoint3";
    private const string AOCPWM_CURRENT_POINT4 = "AocPwmCurrentPoint4";
    private const string AOCPWM_PULSE_WIDTH_POINT4 = "AocPwmPulseWidthPoint4";
    /// <summary>
    /// The battery type value must equal one of the keys of _batteryTypes, or the lookup in
    /// SetSelfContainedEmergency throws.
    /// </summary>
    private const string TRUSTSIGHT_EMERGENCY_BATTERY_TYPE = "BatteryType";
    private const string TRUSTSIGHT_EMERGENCY_BATTERY_TYPE_CONFIGURABLE = "BatteryTypeConfigurable";
    /// <summary>
    /// The value is parsed as a 32-bit int and stored as its four bytes. FCC_RED_TEST_ID_MASK is
    /// handled the same way in SetFccRed.
    /// </summary>
    private const string LPT_TEST_ID_MASK = "LuminaireProductionTestTestIdMask";
    private const string NR_OF_DMX_PERSONALITIES = "NrOfDmxPersonalities";
    private const string HAS_SR_PSU_CURRENT_SELECT = "HasSrPsuCurrentSelect";
    private const string HAS_SR_PSU_AUTO_DISABLE = "HasSrPsuAutoDisable";
    private const string HAS_SR_PSU_HEART_BEAT = "HasSrPsuHeartBeat";
    private const string HAS_SR_PSU_LAST_GASP = "HasSrPsuLastGasp";
    private const string SR_PSU_ENABLED = "SrPsuEnabled";
    private const string SR_PSU_CURRENT_SELECT = "SrPsuCurrentSelect";
    private const string SR_PSU_AUTO_DISABLE = "SrPsuAutoDisable";
    private const string SR_PSU_HEARTBEAT_ENABLE = "SrPsuHBEnable";
    private const string SR_PSU_LAST_GASP_ENABLE = "SrPsuLastGaspEnable";
    private const string TW_CCT_MINIMUM_AOC = "CctMinimumAoc";
    private const string TW_CCT_MAXIMUM_AOC = "CctMaximumAoc";
    private const string TW_CCT_LIGHT_OUTPUT_CONTROL_OPTIONS = "CctLightOutputControlOptions";
    private const string TW_COOL_X = "CoolX";
    private const string TW_COOL_Y = "CoolY";
    private const string TW_TC_PHYSICAL_COOLEST = "TcPhysicalCoolest";
    private const string TW_COOL_RATED_LM = "CoolRatedLm";
    private const string TW_COOL_RATED_CURRENT = "CoolRatedCurrent";
    private const string TW_WARM_X = "WarmX";
    private const string TW_WARM_Y = "WarmY";
    private const string TW_TC_PHYSICAL_WARMEST = "TcPhysicalWarmest";
    private const string TW_WARM_RATED_LM = "WarmRatedLm";
    private const string TW_WARM_RATED_CURRENT = "WarmRatedCurrent";
    private const string TW_POWER_ON_TC = "PowerOnTc";
    private const string TW_COOL_AOC = "CoolAoc";
    private const string TW_WARM_AOC = "WarmAoc";
    private const string TW_SYSTEM_FAILURE_TC = "SystemFailureTc";
    private const string TW_LIGHT_OUTPUT_OVER_TC = "LightOutputOverTc";
    private const string TW_FLEXTUNE_PROPERTIES = "FlexTuneProperties";
    private const string TD_TOUCHDIM_ENABLED = "Enabled";
    private const string TD_TUNABLE_WHITE_ENABLED = "TWEnabled";
    private const string TD_POWER_ON_CCT = "PowerOnCCT";
    private const string FCC_RED_WIRELESS_INTERFACES = "FccRedWirelessInterfaces";
    private const string FCC_RED_TEST_ID_MASK = "FccRedTestIdMask";
    private const string TX_POWER_MINIMUM = "TxPowerMinimum";
    private const string TX_POWER_MAXIMUM = "TxPowerMaximum";
    private const string CORRIDOR_MODE_ENABLED = "Enabled";
    private const string CORRIDOR_FADE_TIME_DELAY = "FadeDelayTime";
    /// <summary>
    /// Keys of the MultiConfigMode feature. Each text, spaces and plus signs included, must match
    /// the inner dictionary key exactly, and each value is parsed as a byte, so it must lie between
    /// 0 and 255.
    /// </summary>
    private const string ONE_OF_207 = "1x207";
    private const string TWO_OF_207 = "2x207";
    private const string THREE_OF_207 = "3x207";
    private const string FOUR_OF_207 = "4x207";
    private const string ONE_OF_209_TC = "1x209Tc";
    private const string TWO_OF_209_TC = "2x209Tc";
    private const string ONE_OF_209_RGBWAF = "1x209RGBWAF";
    private const string ONE_OF_209_RGBWAFPLUSXY = "1x209Tc + RGBWAF + xy";
    private const string ONE_OF_207_PLUUS_ONE_OF_209_TC = "1x207 + 1x209Tc";
    /// <summary>
    /// Its value is stored as DefaultConfigurationMode. It is parsed as a byte on its own and not
    /// compared with the mode keys above.
    /// </summary>
    private const string DEFAULT_MULTICONFIGMODE = "DefaultMultiConfigMode";
    /// <summary>
    /// Dali209 keys. Their values go to Dali209TCPhysicalCoolest and Dali209TCPhysicalWarmest,
    /// which are separate from the TcPhysicalCoolest and TcPhysicalWarmest that SetTunableWhite
    /// fills.
    /// </summary>
    private const string DALI209_TC_PHYSICAL_COOLEST = "Dali209TCPhysicalCoolest";
    private const string DALI209_TC_PHYSICAL_WARMEST = "Dali209TCPhysicalWarmest";

    // ReSharper restore InconsistentNaming
    public static void LoadDeviceParameters(
        Dictionary<string, Dictionary<string, string>> features,
        DeviceProperties deviceProperties)
    {
        // The setters run in this fixed order, and a later one overwrites what an earlier one
        // wrote. AOC dual-channel values beat AOC multi-channel ones, and the CLO multi-channel
        // channel counts beat both. CLO dual-channel beats CLO multi-channel, which beats CLO.
        // SetDynadimMultiChannel beats SetDynadimLed, which beats SetDynadim. MTP outdoor beats
        // indoor, and touch-and-dim's PowerOnTc beats tunable white's. Reordering these calls
        // changes the result for any device that lists more than one of those features.
        SetAlo(features, deviceProperties);
        SetAoc(features, deviceProperties);
        // Called before SetAocDualChannel because both fill the same MultiChannelAoc members. When
        // a device has both features, the dual-channel value stays for each key the dual-channel
        // dictionary holds.
        SetAocMultiChannel(features, deviceProperties);
        SetAocDualChannel(features, deviceProperties);
        // The first of three writers of BurninHoursClipInterval and MaxPowerLevel. If it throws on
        // a zero clip interval, none of the setters after it in this list run.
        SetClo(features, deviceProperties);
        SetCloMultiChannel(features, deviceProperties);
        SetCloDualChannel(features, deviceProperties);
        SetControlsInterfaceSelection(features, deviceProperties);
        SetCorridorMode(features, deviceProperties);
        // MinimumDimLevel written here can overwrite, or be overwritten by, the MinDimLevel read
        // by the flat overload, depending on which overload the caller runs last.
        SetDali102(features, deviceProperties);
        SetDiagnosticsLed(features, deviceProperties);
        SetDriverAddressing(features, deviceProperties);
        SetDriverTemperatureProtection(features, deviceProperties);
        // The first of three dynadimmer setters sharing ShowTimeBased, ShowOverride, ShowFadeTime
        // and ShowExtendedFadetime. The next two calls can replace its values.
        SetDynadim(features, deviceProperties);
        SetDynadimLed(features, deviceProperties);
        SetDynadimMultiChannel(features, deviceProperties);
        SetEmergency(features, deviceProperties);
        SetEnergyMeter(features, deviceProperties);
        SetLineSwitch(features, deviceProperties);
        SetLpt(features, deviceProperties);
        SetMinDimLevelOneToTenVolt(features, deviceProperties);
        // Runs before SetMtpOutdoor, so for HasLedLightEngines and MtpEnabled the outdoor values
        // win when both MTP features are present.
        SetMtpIndoor(features, deviceProperties);
        SetMtpOutdoor(features, deviceProperties);
        SetNtcOnLedSet(features, deviceProperties);
        SetSelfContainedEmergency(features, deviceProperties);
        SetSrBridgeLoadSpecification(features, deviceProperties);
        SetSrPowerSupply(features, deviceProperties);
        SetStartUpFadeTime(features, deviceProperties);
        SetStepDimming(features, deviceProperties);
        // Sets PowerOnTc among others; SetTouchAndDim, called three lines later, overwrites it
        // when the touch-and-dim feature carries a power-on CCT.
        SetTunableWhite(features, deviceProperties);
        SetFccRed(features, deviceProperties);
        SetTxPower(features, deviceProperties);
        SetTouchAndDim(features, deviceProperties);
        SetMultiConfigMode(features, deviceProperties);
        SetDali209(features, deviceProperties);
    }

    /// <summary>
    /// Reads device-wide settings from a flat key/value dictionary instead of per-feature ones.
    /// Each key is optional and only keys that are present get parsed. Besides MinimumDimLevel,
    /// which SetDali102 also writes, it touches none of the feature properties.
    /// </summary>
    public static void LoadDeviceParameters(Dictionary<string, string> deviceParameters, DeviceProperties deviceProperties)
    {
        if (deviceParameters.ContainsKey(STORE_SUBMB_TO_NVRAM))
        {
            // Enum.Parse accepts a member name (case-sensitive) or a numeric string. A numeric
            // string that names no member still parses to that number, while unknown text throws
            // ArgumentException. The boxed result is then unboxed into the nullable property type.
            deviceProperties.StoreSubmbToNvram = (StoreSubmbToNvram?)Enum.Parse(
                           typeof(StoreSubmbToNvram),
                           deviceParameters[STORE_SUBMB_TO_NVRAM]);
        }

        if (deviceParameters.ContainsKey(MIN_DIM_LEVEL))
        {
            // int.Parse uses the current culture. It throws FormatException on text that is not a
            // number and OverflowException outside the int range.
            deviceProperties.MinimumDimLevel = int.Parse(deviceParameters[MIN_DIM_LEVEL]);
        }

        if (deviceParameters.ContainsKey(DALI_MAJOR_VERSION))
        {
            deviceProperties.DaliMajorVersion = int.Parse(deviceParameters[DALI_MAJOR_VERSION]);
        }

        if (deviceParameters.ContainsKey(DALI_MINOR_VERSION))
        {
            deviceProperties.DaliMinorVersion = int.Parse(deviceParameters[DALI_MINOR_VERSION]);
        }
    }

    #region featurespecific
    /// <summary>
    /// Every Set method below follows one pattern. It returns at once when its feature id is
    /// missing from the outer dictionary, then parses only those keys present in that feature's
    /// inner dictionary. Here "Min" and "Max" become the ALO value bounds, stored as given.
    /// </summary>
    private static void SetAlo(
       Dictionary<string, Dictionary<string, string>> features,
       DeviceProperties deviceProperties)
    {
        if (!features.ContainsKey(FeatureSet.Alo.FeatureId))
        {
            return;
        }

        var featureParameters = features[FeatureSet.Alo.FeatureId];

        if (featureParameters.ContainsKey(ALO_MIN))
        {
            deviceProperties.AloValueMin = int.Parse(featureParameters[ALO_MIN]);
        }

        if (featureParameters.ContainsKey(ALO_MAX))
        {
            deviceProperties.AloValueMax = int.Parse(featureParameters[ALO_MAX]);
        }
    }
    /// <summary>
    /// Reads the AOC current range, default value and two enum modes, then passes the same inner
    /// dictionary to SetAocPwm. PWM table keys therefore only take effect when the AOC feature
    /// itself is present. An unknown enum name throws ArgumentException before SetAocPwm runs.
    /// </summary>
    private static void SetAoc(
       Dictionary<string, Dictionary<string, string>> features,
       DeviceProperties deviceProperties)
    {
        if (!features.ContainsKey(FeatureSet.Aoc.FeatureId))
        {
            return;
        }

        var featureParameters = features[FeatureSet.Aoc.FeatureId];

        if (featureParameters.ContainsKey(AOC_MIN))
        {
            deviceProperties.AocMinCurrent = int.Parse(featureParameters[AOC_MIN]);
        }

        if (featureParameters.ContainsKey(AOC_MAX))
        {
            deviceProperties.AocMaxCurrent = int.Parse(featureParameters[AOC_MAX]);
        }

        if (featureParameters.ContainsKey(AOC_DEFAULT_VALUE))
        {
            deviceProperties.AocDefaultValue = int.Parse(featureParameters[AOC_DEFAULT_VALUE]);
        }

        if (featureParameters.ContainsKey(AOC_ENABLING_MODE))
        {
            // Same Enum.Parse rules as in the flat overload: member names are case-sensitive, and
            // a numeric string parses even if no member has that value.
            deviceProperties.AocEnablingMode = (AocEnablingMode?)Enum.Parse(
                typeof(AocEnablingMode),
                featureParameters[AOC_ENABLING_MODE]);
        }

        if (featureParameters.ContainsKey(AOC_DEFAULT_MODE))
        {
            deviceProperties.AocDefaultMode = (AocDefaultMode?)Enum.Parse(
                typeof(AocDefaultMode),
                featureParameters[AOC_DEFAULT_MODE]);
        }

        // Must stay after the feature-presence check above, since it does not look at the outer
        // dictionary itself.
        SetAocPwm(deviceProperties, featureParameters);
    }
    /// <summary>
    /// Copies a point count and up to four current/pulse-width pairs, each key read on its own. A
    /// point can therefore get a current without a pulse width, and AocPwmNumberOfPoints is stored
    /// regardless of how many pairs were actually found.
    /// </summary>
    private static void SetAocPwm(
        DeviceProperties deviceProperties,
        Dictionary<string, string> featureParameters)
    {
        if (featureParameters.ContainsKey(AOCPWM_NUMBER_OF_POINTS))
        {
            deviceProperties.AocPwmNumberOfPoints = int.Parse(featureParameters[AOCPWM_NUMBER_OF_POINTS]);
        }

        if (featureParameters.ContainsKey(AOCPWM_CURRENT_POINT1))
        {
            deviceProperties.AocPwmCurrentPoint1 = int.Parse(featureParameters[AOCPWM_CURRENT_POINT1]);
        }

        if (featureParameters.ContainsKey(AOCPWM_PULSE_WIDTH_POINT1))
        {
            deviceProperties.AocPwmPulseWidthPoint1 = int.Parse(featureParameters[AOCPWM_PULSE_WIDTH_POINT1]);
        }

        if (featureParameters.ContainsKey(AOCPWM_CURRENT_POINT2))
        {
            deviceProperties.AocPwmCurrentPoint2 = int.Parse(featureParameters[AOCPWM_CURRENT_POINT2]);
        }

        if (featureParameters.ContainsKey(AOCPWM_PULSE_WIDTH_POINT2))
        {
            deviceProperties.AocPwmPulseWidthPoint2 = int.Parse(featureParameters[AOCPWM_PULSE_WIDTH_POINT2]);
        }

        if (featureParameters.ContainsKey(AOCPWM_CURRENT_POINT3))
        {
            deviceProperties.AocPwmCurrentPoint3 = int.Parse(featureParameters[AOCPWM_CURRENT_POINT3]);
        }

        if (featureParameters.ContainsKey(AOCPWM_PULSE_WIDTH_POINT3))
        {
            deviceProperties.AocPwmPulseWidthPoint3 = int.Parse(featureParameters[AOCPWM_PULSE_WIDTH_POINT3]);
        }

        if (featureParameters.ContainsKey(AOCPWM_CURRENT_POINT4))
        {
            deviceProperties.AocPwmCurrentPoint4 = int.Parse(featureParameters[AOCPWM_CURRENT_POINT4]);
        }

        if (featureParameters.ContainsKey(AOCPWM_PULSE_WIDTH_POINT4))
        {
            deviceProperties.AocPwmPulseWidthPoint4 = int.Parse(featureParameters[AOCPWM_PULSE_WIDTH_POINT4]);
        }
    }
    /// <summary>
    /// Reads the channel-count limits, the summed current range, per-channel minimum and maximum
    /// for channels 1 to 6, the hide value and the default currents for channels 1 and 2.
    /// MultiChannelAocEnableHide is parsed as an int, not a bool. SetAocDualChannel runs right
    /// after this and writes the same members from its own feature.
    /// </summary>
    private static void SetAocMultiChannel(
        Dictionary<string, Dictionary<string, string>> features,
        DeviceProperties deviceProperties)
    {
        if (!features.ContainsKey(FeatureSet.AocMultiChannel.FeatureId))
        {
            return;
        }

        var featureParameters = features[FeatureSet.AocMultiChannel.FeatureId];

        if (featureParameters.ContainsKey(AOCMC_MAX_NUMBER_OF_CHANNELS))
        {
            deviceProperties.MultiChannelMaxNumberOfChannels =
                int.Parse(featureParameters[AOCMC_MAX_NUMBER_OF_CHANNELS]);
        }

        if (featureParameters.ContainsKey(AOCMC_MIN_NUMBER_OF_CHANNELS))
        {
            deviceProperties.MultiChannelMinNumberOfChannels =
                int.Parse(featureParameters[AOCMC_MIN_NUMBER_OF_CHANNELS]);
        }

        if (featureParameters.ContainsKey(AOCMC_MIN_SUM_CHANNELS))
        {
            deviceProperties.MultiChannelAocMinCurrentSum =
                int.Parse(featureParameters[AOCMC_MIN_SUM_CHANNELS]);
        }

        if (featureParameters.ContainsKey(AOCMC_MAX_SUM_CHANNELS))
        {
            deviceProperties.MultiChannelAocMaxCurrentSum =
                int.Parse(featureParameters[AOCMC_MAX_SUM_CHANNELS]);
        }

        if (featureParameters.ContainsKey(AOCMC_MIN_CHANNEL1))
        {
            deviceProperties.MultiChannelAocMinCurrentChannel1 =
                int.Parse(featureParameters[AOCMC_MIN_CHANNEL1]);
        }

        if (featureParameters.ContainsKey(AOCMC_MAX_CHANNEL1))
        {
            deviceProperties.MultiChannelAocMaxCurrentChannel1 =
                int.Parse(featureParameters[AOCMC_MAX_CHANNEL1]);
        }

        if (featureParameters.ContainsKey(AOCMC_MIN_CHANNEL2))
        {
            deviceProperties.MultiChannelAocMinCurrentChannel2 =
                int.Parse(featureParameters[AOCMC_MIN_CHANNEL2]);
        }

        if (featureParameters.ContainsKey(AOCMC_MAX_CHANNEL2))
        {
            deviceProperties.MultiChannelAocMaxCurrentChannel2 =
                int.Parse(featureParameters[AOCMC_MAX_CHANNEL2]);
        }

        if (featureParameters.ContainsKey(AOCMC_MIN_CHANNEL3))
        {
            deviceProperties.MultiChannelAocMinCurrentChannel3 =
                int.Parse(featureParameters[AOCMC_MIN_CHANNEL3]);
        }

        if (featureParameters.ContainsKey(AOCMC_MAX_CHANNEL3))
        {
            deviceProperties.MultiChannelAocMaxCurrentChannel3 =
                int.Parse(featureParameters[AOCMC_MAX_CHANNEL3]);
        }

        if (featureParameters.ContainsKey(AOCMC_MIN_CHANNEL4))
        {
            deviceProperties.MultiChannelAocMinCurrentChannel4 =
                int.Parse(featureParameters[AOCMC_MIN_CHANNEL4]);
        }

        if (featureParameters.ContainsKey(AOCMC_MAX_CHANNEL4))
        {
            deviceProperties.MultiChannelAocMaxCurrentChannel4 =
                int.Parse(featureParameters[AOCMC_MAX_CHANNEL4]);
        }

        if (featureParameters.ContainsKey(AOCMC_MIN_CHANNEL5))
        {
            deviceProperties.MultiChannelAocMinCurrentChannel5 =
                int.Parse(featureParameters[AOCMC_MIN_CHANNEL5]);
        }

        if (featureParameters.ContainsKey(AOCMC_MAX_CHANNEL5))
        {
            deviceProperties.MultiChannelAocMaxCurrentChannel5 =
                int.Parse(featureParameters[AOCMC_MAX_CHANNEL5]);
        }

        if (featureParameters.ContainsKey(AOCMC_MIN_CHANNEL6))
        {
            deviceProperties.MultiChannelAocMinCurrentChannel6 =
                int.Parse(featureParameters[AOCMC_MIN_CHANNEL6]);
        }

        if (featureParameters.ContainsKey(AOCMC_MAX_CHANNEL6))
        {
            deviceProperties.MultiChannelAocMaxCurrentChannel6 =
                int.Parse(featureParameters[AOCMC_MAX_CHANNEL6]);
        }

        if (featureParameters.ContainsKey(AOCMC_ENABLE_HIDE))
        {
            deviceProperties.MultiChannelAocEnableHide =
                int.Parse(featureParameters[AOCMC_ENABLE_HIDE]);
        }

        if (featureParameters.ContainsKey(AOCMC_DEFAULT_CHANNEL1))
        {
            deviceProperties.MultiChannelAocDefaultCurrentChannel1 =
                int.Parse(featureParameters[AOCMC_DEFAULT_CHANNEL1]);
        }

        if (featureParameters.ContainsKey(AOCMC_DEFAULT_CHANNEL2))
        {
            deviceProperties.MultiChannelAocDefaultCurrentChannel2 =
                int.Parse(featureParameters[AOCMC_DEFAULT_CHANNEL2]);
        }
    }
    /// <summary>
    /// Writes the same members as SetAocMultiChannel but only for two channels. Minimum and maximum
    /// for channels 3 to 6 keep whatever the multi-channel setter or earlier code left.
    /// SetCloMultiChannel, later in the call order, may still replace the two channel-count limits.
    /// </summary>
    private static void SetAocDualChannel(
       Dictionary<string, Dictionary<string, string>> features,
       DeviceProperties deviceProperties)
    {
        if (!features.ContainsKey(FeatureSet.AocDualChannel.FeatureId))
        {
            return;
        }

        var featureParameters = features[FeatureSet.AocDualChannel.FeatureId];

        if (featureParameters.ContainsKey(AOCDC_MAX_NUMBER_OF_CHANNELS))
        {
            deviceProperties.MultiChannelMaxNumberOfChannels =
                int.Parse(featureParameters[AOCDC_MAX_NUMBER_OF_CHANNELS]);
        }

        if (featureParameters.ContainsKey(AOCDC_MIN_NUMBER_OF_CHANNELS))
        {
            deviceProperties.MultiChannelMinNumberOfChannels =
                int.Parse(featureParameters[AOCDC_MIN_NUMBER_OF_CHANNELS]);
        }

        if (featureParameters.ContainsKey(AOCDC_MIN_SUM_CHANNELS))
        {
            deviceProperties.MultiChannelAocMinCurrentSum =
                int.Parse(featureParameters[AOCDC_MIN_SUM_CHANNELS]);
        }

        if (featureParameters.ContainsKey(AOCDC_MAX_SUM_CHANNELS))
        {
            deviceProperties.MultiChannelAocMaxCurrentSum =
                int.Parse(featureParameters[AOCDC_MAX_SUM_CHANNELS]);
        }

        if (featureParameters.ContainsKey(AOCDC_MIN_CHANNEL1))
        {
            deviceProperties.MultiChannelAocMinCurrentChannel1 =
                int.Parse(featureParameters[AOCDC_MIN_CHANNEL1]);
        }

        if (featureParameters.ContainsKey(AOCDC_MAX_CHANNEL1))
        {
            deviceProperties.MultiChannelAocMaxCurrentChannel1 =
                int.Parse(featureParameters[AOCDC_MAX_CHANNEL1]);
        }

        if (featureParameters.ContainsKey(AOCDC_MIN_CHANNEL2))
        {
            deviceProperties.MultiChannelAocMinCurrentChannel2 =
                int.Parse(featureParameters[AOCDC_MIN_CHANNEL2]);
        }

        if (featureParameters.ContainsKey(AOCDC_MAX_CHANNEL2))
        {
            deviceProperties.MultiChannelAocMaxCurrentChannel2 =
                int.Parse(featureParameters[AOCDC_MAX_CHANNEL2]);
        }


        if (featureParameters.ContainsKey(AOCDC_ENABLE_HIDE))
        {
            deviceProperties.MultiChannelAocEnableHide =
                int.Parse(featureParameters[AOCDC_ENABLE_HIDE]);
        }

        if (featureParameters.ContainsKey(AOCDC_DEFAULT_CHANNEL1))
        {
            deviceProperties.MultiChannelAocDefaultCurrentChannel1 =
                int.Parse(featureParameters[AOCDC_DEFAULT_CHANNEL1]);
        }

        if (featureParameters.ContainsKey(AOCDC_DEFAULT_CHANNEL2))
        {
            deviceProperties.MultiChannelAocDefaultCurrentChannel2 =
                int.Parse(featureParameters[AOCDC_DEFAULT_CHANNEL2]);
        }
    }
    
    /// <summary>
    /// Reads the burn-in clip interval and the max power level from the plain CLO feature. The
    /// multi- and dual-channel CLO setters that run after it may replace both.
    /// </summary>
    private static void SetClo(
       Dictionary<string, Dictionary<string, string>> features,
       DeviceProperties deviceProperties)
    {
        if (!features.ContainsKey(FeatureSet.Clo.FeatureId))
        {
            return;
        }

        var featureParameters = features[FeatureSet.Clo.FeatureId];

        if (featureParameters.ContainsKey(CLO_CLIP_INTERVAL))
        {
            deviceProperties.BurninHoursClipInterval =
                int.Parse(featureParameters[CLO_CLIP_INTERVAL]);

            // The value is assigned before this check, so when the interval parses to 0 the
            // property already holds 0 as the exception leaves. Only an explicit 0 throws; a
            // missing key leaves the property as it was. Negative numbers pass the check.
            if (deviceProperties.BurninHoursClipInterval == 0)
            {
                throw new InvalidOperationException("Burnin clip interval is not defined.");
            }
        }

        if (featureParameters.ContainsKey(CLO_MAX_POWER_LEVEL))
        {
            deviceProperties.MaxPowerLevel = int.Parse(featureParameters[CLO_MAX_POWER_LEVEL]);
        }
    }
    /// <summary>
    /// First writes the channel-count limits, replacing any the AOC multi- or dual-channel setters
    /// stored. Then it reads the same clip interval and max power level keys as SetClo and
    /// overwrites SetClo's values when present.
    /// </summary>
    private static void SetCloMultiChannel(
       Dictionary<string, Dictionary<string, string>> features,
       DeviceProperties deviceProperties)
    {
        if (!features.ContainsKey(FeatureSet.CloMultiChannel.FeatureId))
        {
            return;
        }

        var featureParameters = features[FeatureSet.CloMultiChannel.FeatureId];

        if (featureParameters.ContainsKey(CLOMC_MAX_NUMBER_OF_CHANNELS))
        {
            deviceProperties.MultiChannelMaxNumberOfChannels =
                int.Parse(featureParameters[CLOMC_MAX_NUMBER_OF_CHANNELS]);
        }

        if (featureParameters.ContainsKey(CLOMC_MIN_NUMBER_OF_CHANNELS))
        {
            deviceProperties.MultiChannelMinNumberOfChannels =
                int.Parse(featureParameters[CLOMC_MIN_NUMBER_OF_CHANNELS]);
        }

        if (featureParameters.ContainsKey(CLO_CLIP_INTERVAL))
        {
            deviceProperties.BurninHoursClipInterval =
                int.Parse(featureParameters[CLO_CLIP_INTERVAL]);

            // Same zero check as in SetClo; an explicit 0 leaves the property at 0 and throws, so
            // every setter after this one in LoadDeviceParameters is skipped.
            if (deviceProperties.BurninHoursClipInterval == 0)
            {
                throw new InvalidOperationException("Burning clip interval is not defined.");
            }
        }

        if (featureParameters.ContainsKey(CLO_MAX_POWER_LEVEL))
        {
            deviceProperties.MaxPowerLevel = int.Parse(featureParameters[CLO_MAX_POWER_LEVEL]);
        }
    }
    /// <summary>
    /// The third writer of BurninHoursClipInterval and MaxPowerLevel. It runs after SetClo and
    /// SetCloMultiChannel, so its values are kept when several CLO features are present.
    /// </summary>
    private static void SetCloDualChannel(
       Dictionary<string, Dictionary<string, string>> features,
       DeviceProperties deviceProperties)
    {
        if (!features.ContainsKey(FeatureSet.CloDualChannel.FeatureId))
        {
            return;
        }

        var featureParameters = features[FeatureSet.CloDualChannel.FeatureId];

        if (featureParameters.ContainsKey(CLO_CLIP_INTERVAL))
        {
            deviceProperties.BurninHoursClipInterval =
                int.Parse(featureParameters[CLO_CLIP_INTERVAL]);

            if (deviceProperties.BurninHoursClipInterval == 0)
            {
                throw new InvalidOperationException("Burnin clip interval is not defined.");
            }
        }

        if (featureParameters.ContainsKey(CLO_MAX_POWER_LEVEL))
        {
            deviceProperties.MaxPowerLevel = int.Parse(featureParameters[CLO_MAX_POWER_LEVEL]);
        }
    }
    
    /// <summary>
    /// Leaves AvailableInterfaces untouched when either the feature or its key is missing.
    /// Otherwise it replaces the list outright with a new one, dropping anything stored before.
    /// </summary>
    private static void SetControlsInterfaceSelection(
       Dictionary<string, Dictionary<string, string>> features,
       DeviceProperties deviceProperties)
    {
        if (!features.ContainsKey(FeatureSet.ControlsInterfaceSelection.FeatureId))
        {
            return;
        }

        var featureParameters = features[FeatureSet.ControlsInterfaceSelection.FeatureId];

        if (!featureParameters.ContainsKey(AVAILABLE_INTERFACES))
        {
            return;
        }

        char[] separator = new char[] { ',' };
        // Example: "A, B ,C" splits into "A", " B " and "C", which are stored trimmed as A, B and
        // C. Empty entries are kept, so "A,,B" yields three items with an empty middle one, and an
        // empty string yields a single empty item.
        string[] interfaces = featureParameters[AVAILABLE_INTERFACES].Split(separator);
        deviceProperties.AvailableInterfaces = new List<string>();
        for (int i = 0; i < interfaces.Length; i++)
        {
            deviceProperties.AvailableInterfaces.Add(interfaces[i].Trim());
        }
    }
    /// <summary>
    /// bool.Parse needs "True" or "False" in any letter case, with surrounding whitespace allowed;
    /// anything else throws FormatException. FadeDelayTime is a plain int.
    /// </summary>
    private static void SetCorridorMode(
       Dictionary<string, Dictionary<string, string>> features,
       DeviceProperties deviceProperties)
    {
        if (!features.ContainsKey(FeatureSet.CorridorMode.FeatureId))
        {
            return;
        }

        var featureParameters = features[FeatureSet.CorridorMode.FeatureId];

        if (featureParameters.ContainsKey(CORRIDOR_MODE_ENABLED))
        {
            deviceProperties.CorridorEnabled = bool.Parse(featureParameters[CORRIDOR_MODE_ENABLED]);
        }

        if (featureParameters.ContainsKey(CORRIDOR_FADE_TIME_DELAY))
        {
            deviceProperties.CorridorTimeFadeDelay = int.Parse(featureParameters[CORRIDOR_FADE_TIME_DELAY]);
        }
    }
    /// <summary>
    /// Only the minimum dim level is read, under the key Constants.Moved_MinimumDimLevel. Its value
    /// shares MinimumDimLevel with the flat overload's MinDimLevel key.
    /// </summary>
    private static void SetDali102(
      Dictionary<string, Dictionary<string, string>> features,
      DeviceProperties deviceProperties)
    {
        if (!features.ContainsKey(FeatureSet.Dali102.FeatureId))
        {
            return;
        }

        var featureParameters = features[FeatureSet.Dali102.FeatureId];

        if (featureParameters.ContainsKey(Constants.Moved_MinimumDimLevel))
        {
            deviceProperties.MinimumDimLevel = int.Parse(featureParameters[Constants.Moved_MinimumDimLevel]);
        }
    }
    /// <summary>
    /// Copies NTC resistance and beta, the bin set number, the maximum nominal current and LED
    /// voltage, and five mains voltage thresholds, each parsed as an int. Each value is stored
    /// independently of the others; no pairing of low and high voltages is enforced here.
    /// </summary>
    private static void SetDiagnosticsLed(
        Dictionary<string, Dictionary<string, string>> features,
        DeviceProperties deviceProperties)
    {
        if (!features.ContainsKey(FeatureSet.DiagnosticsLed.FeatureId))
        {
            return;
        }

        var featureParameters = features[FeatureSet.DiagnosticsLed.FeatureId];

        if (featureParameters.ContainsKey(DIAGNOSTICSLED_NTCR))
        {
            deviceProperties.NtcResistance = int.Parse(featureParameters[DIAGNOSTICSLED_NTCR]);
        }

        if (featureParameters.ContainsKey(DIAGNOSTICSLED_BETA))
        {
            deviceProperties.NtcBeta = int.Parse(featureParameters[DIAGNOSTICSLED_BETA]);
        }

        if (featureParameters.ContainsKey(DIAGNOSTICSLED_BINSET))
        {
            deviceProperties.DiagnosticsBinSetNumber = int.Parse(featureParameters[DIAGNOSTICSLED_BINSET]);
        }

        if (featureParameters.ContainsKey(DIAGNOSTICSLED_MAXIMUM_NOMINAL_CURRENT))
        {
            deviceProperties.DiagnosticsMaximumNominalCurrent =
                int.Parse(featureParameters[DIAGNOSTICSLED_MAXIMUM_NOMINAL_CURRENT]);
        }

        if (featureParameters.ContainsKey(DIAGNOSTICSLED_MAXIMUM_LED_VOLTAGE))
        {
            deviceProperties.MaxLedVoltage =
                int.Parse(featureParameters[DIAGNOSTICSLED_MAXIMUM_LED_VOLTAGE]);
        }

        if (featureParameters.ContainsKey(DIAGNOSTICSLED_MAINS_STARTING_VOLTAGE))
        {
            deviceProperties.MainsStartingVoltage =
                int.Parse(featureParameters[DIAGNOSTICSLED_MAINS_STARTING_VOLTAGE]);
        }

        if (featureParameters.ContainsKey(DIAGNOSTICSLED_MAINS_NOMINAL_LOW_VOLTAGE))
        {
            deviceProperties.MainsNominalLowVoltage =
                int.Parse(featureParameters[DIAGNOSTICSLED_MAINS_NOMINAL_LOW_VOLTAGE]);
        }

        if (featureParameters.ContainsKey(DIAGNOSTICSLED_MAINS_NOMINAL_HIGH_VOLTAGE))
        {
            deviceProperties.MainsNominalHighVoltage =
                int.Parse(featureParameters[DIAGNOSTICSLED_MAINS_NOMINAL_HIGH_VOLTAGE]);
        }

        if (featureParameters.ContainsKey(DIAGNOSTICSLED_MAINS_PERFORMANCE_LOW_VOLTAGE))
        {
            deviceProperties.MainsPerformanceLowVoltage =
                int.Parse(featureParameters[DIAGNOSTICSLED_MAINS_PERFORMANCE_LOW_VOLTAGE]);
        }

        if (featureParameters.ContainsKey(DIAGNOSTICSLED_MAINS_PERFORMANCE_HIGH_VOLTAGE))
        {
            deviceProperties.MainsPerformanceHighVoltage =
                int.Parse(featureParameters[DIAGNOSTICSLED_MAINS_PERFORMANCE_HIGH_VOLTAGE]);
        }
    }
    /// <summary>
    /// byte.Parse limits the personality count to 0 to 255; "256" throws OverflowException and "-1"
    /// does too.
    /// </summary>
    private static void SetDriverAddressing(
      Dictionary<string, Dictionary<string, string>> features,
      DeviceProperties deviceProperties)
    {
        if (!features.ContainsKey(FeatureSet.DriverAddressing.FeatureId))
        {
            return;
        }

        var featureParameters = features[FeatureSet.DriverAddressing.FeatureId];

        if (featureParameters.ContainsKey(NR_OF_DMX_PERSONALITIES))
        {
            deviceProperties.NrOfDmxPersonalities = byte.Parse(featureParameters[NR_OF_DMX_PERSONALITIES]);
        }
    }
    /// <summary>
    /// Reads three bool hide flags, three int upper limits and the current start-dim, stop-dim,
    /// shutdown and dim-level values. It always ends by setting DtlEnable, either from its own key
    /// or from HideEnable, so this is the one setter here that can write a property whose key is
    /// absent.
    /// </summary>
    private static void SetDriverTemperatureProtection(
        Dictionary<string, Dictionary<string, string>> features,
        DeviceProperties deviceProperties)
    {
        if (!features.ContainsKey(FeatureSet.DriverTemperatureProtection.FeatureId))
        {
            return;
        }

        var featureParameters = features[FeatureSet.DriverTemperatureProtection.FeatureId];

        if (featureParameters.ContainsKey(DTP_HIDE_ENABLED))
        {
            deviceProperties.HideEnable = bool.Parse(featureParameters[DTP_HIDE_ENABLED]);
        }

        if (featureParameters.ContainsKey(DTP_HIDE_SHUTDOWN))
        {
            deviceProperties.DtlHideShutdown = bool.Parse(featureParameters[DTP_HIDE_SHUTDOWN]);
        }

        if (featureParameters.ContainsKey(DTP_HIDE_STOP_DIM))
        {
            deviceProperties.DtlHideStopDim = bool.Parse(featureParameters[DTP_HIDE_STOP_DIM]);
        }

        if (featureParameters.ContainsKey(DTP_MAX_START_DIM))
        {
            deviceProperties.MaxStartDim = int.Parse(featureParameters[DTP_MAX_START_DIM]);
        }

        if (featureParameters.ContainsKey(DTP_MAX_STOP_DIM))
        {
            deviceProperties.MaxStopDim = int.Parse(featureParameters[DTP_MAX_STOP_DIM]);
        }

        if (featureParameters.ContainsKey(DTP_MAX_SHUTDOWN))
        {
            deviceProperties.MaxShutDown = int.Parse(featureParameters[DTP_MAX_SHUTDOWN]);
        }

        if (featureParameters.ContainsKey(DTP_STARTDIM))
        {
            deviceProperties.DtlStartdim = int.Parse(featureParameters[DTP_STARTDIM]);
        }

        if (featureParameters.ContainsKey(DTP_STOPDIM))
        {
            deviceProperties.DtlStopdim = int.Parse(featureParameters[DTP_STOPDIM]);
        }

        if (featureParameters.ContainsKey(DTP_SHUTDOWN))
        {
            deviceProperties.DtlShutdown = int.Parse(featureParameters[DTP_SHUTDOWN]);
        }

        if (featureParameters.ContainsKey(DTP_DIMLEVEL))
        {
            deviceProperties.DtlDimlevel = int.Parse(featureParameters[DTP_DIMLEVEL]);
        }

        if (featureParameters.ContainsKey(DTP_ENABLED))
        {
            deviceProperties.DtlEnable = bool.Parse(featureParameters[DTP_ENABLED]);
        }
        else
        {
            // When DTLEnabled is absent, DtlEnable copies HideEnable. That is the value parsed
            // above if HideEnabled was present, or otherwise whatever HideEnable already held.
            // Example: HideEnabled "True" with no DTLEnabled key gives DtlEnable true.
            deviceProperties.DtlEnable = deviceProperties.HideEnable;
        }
    }
    /// <summary>
    /// Reads which dynadimmer options are shown, the scene count and the clip-to-minimum flag. The
    /// show flags go through Convert.ToBoolean, which for text accepts "True" or "False" in any
    /// case like bool.Parse, but returns false for a null value instead of throwing.
    /// </summary>
    private static void SetDynadim(
        Dictionary<string, Dictionary<string, string>> features,
        DeviceProperties deviceProperties)
    {
        if (!features.ContainsKey(FeatureSet.Dynadim.FeatureId))
        {
            return;
        }

        var featureParameters = features[FeatureSet.Dynadim.FeatureId];

        if (featureParameters.ContainsKey(DYNADIMMER_SHOW_TIME_BASED))
        {
            // DynadimTimeBased, like the other dynadimmer enums here, follows the Enum.Parse rules
            // above. An unknown name throws ArgumentException and stops the rest of this method.
            deviceProperties.ShowTimeBased =
                (DynadimTimeBased?)Enum.Parse(typeof(DynadimTimeBased), featureParameters[DYNADIMMER_SHOW_TIME_BASED]);
        }

        if (featureParameters.ContainsKey(DYNADIMMER_SHOW_TW))
        {
            deviceProperties.ShowTwBased =
                (DynadimTwBased?)Enum.Parse(typeof(DynadimTwBased), featureParameters[DYNADIMMER_SHOW_TW]);
        }

        if (featureParameters.ContainsKey(DYNADIMMER_SHOW_OVERRIDE))
        {
            deviceProperties.ShowOverride = Convert.ToBoolean(featureParameters[DYNADIMMER_SHOW_OVERRIDE]);
        }

        if (featureParameters.ContainsKey(DYNADIMMER_SHOW_FADETIME))
        {
            deviceProperties.ShowFadeTime = Convert.ToBoolean(featureParameters[DYNADIMMER_SHOW_FADETIME]);
        }

        if (featureParameters.ContainsKey(DYNADIMMER_EXTENDED_FADETIME))
        {
            deviceProperties.ShowExtendedFadetime =
                (DynadimExtendedFadeTime?)Enum.Parse(
                    typeof(DynadimExtendedFadeTime),
                    featureParameters[DYNADIMMER_EXTENDED_FADETIME]);
        }

        if (featureParameters.ContainsKey(DYNADIMMER_MAX_NUMBER_OF_SCENES))
        {
            deviceProperties.DynadimMaxNumberOfScenes =
                int.Parse(featureParameters[DYNADIMMER_MAX_NUMBER_OF_SCENES]);
        }

        if (featureParameters.ContainsKey(DYNADIMMER_CLIP_TO_MIN_DIM_LEVEL))
        {
            deviceProperties.ClipToMinDimLevel =
                Convert.ToBoolean(featureParameters[DYNADIMMER_CLIP_TO_MIN_DIM_LEVEL]);
        }
    }
    /// <summary>
    /// Same targets as SetDynadim except ClipToMinDimLevel, but read under the Constants.Moved_ key
    /// names. Because it runs after SetDynadim, its values replace Dynadim's for each key it finds
    /// when both features are present.
    /// </summary>
    private static void SetDynadimLed(
        Dictionary<string, Dictionary<string, string>> features,
        DeviceProperties deviceProperties)
    {
        if (!features.ContainsKey(FeatureSet.DynadimLed.FeatureId))
        {
            return;
        }

        var featureParameters = features[FeatureSet.DynadimLed.FeatureId];

        if (featureParameters.ContainsKey(Constants.Moved_ShowTimeBased))
        {
            deviceProperties.ShowTimeBased =
                (DynadimTimeBased?)Enum.Parse(typeof(DynadimTimeBased), featureParameters[Constants.Moved_ShowTimeBased]);
        }

        if (featureParameters.ContainsKey(Constants.Moved_ShowTwBased))
        {
            deviceProperties.ShowTwBased =
                (DynadimTwBased?)Enum.Parse(typeof(DynadimTwBased), featureParameters[Constants.Moved_ShowTwBased]);
        }

        if (featureParameters.ContainsKey(Constants.Moved_ShowOverride))
        {
            deviceProperties.ShowOverride = Convert.ToBoolean(featureParameters[Constants.Moved_ShowOverride]);
        }

        if (featureParameters.ContainsKey(Constants.Moved_ShowFadeTime))
        {
            deviceProperties.ShowFadeTime = Convert.ToBoolean(featureParameters[Constants.Moved_ShowFadeTime]);
        }

        if (featureParameters.ContainsKey(Constants.Moved_ShowExtendedFadeTime))
        {
            deviceProperties.ShowExtendedFadetime =
                (DynadimExtendedFadeTime?)Enum.Parse(
                    typeof(DynadimExtendedFadeTime),
                    featureParameters[Constants.Moved_ShowExtendedFadeTime]);
        }

        if (featureParameters.ContainsKey(Constants.Moved_MaxNumberOfScenes))
        {
            deviceProperties.DynadimMaxNumberOfScenes =
                int.Parse(featureParameters[Constants.Moved_MaxNumberOfScenes]);
        }
    }
    /// <summary>
    /// Reads the DynadimmerDualChannel feature. The value under
    /// DynadimmerConstantDynadimMcNrOfDaliChannels is parsed into MCDynadimNrOfScenes. Being the
    /// last of the three dynadimmer setters, its ShowTimeBased, ShowOverride, ShowFadeTime,
    /// ShowExtendedFadetime and ClipToMinDimLevel win. It reads no ShowTwBased key, so that
    /// property stays as SetDynadimLed or SetDynadim left it.
    /// </summary>
    private static void SetDynadimMultiChannel(
        Dictionary<string, Dictionary<string, string>> features,
        DeviceProperties deviceProperties)
    {
        if (!features.ContainsKey(FeatureSet.DynadimmerDualChannel.FeatureId))
        {
            return;
        }

        var featureParameters = features[FeatureSet.DynadimmerDualChannel.FeatureId];

        if (featureParameters.ContainsKey(Constants.DynadimmerConstantDynadimMcNrOfDaliChannels))
        {
            deviceProperties.MCDynadimNrOfScenes =
                int.Parse(featureParameters[Constants.DynadimmerConstantDynadimMcNrOfDaliChannels]);
        }

        if (featureParameters.ContainsKey(Constants.DynadimmerShowTimeBased))
        {
            deviceProperties.ShowTimeBased =
                (DynadimTimeBased?)Enum.Parse(typeof(DynadimTimeBased), featureParameters[Constants.DynadimmerShowTimeBased]);
        }

        if (featureParameters.ContainsKey(Constants.DynadimmerShowOverride))
        {
            deviceProperties.ShowOverride = Convert.ToBoolean(featureParameters[Constants.DynadimmerShowOverride]);
        }

        if (featureParameters.ContainsKey(Constants.DynadimmerShowFadeTime))
        {
            deviceProperties.ShowFadeTime = Convert.ToBoolean(featureParameters[Constants.DynadimmerShowFadeTime]);
        }

        if (featureParameters.ContainsKey(Constants.DynadimmerShowExtendedFadeTime))
        {
            deviceProperties.ShowExtendedFadetime =
                (DynadimExtendedFadeTime?)Enum.Parse(
                    typeof(DynadimExtendedFadeTime),
                    featureParameters[Constants.DynadimmerShowExtendedFadeTime]);
        }

        if (featureParameters.ContainsKey(Constants.DynadimmerClipToMinDimLevel))
        {
            deviceProperties.ClipToMinDimLevel =
                Convert.ToBoolean(featureParameters[Constants.DynadimmerClipToMinDimLevel]);
        }
    }
    /// <summary>
    /// Reads the emergency dimming flag, the level range and the unit. The unit is an
    /// EmergencyLevelUnit parsed by name or number like the other enums here.
    /// </summary>
    private static void SetEmergency(
        Dictionary<string, Dictionary<string, string>> features,
        DeviceProperties deviceProperties)
    {
        if (!features.ContainsKey(FeatureSet.Emergency.FeatureId))
        {
            return;
        }

        var featureParameters = features[FeatureSet.Emergency.FeatureId];

        if (featureParameters.ContainsKey(EMERGENCY_ALLOW_DIMMING_AVAILABLE))
        {
            deviceProperties.EmergencyAllowDimmingAvailable =
                bool.Parse(featureParameters[EMERGENCY_ALLOW_DIMMING_AVAILABLE]);
        }

        if (featureParameters.ContainsKey(EMERGENCY_MIN))
        {
            deviceProperties.EmergencyMin = int.Parse(featureParameters[EMERGENCY_MIN]);
        }

        if (featureParameters.ContainsKey(EMERGENCY_MAX))
        {
            deviceProperties.EmergencyMax = int.Parse(featureParameters[EMERGENCY_MAX]);
        }

        if (featureParameters.ContainsKey(EMERGENCY_LEVEL_UNIT))
        {
            deviceProperties.EmergencyLevelUnit =
                (EmergencyLevelUnit?)Enum.Parse(
                    typeof(EmergencyLevelUnit),
                    featureParameters[EMERGENCY_LEVEL_UNIT]);
        }
    }
    /// <summary>
    /// The single flag goes through Convert.ToBoolean, so "true"/"false" in any case work, a null
    /// value gives false and other text throws FormatException.
    /// </summary>
    private static void SetEnergyMeter(
        Dictionary<string, Dictionary<string, string>> features,
        DeviceProperties deviceProperties)
    {
        if (!features.ContainsKey(FeatureSet.EnergyMeter.FeatureId))
        {
            return;
        }

        var featureParameters = features[FeatureSet.EnergyMeter.FeatureId];

        if (featureParameters.ContainsKey(ENERGY_METER_AUTO_RESET_ENERGY_CONSUMED_ENABLED))
        {
            deviceProperties.AutoResetEnergyConsumedEnabled =
                Convert.ToBoolean(featureParameters[ENERGY_METER_AUTO_RESET_ENERGY_CONSUMED_ENABLED]);
        }
    }
    /// <summary>
    /// Five line-switch settings: four bools through bool.Parse and one int for the note-1
    /// high-voltage maximum. Each is independent and optional.
    /// </summary>
    private static void SetLineSwitch(
       Dictionary<string, Dictionary<string, string>> features,
       DeviceProperties deviceProperties)
    {
        if (!features.ContainsKey(FeatureSet.LineSwitch.FeatureId))
        {
            return;
        }

        var featureParameters = features[FeatureSet.LineSwitch.FeatureId];

        if (featureParameters.ContainsKey(LINESWITCH_HAS_ENABLED))
        {
            deviceProperties.LineSwitchHasEnabled = bool.Parse(featureParameters[LINESWITCH_HAS_ENABLED]);
        }

        if (featureParameters.ContainsKey(LINESWITCH_SHOW_NOTE_2))
        {
            deviceProperties.LineSwitchShowNote2 = bool.Parse(featureParameters[LINESWITCH_SHOW_NOTE_2]);
        }

        if (featureParameters.ContainsKey(LINESWITCH_NOTE_1_HIGH_VOLTAGE_MAX_VALUE))
        {
            deviceProperties.LineSwitchNote1HighVoltageMaxValue =
                int.Parse(featureParameters[LINESWITCH_NOTE_1_HIGH_VOLTAGE_MAX_VALUE]);
        }

        if (featureParameters.ContainsKey(LINESWITCH_SHOW_FADE_OPTIONS))
        {
            deviceProperties.LineSwitchShowFadeOptions =
                bool.Parse(featureParameters[LINESWITCH_SHOW_FADE_OPTIONS]);
        }

        if (featureParameters.ContainsKey(LINESWITCH_HAS_LEVEL_TWO))
        {
            deviceProperties.LineSwitchHasLevelTwo = bool.Parse(featureParameters[LINESWITCH_HAS_LEVEL_TWO]);
        }
    }
    /// <summary>
    /// Reads only the production test id mask; a missing key leaves LptTestIdMask as it was.
    /// </summary>
    private static void SetLpt(
       Dictionary<string, Dictionary<string, string>> features,
       DeviceProperties deviceProperties)
    {
        if (!features.ContainsKey(FeatureSet.Lpt.FeatureId))
        {
            return;
        }

        var featureParameters = features[FeatureSet.Lpt.FeatureId];

        if (featureParameters.ContainsKey(LPT_TEST_ID_MASK))
        {
            // BitConverter.GetBytes orders the bytes as the machine's endianness. On a
            // little-endian machine "5" becomes 05 00 00 00 and "-1" becomes FF FF FF FF. The
            // resulting new list replaces any earlier mask, and text outside the int range throws
            // OverflowException.
            deviceProperties.LptTestIdMask =
                BitConverter.GetBytes(int.Parse(featureParameters[LPT_TEST_ID_MASK])).ToList();
        }
    }
    /// <summary>
    /// Reads the 1-10 V minimum dim level range and a set of capability flags for curve types and
    /// dim-off and fade options. All flags use bool.Parse except HasDimOffEnabled, which expects an
    /// integer.
    /// </summary>
    private static void SetMinDimLevelOneToTenVolt(
       Dictionary<string, Dictionary<string, string>> features,
       DeviceProperties deviceProperties)
    {
        if (!features.ContainsKey(FeatureSet.MinDimLevelOneToTenVolt.FeatureId))
        {
            return;
        }

        var featureParameters = features[FeatureSet.MinDimLevelOneToTenVolt.FeatureId];

        if (featureParameters.ContainsKey(MIN_DIM_LEVEL_1_TO_10_V_MIN))
        {
            deviceProperties.MinDimLvl1To10VMin = int.Parse(featureParameters[MIN_DIM_LEVEL_1_TO_10_V_MIN]);
        }

        if (featureParameters.ContainsKey(MIN_DIM_LEVEL_1_TO_10_V_MAX))
        {
            deviceProperties.MinDimLvl1To10VMax = int.Parse(featureParameters[MIN_DIM_LEVEL_1_TO_10_V_MAX]);
        }

        if (featureParameters.ContainsKey(MIN_DIM_LEVEL_1_TO_10_V_HAS_ENABLED))
        {
            deviceProperties.MinDimLvl1To10VHasEnabled =
                bool.Parse(featureParameters[MIN_DIM_LEVEL_1_TO_10_V_HAS_ENABLED]);
        }

        if (featureParameters.ContainsKey(MIN_DIM_LEVEL_1_TO_10_V_CURVE_SELECTION))
        {
            deviceProperties.MinDimLvl1To10VCurveSelection =
                bool.Parse(featureParameters[MIN_DIM_LEVEL_1_TO_10_V_CURVE_SELECTION]);
        }

        if (featureParameters.ContainsKey(MIN_DIM_LEVEL_1_TO_10_V_CURVED_SELECTABLE))
        {
            deviceProperties.MinDimLvl1To10VCurvedSelectable =
                bool.Parse(featureParameters[MIN_DIM_LEVEL_1_TO_10_V_CURVED_SELECTABLE]);
        }

        if (featureParameters.ContainsKey(MIN_DIM_LEVEL_1_TO_8_V_LINEAR_SELECTABLE))
        {
            deviceProperties.MinDimLvl1To8VLinearSelectable =
                bool.Parse(featureParameters[MIN_DIM_LEVEL_1_TO_8_V_LINEAR_SELECTABLE]);
        }

        if (featureParameters.ContainsKey(MIN_DIM_LEVEL_1_TO_8_V_LOG_SELECTABLE))
        {
            deviceProperties.MinDimLvl1To8VLogSelectable =
                bool.Parse(featureParameters[MIN_DIM_LEVEL_1_TO_8_V_LOG_SELECTABLE]);
        }

        if (featureParameters.ContainsKey(MIN_DIM_LEVEL_1_TO_9_V_LINEAR_SELECTABLE))
        {
            deviceProperties.MinDimLvl1To9VLinearSelectable =
                bool.Parse(featureParameters[MIN_DIM_LEVEL_1_TO_9_V_LINEAR_SELECTABLE]);
        }

        if (featureParameters.ContainsKey(MIN_DIM_LEVEL_1_TO_9_V_REVERSED_LINEAR_SELECTABLE))
        {
            deviceProperties.MinDimLvl1To9VReversedLinearSelectable =
                bool.Parse(featureParameters[MIN_DIM_LEVEL_1_TO_9_V_REVERSED_LINEAR_SELECTABLE]);
        }

        if (featureParameters.ContainsKey(MIN_DIM_LEVEL_0_TO_5_V_REVERSED_LINEAR_SELECTABLE))
        {
            deviceProperties.MinDimLvl0To5VReversedLinearSelectable =
                bool.Parse(featureParameters[MIN_DIM_LEVEL_0_TO_5_V_REVERSED_LINEAR_SELECTABLE]);
        }

        if (featureParameters.ContainsKey(MIN_DIM_LEVEL_1_TO_10_V_HAS_DIM_TO_OFF))
        {
            deviceProperties.HasDimToOff =
                bool.Parse(featureParameters[MIN_DIM_LEVEL_1_TO_10_V_HAS_DIM_TO_OFF]);
        }

        if (featureParameters.ContainsKey(MIN_DIM_LEVEL_1_TO_10_V_Has_DIMOFFENABLED))
        {
            // Convert.ToInt32 parses the text as a number, and Convert.ToBoolean on an int gives
            // true for any non-zero value. So "0" yields false and "1" or "2" yield true, while
            // "true" throws FormatException.
            var properties = Convert.ToInt32(featureParameters[MIN_DIM_LEVEL_1_TO_10_V_Has_DIMOFFENABLED]);
            deviceProperties.HasDimOffEnabled = Convert.ToBoolean(properties);
        }

        if (featureParameters.ContainsKey(MIN_DIM_LEVEL_1_TO_10_V_Has_DIMOFFTHRESHOLD))
        {
            deviceProperties.HasDimOffThreshold =
                bool.Parse(featureParameters[MIN_DIM_LEVEL_1_TO_10_V_Has_DIMOFFTHRESHOLD]);
        }

        if (featureParameters.ContainsKey(MIN_DIM_LEVEL_1_TO_10_V_HAS_FASTFADE))
        {
            deviceProperties.HasFastFade =
                bool.Parse(featureParameters[MIN_DIM_LEVEL_1_TO_10_V_HAS_FASTFADE]);
        }

        if (featureParameters.ContainsKey(MIN_DIM_LEVEL_1_TO_10_V_HAS_FADEONFADEOFF))
        {
            deviceProperties.HasFadeOnFadeOff =
                bool.Parse(featureParameters[MIN_DIM_LEVEL_1_TO_10_V_HAS_FADEONFADEOFF]);
        }
    }
    /// <summary>
    /// The only setter here that resets properties before reading. It clears Startstopdimhasvalue
    /// and gives ShutdownTemperatureMtpConfigurable and DimStartStopDelta defaults when their keys
    /// are missing. It then reads NTC selectability, enable flags, NTC parameters and the
    /// start-dim, stop-dim, shutdown and dim-level values. SetMtpOutdoor, which runs after it, can
    /// replace HasLedLightEngines and MtpEnabled.
    /// </summary>
    private static void SetMtpIndoor(
        Dictionary<string, Dictionary<string, string>> features,
        DeviceProperties deviceProperties)
    {
        if (!features.ContainsKey(FeatureSet.MtpIndoor.FeatureId))
        {
            return;
        }
       
        var featureParameters = features[FeatureSet.MtpIndoor.FeatureId]; //MTP indoor

        // Cleared first so the flag reflects only this feature's dictionary. It turns true further
        // down only if a start-dim or stop-dim key is present.
        deviceProperties.Startstopdimhasvalue = false;

        if (featureParameters.ContainsKey(MTP_INDOOR_SHUTDOWN_CONFIGURABLE))
        {
            deviceProperties.ShutdownTemperatureMtpConfigurable =
                bool.Parse(featureParameters[MTP_INDOOR_SHUTDOWN_CONFIGURABLE]);
        }
        else
        {
            // Only applied when the MTP indoor feature exists. Without the feature the method
            // returns early and the property keeps its prior value.
            deviceProperties.ShutdownTemperatureMtpConfigurable = false; // default
        }

        if (featureParameters.ContainsKey(MTP_INDOOR_DIM_START_STOP_DELTA))
        {
            deviceProperties.DimStartStopDelta = int.Parse(featureParameters[MTP_INDOOR_DIM_START_STOP_DELTA]);
        }
        else
        {
            // Fallback delta of 3 when the feature omits the key. Like the default above, it
            // applies only when the feature is present.
            deviceProperties.DimStartStopDelta = 3; // default
        }

        if (featureParameters.ContainsKey(MTP_HAS_LED_LIGHT_ENGINES))
        {
            deviceProperties.HasLedLightEngines = bool.Parse(featureParameters[MTP_HAS_LED_LIGHT_ENGINES]);
        }

        if (featureParameters.ContainsKey(MTP_AVAILABLE_NTCS))
        {
            string temporaryNumberString = featureParameters[MTP_AVAILABLE_NTCS];
            // Split without trimming. Contains is an exact string match per item, so "1,3" makes
            // Ntc1 and Ntc3 selectable and the other three not. "1, 3" leaves Ntc3 false because
            // the item is " 3", and "12" matches neither "1" nor "2".
            string[] numberString = temporaryNumberString.Split(',');

            // All five flags are assigned whenever the key exists, so an NTC not listed is
            // switched off rather than left as it was.
            deviceProperties.Ntc1Selectable = numberString.Contains("1");
            deviceProperties.Ntc2Selectable = numberString.Contains("2");
            deviceProperties.Ntc3Selectable = numberString.Contains("3");
            deviceProperties.Ntc4Selectable = numberString.Contains("4");
            deviceProperties.Ntc5Selectable = numberString.Contains("5");
        }

        if (featureParameters.ContainsKey(MTP_ENABLED))
        {
            deviceProperties.MtpEnabled = bool.Parse(featureParameters[MTP_ENABLED]);
        }

        if (featureParameters.ContainsKey(MTP_LIGHTENGINE_ENABLED))
        {
            // The value is parsed as an int and then converted: "0" gives false, any other integer
            // gives true, and "true" or "false" throws FormatException.
            deviceProperties.LightEnginesEnabled =
                Convert.ToBoolean(int.Parse(featureParameters[MTP_LIGHTENGINE_ENABLED]));
        }

        if (featureParameters.ContainsKey(MTP_NTCSELECTEDINDEX))
        {
            deviceProperties.NtcSelectedIndex = int.Parse(featureParameters[MTP_NTCSELECTEDINDEX]);
        }

        if (featureParameters.ContainsKey(MTP_BETA))
        {
            deviceProperties.Beta = int.Parse(featureParameters[MTP_BETA]);
        }

        if (featureParameters.ContainsKey(MTP_RESISTANCE))
        {
            deviceProperties.Resistance = int.Parse(featureParameters[MTP_RESISTANCE]);
        }

        if (featureParameters.ContainsKey(MTP_STARTDIM))
        {
            // Set whenever either the start-dim or the stop-dim key is present, so it does not
            // mean both values were supplied.
            deviceProperties.Startstopdimhasvalue = true;
            deviceProperties.Startdim = int.Parse(featureParameters[MTP_STARTDIM]);
        }

        if (featureParameters.ContainsKey(MTP_STOPDIM))
        {
            deviceProperties.Startstopdimhasvalue = true;
            deviceProperties.Stopdim = int.Parse(featureParameters[MTP_STOPDIM]);
        }

        if (featureParameters.ContainsKey(MTP_SHUTDOWN))
        {
            deviceProperties.Shutdown = int.Parse(featureParameters[MTP_SHUTDOWN]);
        }

        if (featureParameters.ContainsKey(MTP_DIMLEVEL))
        {
            deviceProperties.Dimlevel = int.Parse(featureParameters[MTP_DIMLEVEL]);
        }
    }
    /// <summary>
    /// Reads only the LED light engine flag and the MTP enable flag. Because it runs after
    /// SetMtpIndoor, these values replace the indoor ones when both features are present.
    /// </summary>
    private static void SetMtpOutdoor(
        Dictionary<string, Dictionary<string, string>> features,
        DeviceProperties deviceProperties)
    {
        if (!features.ContainsKey(FeatureSet.MtpOutdoor.FeatureId))
        {
            return;
        }

        var featureParameters = features[FeatureSet.MtpOutdoor.FeatureId]; //MTP Outdoor

        if (featureParameters.ContainsKey(MTP_HAS_LED_LIGHT_ENGINES))
        {
            deviceProperties.HasLedLightEngines = bool.Parse(featureParameters[MTP_HAS_LED_LIGHT_ENGINES]);
        }

        if (featureParameters.ContainsKey(MTP_ENABLED))
        {
            deviceProperties.MtpEnabled = bool.Parse(featureParameters[MTP_ENABLED]);
        }
    }
    /// <summary>
    /// Reads the allowed resistor range for an NTC on the LED set and two flags choosing whether a
    /// warning appears on the AOC tab or on the LED set tab.
    /// </summary>
    private static void SetNtcOnLedSet(
       Dictionary<string, Dictionary<string, string>> features,
       DeviceProperties deviceProperties)
    {
        if (!features.ContainsKey(FeatureSet.NtcOnLedSet.FeatureId))
        {
            return;
        }

        var featureParameters = features[FeatureSet.NtcOnLedSet.FeatureId];

        if (featureParameters.ContainsKey(NTC_ON_LED_SET_MIN_RESISTOR))
        {
            deviceProperties.LedSetMinResistorValue =
                int.Parse(featureParameters[NTC_ON_LED_SET_MIN_RESISTOR]);
        }

        if (featureParameters.ContainsKey(NTC_ON_LED_SET_MAX_RESISTOR))
        {
            deviceProperties.LedSetMaxResistorValue =
                int.Parse(featureParameters[NTC_ON_LED_SET_MAX_RESISTOR]);
        }

        if (featureParameters.ContainsKey(NTC_ON_LED_SET_SHOW_LEDSET_WARNING_ON_AOC_TAB))
        {
            deviceProperties.ShowNtcOnLedSetWarningOnAocTab =
                bool.Parse(featureParameters[NTC_ON_LED_SET_SHOW_LEDSET_WARNING_ON_AOC_TAB]);
        }

        if (featureParameters.ContainsKey(NTC_ON_LED_SET_SHOW_AOC_WARNING_ON_LEDSET_TAB))
        {
            deviceProperties.ShowAocWarningOnNtcOnLedSetTab =
                bool.Parse(featureParameters[NTC_ON_LED_SET_SHOW_AOC_WARNING_ON_LEDSET_TAB]);
        }
    }
    /// <summary>
    /// Reads the self-contained emergency battery type, mapped to an index through _batteryTypes,
    /// and whether the battery type can be configured.
    /// </summary>
    private static void SetSelfContainedEmergency(
       Dictionary<string, Dictionary<string, string>> features,
       DeviceProperties deviceProperties)
    {
        // hook for SelfContainedEmergency Battery Type
        if (!features.ContainsKey(FeatureSet.SelfContainedEmergency.FeatureId))
        {
            return;
        }

        var featureParameters = features[FeatureSet.SelfContainedEmergency.FeatureId];

        if (featureParameters.ContainsKey(TRUSTSIGHT_EMERGENCY_BATTERY_TYPE))
        {
            // The text is looked up in _batteryTypes, and the matching index 0, 1 or 2 is stored.
            // Matching is exact and case-sensitive, and text that matches none of the three keys
            // throws KeyNotFoundException.
            deviceProperties.SelfContainedEmergencyBatteryType =
                            _batteryTypes[featureParameters[TRUSTSIGHT_EMERGENCY_BATTERY_TYPE]];
        }

        if (featureParameters.ContainsKey(TRUSTSIGHT_EMERGENCY_BATTERY_TYPE_CONFIGURABLE))
        {
            // Convert.ToBoolean here returns false for a null value and throws FormatException on
            // text other than "true" or "false" in any case.
            deviceProperties.SelfContainedEmergencyBatteryTypeConfigurable =
                Convert.ToBoolean(featureParameters[TRUSTSIGHT_EMERGENCY_BATTERY_TYPE_CONFIGURABLE]);
        }
    }
    /// <summary>
    /// Reads an int power limit and three bool flags. SRB_HAS_ENABLED shares the text "Enabled"
    /// with other features' keys, but is only looked up in this feature's dictionary.
    /// </summary>
    private static void SetSrBridgeLoadSpecification(
       Dictionary<string, Dictionary<string, string>> features,
       DeviceProperties deviceProperties)
    {
        if (!features.ContainsKey(FeatureSet.SrBridgeLoadSpecification.FeatureId))
        {
            return;
        }

        var featureParameters = features[FeatureSet.SrBridgeLoadSpecification.FeatureId];

        if (featureParameters.ContainsKey(SRB_MAX_POWER_LIMIT))
        {
            deviceProperties.SrbMaxPowerLimit = int.Parse(featureParameters[SRB_MAX_POWER_LIMIT]);
        }

        if (featureParameters.ContainsKey(SRB_ENABLED_FEATURES))
        {
            deviceProperties.SrbEnabledFeatures = bool.Parse(featureParameters[SRB_ENABLED_FEATURES]);
        }

        if (featureParameters.ContainsKey(SRB_HAS_ENABLED))
        {
            deviceProperties.SrbHasEnabled = bool.Parse(featureParameters[SRB_HAS_ENABLED]);
        }

        if (featureParameters.ContainsKey(MIN_LAMP_DETECTION_DIM_LEVEL_ENABLED))
        {
            deviceProperties.MinLampDetectionDimLevelEnabled =
                bool.Parse(featureParameters[MIN_LAMP_DETECTION_DIM_LEVEL_ENABLED]);
        }
    }
    /// <summary>
    /// Reads four "has" capability flags and five matching on/off settings, all through bool.Parse.
    /// The capability and the setting for one option are stored independently, so a setting can be
    /// true while its capability flag is false or absent.
    /// </summary>
    private static void SetSrPowerSupply(
       Dictionary<string, Dictionary<string, string>> features,
       DeviceProperties deviceProperties)
    {
        if (!features.ContainsKey(FeatureSet.SrPowerSupply.FeatureId))
        {
            return;
        }

        var featureParameters = features[FeatureSet.SrPowerSupply.FeatureId];

        if (featureParameters.ContainsKey(HAS_SR_PSU_CURRENT_SELECT))
        {
            deviceProperties.HasSrPsuCurrentSelect = bool.Parse(featureParameters[HAS_SR_PSU_CURRENT_SELECT]);
        }

        if (featureParameters.ContainsKey(HAS_SR_PSU_AUTO_DISABLE))
        {
            deviceProperties.HasSrPsuAutoDisable = bool.Parse(featureParameters[HAS_SR_PSU_AUTO_DISABLE]);
        }

        if (featureParameters.ContainsKey(HAS_SR_PSU_HEART_BEAT))
        {
            deviceProperties.HasSrPsuHeartBeat = bool.Parse(featureParameters[HAS_SR_PSU_HEART_BEAT]);
        }

        if (featureParameters.ContainsKey(HAS_SR_PSU_LAST_GASP))
        {
            deviceProperties.HasSrPsuLastGasp = bool.Parse(featureParameters[HAS_SR_PSU_LAST_GASP]);
        }

        if (featureParameters.ContainsKey(SR_PSU_ENABLED))
        {
            deviceProperties.SrPsuEnabled = bool.Parse(featureParameters[SR_PSU_ENABLED]);
        }

        if (featureParameters.ContainsKey(SR_PSU_CURRENT_SELECT))
        {
            deviceProperties.SrPsuCurrentSelect = bool.Parse(featureParameters[SR_PSU_CURRENT_SELECT]);
        }

        if (featureParameters.ContainsKey(SR_PSU_AUTO_DISABLE))
        {
            deviceProperties.SrPsuAutoDisable = bool.Parse(featureParameters[SR_PSU_AUTO_DISABLE]);
        }

        if (featureParameters.ContainsKey(SR_PSU_HEARTBEAT_ENABLE))
        {
            deviceProperties.SrPsuHBEnable = bool.Parse(featureParameters[SR_PSU_HEARTBEAT_ENABLE]);
        }

        if (featureParameters.ContainsKey(SR_PSU_LAST_GASP_ENABLE))
        {
            deviceProperties.SrPsuLastGaspEnable = bool.Parse(featureParameters[SR_PSU_LAST_GASP_ENABLE]);
        }
    }
    /// <summary>
    /// Reads the start-up fade time range and unit. AstUnit is parsed as a ushort, so negative text
    /// or anything above 65535 throws OverflowException.
    /// </summary>
    private static void SetStartUpFadeTime(
        Dictionary<string, Dictionary<string, string>> features,
        DeviceProperties deviceProperties)
    {
        if (!features.ContainsKey(FeatureSet.StartUpFadeTime.FeatureId))
        {
            return;
        }

        var featureParameters = features[FeatureSet.StartUpFadeTime.FeatureId];

        if (featureParameters.ContainsKey(AST_MIN))
        {
            deviceProperties.MinimumAstValue = int.Parse(featureParameters[AST_MIN]);
        }

        if (featureParameters.ContainsKey(AST_MAX))
        {
            deviceProperties.MaximumAstValue = int.Parse(featureParameters[AST_MAX]);
        }

        if (featureParameters.ContainsKey(AST_UNIT))
        {
            deviceProperties.AstUnit = ushort.Parse(featureParameters[AST_UNIT]);
        }
    }
    /// <summary>
    /// Reads minimum and maximum dim levels for the bi-level mode and for two lines of the
    /// tri-level mode, plus an enable flag. Each minimum is stored without comparing it to its
    /// maximum.
    /// </summary>
    private static void SetStepDimming(
       Dictionary<string, Dictionary<string, string>> features,
       DeviceProperties deviceProperties)
    {
        if (!features.ContainsKey(FeatureSet.StepDimming.FeatureId))
        {
            return;
        }

        var featureParameters = features[FeatureSet.StepDimming.FeatureId];

        if (featureParameters.ContainsKey(STEPDIMMING_BI_DIM_LEVEL_MIN))
        {
            deviceProperties.BiMinDimLevel =
                int.Parse(featureParameters[STEPDIMMING_BI_DIM_LEVEL_MIN]);
        }

        if (featureParameters.ContainsKey(STEPDIMMING_BI_DIM_LEVEL_MAX))
        {
            deviceProperties.BiMaxDimLevel =
                int.Parse(featureParameters[STEPDIMMING_BI_DIM_LEVEL_MAX]);
        }

        if (featureParameters.ContainsKey(STEPDIMMING_TRILINE1_DIM_LEVEL_MIN))
        {
            deviceProperties.TriLine1MinDimLevel =
                int.Parse(featureParameters[STEPDIMMING_TRILINE1_DIM_LEVEL_MIN]);
        }

        if (featureParameters.ContainsKey(STEPDIMMING_TRILINE1_DIM_LEVEL_MAX))
        {
            deviceProperties.TriLine1MaxDimLevel =
                int.Parse(featureParameters[STEPDIMMING_TRILINE1_DIM_LEVEL_MAX]);
        }

        if (featureParameters.ContainsKey(STEPDIMMING_TRILINE2_DIM_LEVEL_MIN))
        {
            deviceProperties.TriLine2MinDimLevel =
                int.Parse(featureParameters[STEPDIMMING_TRILINE2_DIM_LEVEL_MIN]);
        }

        if (featureParameters.ContainsKey(STEPDIMMING_TRILINE2_DIM_LEVEL_MAX))
        {
            deviceProperties.TriLine2MaxDimLevel =
                int.Parse(featureParameters[STEPDIMMING_TRILINE2_DIM_LEVEL_MAX]);
        }

        if (featureParameters.ContainsKey(STEPDIMMING_HAS_ENABLED))
        {
            deviceProperties.StepDimmingHasEnabled =
                bool.Parse(featureParameters[STEPDIMMING_HAS_ENABLED]);
        }
    }
    /// <summary>
    /// Reads CCT bounds and options, the cool and warm point data through two helpers, and the
    /// power-on, per-channel AOC, failure and output values. The helpers take the same inner
    /// dictionary and run only when the tunable white feature is present. PowerOnTc set here may
    /// later be replaced by SetTouchAndDim.
    /// </summary>
    private static void SetTunableWhite(
       Dictionary<string, Dictionary<string, string>> features,
       DeviceProperties deviceProperties)
    {
        if (!features.ContainsKey(FeatureSet.TunableWhite.FeatureId))
        {
            return;
        }

        var featureParameters = features[FeatureSet.TunableWhite.FeatureId];

        if (featureParameters.ContainsKey(TW_CCT_MINIMUM_AOC))
        {
            // ushort.Parse accepts 0 to 65535. CctLightOutputControlOptions and LightOutputOverTc
            // below use byte.Parse and accept only 0 to 255.
            deviceProperties.CctMinimumAoc = ushort.Parse(featureParameters[TW_CCT_MINIMUM_AOC]);
        }

        if (featureParameters.ContainsKey(TW_CCT_MAXIMUM_AOC))
        {
            deviceProperties.CctMaximumAoc = ushort.Parse(featureParameters[TW_CCT_MAXIMUM_AOC]);
        }

        if (featureParameters.ContainsKey(TW_CCT_LIGHT_OUTPUT_CONTROL_OPTIONS))
        {
            deviceProperties.CctLightOutputControlOptions =
                byte.Parse(featureParameters[TW_CCT_LIGHT_OUTPUT_CONTROL_OPTIONS]);
        }

        // The two helpers touch disjoint properties, so their order does not matter. Putting them
        // before PowerOnTc only affects which OverflowException or FormatException appears first
        // on bad input.
        GetValuesFromFeatureParametersForLegacyFlexTuneInterface(deviceProperties, featureParameters);

        GetValuesFromFeatureParametersForFlexTuneInterface(deviceProperties, featureParameters);

        if (featureParameters.ContainsKey(TW_POWER_ON_TC))
        {
            deviceProperties.PowerOnTc = ushort.Parse(featureParameters[TW_POWER_ON_TC]);
        }

        if (featureParameters.ContainsKey(TW_COOL_AOC))
        {
            deviceProperties.CoolAoc = ushort.Parse(featureParameters[TW_COOL_AOC]);
        }

        if (featureParameters.ContainsKey(TW_WARM_AOC))
        {
            deviceProperties.WarmAoc = ushort.Parse(featureParameters[TW_WARM_AOC]);
        }

        if (featureParameters.ContainsKey(TW_SYSTEM_FAILURE_TC))
        {
            deviceProperties.SystemFailureTc = ushort.Parse(featureParameters[TW_SYSTEM_FAILURE_TC]);
        }

        if (featureParameters.ContainsKey(TW_LIGHT_OUTPUT_OVER_TC))
        {
            deviceProperties.LightOutputOverTc = byte.Parse(featureParameters[TW_LIGHT_OUTPUT_OVER_TC]);
        }

        if (featureParameters.ContainsKey(TW_FLEXTUNE_PROPERTIES))
        {
            deviceProperties.FlexTuneProperties = int.Parse(featureParameters[TW_FLEXTUNE_PROPERTIES]);
        }
    }

    /// <summary>
    /// Reads the cool end of the tunable white range: x and y as ushort, and coolest temperature,
    /// rated lumen and rated current as int. Each key is optional.
    /// </summary>
    private static void GetValuesFromFeatureParametersForLegacyFlexTuneInterface(
            DeviceProperties deviceProperties,
            Dictionary<string, string> featureParameters)
    {
        if (featureParameters.ContainsKey(TW_COOL_X))
        {
            deviceProperties.CoolX = ushort.Parse(featureParameters[TW_COOL_X]);
        }

        if (featureParameters.ContainsKey(TW_COOL_Y))
        {
            deviceProperties.CoolY = ushort.Parse(featureParameters[TW_COOL_Y]);
        }

        if (featureParameters.ContainsKey(TW_TC_PHYSICAL_COOLEST))
        {
            deviceProperties.TcPhysicalCoolest = int.Parse(featureParameters[TW_TC_PHYSICAL_COOLEST]);
        }

        if (featureParameters.ContainsKey(TW_COOL_RATED_LM))
        {
            deviceProperties.CoolRatedLm = int.Parse(featureParameters[TW_COOL_RATED_LM]);
        }

        if (featureParameters.ContainsKey(TW_COOL_RATED_CURRENT))
        {
            deviceProperties.CoolRatedCurrent = int.Parse(featureParameters[TW_COOL_RATED_CURRENT]);
        }
    }

    /// <summary>
    /// The warm-end counterpart of the legacy helper, reading warm x and y as ushort and warmest
    /// temperature, rated lumen and rated current as int.
    /// </summary>
    private static void GetValuesFromFeatureParametersForFlexTuneInterface(
           DeviceProperties deviceProperties,
           Dictionary<string, string> featureParameters)
    {
        if (featureParameters.ContainsKey(TW_WARM_X))
        {
            deviceProperties.WarmX = ushort.Parse(featureParameters[TW_WARM_X]);
        }

        if (featureParameters.ContainsKey(TW_WARM_Y))
        {
            deviceProperties.WarmY = ushort.Parse(featureParameters[TW_WARM_Y]);
        }

        if (featureParameters.ContainsKey(TW_TC_PHYSICAL_WARMEST))
        {
            deviceProperties.TcPhysicalWarmest = int.Parse(featureParameters[TW_TC_PHYSICAL_WARMEST]);
        }

        if (featureParameters.ContainsKey(TW_WARM_RATED_LM))
        {
            deviceProperties.WarmRatedLm = int.Parse(featureParameters[TW_WARM_RATED_LM]);
        }

        if (featureParameters.ContainsKey(TW_WARM_RATED_CURRENT))
        {
            deviceProperties.WarmRatedCurrent = int.Parse(featureParameters[TW_WARM_RATED_CURRENT]);
        }
    }

    /// <summary>
    /// Reads the touch-and-dim enable flag and its tunable white flag. It can also write PowerOnTc,
    /// the same property SetTunableWhite fills, and since it runs later its value wins when both
    /// features carry one.
    /// </summary>
    private static void SetTouchAndDim(
        Dictionary<string, Dictionary<string, string>> features,
        DeviceProperties deviceProperties)
    {
        if (!features.ContainsKey(FeatureSet.TouchAndDim.FeatureId))
        {
            return;
        }

        var featureParameters = features[FeatureSet.TouchAndDim.FeatureId];

        if (featureParameters.ContainsKey(TD_TOUCHDIM_ENABLED))
        {
            deviceProperties.TouchDimEnabled = bool.Parse(featureParameters[TD_TOUCHDIM_ENABLED]);
        }

        if (featureParameters.ContainsKey(TD_TUNABLE_WHITE_ENABLED))
        {
            deviceProperties.TouchDimTWEnabled = bool.Parse(featureParameters[TD_TUNABLE_WHITE_ENABLED]);
        }

        if (featureParameters.ContainsKey(TD_POWER_ON_CCT))
        {
            // Parsed as a ushort, so the value must lie between 0 and 65535.
            deviceProperties.PowerOnTc = ushort.Parse(featureParameters[TD_POWER_ON_CCT]);
        }
    }
    /// <summary>
    /// Reads the wireless interface value as a byte and the test id mask as four bytes, the same
    /// way SetLpt builds its mask.
    /// </summary>
    private static void SetFccRed(
       Dictionary<string, Dictionary<string, string>> features,
       DeviceProperties deviceProperties)
    {
        if (!features.ContainsKey(FeatureSet.FccRed.FeatureId))
        {
            return;
        }

        var featureParameters = features[FeatureSet.FccRed.FeatureId];

        if (featureParameters.ContainsKey(FCC_RED_WIRELESS_INTERFACES))
        {
            deviceProperties.FccRedWirelessInterfaces =
                byte.Parse(featureParameters[FCC_RED_WIRELESS_INTERFACES]);
        }

        if (featureParameters.ContainsKey(FCC_RED_TEST_ID_MASK))
        {
            // Same byte layout as LptTestIdMask: the int's bytes in machine endianness, for
            // example "5" becoming 05 00 00 00 on a little-endian machine.
            deviceProperties.FccRedTestIdMask =
                BitConverter.GetBytes(int.Parse(featureParameters[FCC_RED_TEST_ID_MASK])).ToList();
        }
    }
    /// <summary>
    /// Reads the minimum and maximum transmit power. Unlike the other setters it uses TryGetValue,
    /// which finds and reads the key in one lookup but behaves the same for a missing key.
    /// </summary>
    private static void SetTxPower(
       Dictionary<string, Dictionary<string, string>> features,
       DeviceProperties deviceProperties)
    {
        if (!features.ContainsKey(FeatureSet.TxPower.FeatureId))
        {
            return;
        }

        var featureParameters = features[FeatureSet.TxPower.FeatureId];

        if (featureParameters.TryGetValue(TX_POWER_MINIMUM, out string txPowermin))
        {
            // sbyte.Parse accepts -128 to 127, so negative powers parse, while "128" throws
            // OverflowException.
            deviceProperties.TxPowerMinimum = sbyte.Parse(txPowermin);
        }

        if (featureParameters.TryGetValue(TX_POWER_MAXIMUM, out string txPowermax))
        {
            deviceProperties.TxPowerMaximum = sbyte.Parse(txPowermax);
        }
    }
    /// <summary>
    /// Reads one byte per multi-configuration mode key plus the default mode. Each key is optional,
    /// and a missing one leaves its property unchanged.
    /// </summary>
    private static void SetMultiConfigMode(
       Dictionary<string, Dictionary<string, string>> features,
       DeviceProperties deviceProperties)
    {
        if (!features.ContainsKey(FeatureSet.MultiConfigMode.FeatureId))
        {
            return;
        }

        var featureParameters = features[FeatureSet.MultiConfigMode.FeatureId];

        if (featureParameters.ContainsKey(ONE_OF_207))
        {
            deviceProperties.OneOf207 = byte.Parse(featureParameters[ONE_OF_207]);
        }

        if (featureParameters.ContainsKey(TWO_OF_207))
        {
            deviceProperties.TwoOf207 = byte.Parse(featureParameters[TWO_OF_207]);
        }

        if (featureParameters.ContainsKey(THREE_OF_207))
        {
            deviceProperties.ThreeOf207 = byte.Parse(featureParameters[THREE_OF_207]);
        }

        if (featureParameters.ContainsKey(FOUR_OF_207))
        {
            deviceProperties.FourOf207 = byte.Parse(featureParameters[FOUR_OF_207]);
        }

        if (featureParameters.ContainsKey(ONE_OF_209_TC))
        {
            deviceProperties.OneOf209TC = byte.Parse(featureParameters[ONE_OF_209_TC]);
        }

        if (featureParameters.ContainsKey(TWO_OF_209_TC))
        {
            deviceProperties.TwoOf209TC = byte.Parse(featureParameters[TWO_OF_209_TC]);
        }

        if (featureParameters.ContainsKey(ONE_OF_209_RGBWAF))
        {
            deviceProperties.OneOf209RGBWAF = byte.Parse(featureParameters[ONE_OF_209_RGBWAF]);
        }

        if (featureParameters.ContainsKey(ONE_OF_209_RGBWAFPLUSXY))
        {
            deviceProperties.OneOf209RGBWAFPlusXY = byte.Parse(featureParameters[ONE_OF_209_RGBWAFPLUSXY]);
        }

        if (featureParameters.ContainsKey(ONE_OF_207_PLUUS_ONE_OF_209_TC))
        {
            deviceProperties.OneOf207PlusOneOf209TC = byte.Parse(featureParameters[ONE_OF_207_PLUUS_ONE_OF_209_TC]);
        }

        if (featureParameters.ContainsKey(DEFAULT_MULTICONFIGMODE))
        {
            deviceProperties.DefaultConfigurationMode = byte.Parse(featureParameters[DEFAULT_MULTICONFIGMODE]);
        }
    }
    /// <summary>
    /// Reads the coolest and warmest physical colour temperature bounds for the Dali209 feature as
    /// ints into their own properties.
    /// </summary>
    private static void SetDali209(
       Dictionary<string, Dictionary<string, string>> features,
       DeviceProperties deviceProperties)
    {
        if (!features.ContainsKey(FeatureSet.Dali209.FeatureId))
        {
            return;
        }

        var featureParameters = features[FeatureSet.Dali209.FeatureId];
        if (featureParameters.ContainsKey(DALI209_TC_PHYSICAL_COOLEST))
        {
            deviceProperties.Dali209TCPhysicalCoolest = int.Parse(featureParameters[DALI209_TC_PHYSICAL_COOLEST]);
        }

        if (featureParameters.ContainsKey(DALI209_TC_PHYSICAL_WARMEST))
        {
            deviceProperties.Dali209TCPhysicalWarmest = int.Parse(featureParameters[DALI209_TC_PHYSICAL_WARMEST]);
        }
    }
    #endregion featurespecific

    /// <summary>
    /// Maps battery type text to the index SetSelfContainedEmergency stores. The keys are whatever
    /// StringTable.GetString returns for these ids when the class is initialized, and lookups
    /// compare them exactly. If two ids returned the same text, the collection initializer's Add
    /// would throw and the class would fail to initialize.
    /// </summary>
    private static readonly Dictionary<string, int> _batteryTypes = new Dictionary<string, int>
    {
        { StringTable.GetString(22812), 0 },
        { StringTable.GetString(22809), 1 },
        { StringTable.GetString(23013), 2 },
    };
}
