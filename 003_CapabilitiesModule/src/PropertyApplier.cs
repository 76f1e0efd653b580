/*
 * Turns a dictionary of raw byte lists read from a device, keyed by ConfigurationSetting, into
 * typed values on a DeviceProperties object. ApplyDeviceProperties walks a fixed list of settings
 * and hands each one to a small converter chosen by the target type: bool, int, nullable byte or
 * ushort, or one of several enums. Every converter goes through one of two lookup overloads, so a
 * setting missing from the dictionary becomes null on the property. A present setting with the
 * wrong byte count throws. The class holds no state; a call reads the dictionary and writes the
 * given DeviceProperties, except that it reverses two mask lists in place.
 */
using CapabilitiesModule;
using DeviceLayerInterface;
using System;
using System.Collections.Generic;
using System.Linq;
using cs = CapabilitiesModule.Strings;
using extension = Utility.FeatureSet;
using Utility;

/// <summary>
/// Static helpers only. ApplyDeviceProperties is the entry point, and every other member is a
/// private converter that it calls directly or through ConvertByteListToFeatureSetList.
/// </summary>
internal static class PropertyApplier
{
    /// <summary>
    /// Converts bytes from device to properties of device.
    /// </summary>
    /// <param name="propertiesAsBytes">Properties retrieved from device</param>
    /// <param name="deviceProperties">Empty device properties</param>
    /// <param name="mode">Decides whether to only read the write protection properties or all of them</param>
    internal static void ApplyDeviceProperties(Dictionary<ConfigurationSetting, List<byte>> propertiesAsBytes, DeviceProperties deviceProperties, CapabilitiesMode mode = CapabilitiesMode.Default)
    {
        // The end of the method fills these two lists: the first holds the LPT_TestIDMask bytes
        // and the second the FCC_RED_Wireless_TestIDMask bytes, each taken straight from the
        // dictionary.
        List<byte> storedNvramFccRedMaskByteList;
        List<byte> storedNvramOwpMaskByteList;

        // In FirmwareVersion_1_3 mode only the two write-protection flags are set, and the method
        // returns early. Every other property on deviceProperties keeps whatever value it had
        // before the call. Any other mode, including the default, runs the full conversion below.
        if (mode == CapabilitiesMode.FirmwareVersion_1_3)
        {
            deviceProperties.SupportsOemWriteProtection = ConvertByteListToBool(propertiesAsBytes, ConfigurationSetting.SupportsOemWriteProtection);
            deviceProperties.OwpPerFeatureSupported = ConvertByteListToBool(propertiesAsBytes, ConfigurationSetting.SUPPORTS_OWP_PER_FEATURE);

            return;
        }

        // Each assignment below overwrites its property unconditionally, so a setting absent from
        // the dictionary writes null rather than keeping the old value. Several properties come
        // from the same setting: MinimumDimLevel and MinDimLvl1To10VMin both use
        // MINIMUM_DIM_LEVEL, and MaxStartDim and TMaxStart both use TMAX_Start. Such pairs always
        // hold equal values after this call.
        deviceProperties.MinimumDimLevel = ConvertByteListToInt(propertiesAsBytes, ConfigurationSetting.MINIMUM_DIM_LEVEL);
        deviceProperties.MinimumAstValue = ConvertByteListToInt(propertiesAsBytes, ConfigurationSetting.MAX_MIN_AST_Voltages_ISD9_MinimumAst);
        deviceProperties.MaximumAstValue = ConvertByteListToInt(propertiesAsBytes, ConfigurationSetting.MAX_MIN_AST_Voltages_ISD9_MaximumAst);
        // Combines two settings into one enum. See ConvertByteListToStoreToNvram for how the one
        // or two bytes choose None, single or batch flashing.
        deviceProperties.StoreSubmbToNvram = ConvertByteListToStoreToNvram(propertiesAsBytes, ConfigurationSetting.StoreSubmbToNvram, ConfigurationSetting.StoreSubmbToNvramSpecificCommand);
        deviceProperties.AutoResetEnergyConsumedEnabled = ConvertByteListToBool(propertiesAsBytes, ConfigurationSetting.AutoResetOfEnergyConsumedForMainsDetection);
        deviceProperties.FirmwareUpdateUsingUuFileEnabled = ConvertByteListToBool(propertiesAsBytes, ConfigurationSetting.FirmwareUpdateUsingUuFile);
        deviceProperties.AocMinCurrent = ConvertByteListToInt(propertiesAsBytes, ConfigurationSetting.AOC_MinCurrent);
        deviceProperties.AocMaxCurrent = ConvertByteListToInt(propertiesAsBytes, ConfigurationSetting.AOC_MaxCurrent);
        // A mode byte outside 0 to 2 yields null here, the same result as a missing setting.
        deviceProperties.AocEnablingMode = ConvertByteListToEnablingMode(propertiesAsBytes, ConfigurationSetting.AutonomousModeAoc_Enable);
        deviceProperties.MaxLedVoltage = ConvertByteListToInt(propertiesAsBytes, ConfigurationSetting.MAX_MIN_AST_Voltages_ISD9_MaxLedVoltage);
        deviceProperties.DimStartStopDelta = ConvertByteListToInt(propertiesAsBytes, ConfigurationSetting.MAX_START_STOP_DELTA);
        deviceProperties.ShutdownTemperatureMtpConfigurable = ConvertByteListToBool(propertiesAsBytes, ConfigurationSetting.MTP_ConfigSr_TS_ShutdownEnable);
        deviceProperties.MinDimLvl1To10VMin = ConvertByteListToInt(propertiesAsBytes, ConfigurationSetting.MINIMUM_DIM_LEVEL);
        deviceProperties.HasLedLightEngines = ConvertByteListToBool(propertiesAsBytes, ConfigurationSetting.HasLedLightEngines);
        deviceProperties.Ntc1Selectable = ConvertByteListToBool(propertiesAsBytes, ConfigurationSetting.Ntc1Selectable);
        deviceProperties.Ntc2Selectable = ConvertByteListToBool(propertiesAsBytes, ConfigurationSetting.Ntc2Selectable);
        deviceProperties.Ntc3Selectable = ConvertByteListToBool(propertiesAsBytes, ConfigurationSetting.Ntc3Selectable);
        deviceProperties.Ntc4Selectable = ConvertByteListToBool(propertiesAsBytes, ConfigurationSetting.Ntc4Selectable);
        deviceProperties.Ntc5Selectable = ConvertByteListToBool(propertiesAsBytes, ConfigurationSetting.Ntc5Selectable);
        deviceProperties.SupportsZentevikTraceability = ConvertByteListToBool(propertiesAsBytes, ConfigurationSetting.SUPPORTS_Zentevik_Traceability);
        deviceProperties.SupportsOemReadoutProtection = ConvertByteListToBool(propertiesAsBytes, ConfigurationSetting.SupportsOemReadoutProtection);
        deviceProperties.SupportsOemWriteProtection = ConvertByteListToBool(propertiesAsBytes, ConfigurationSetting.SupportsOemWriteProtection);
        deviceProperties.FeatureSelling = ConvertByteListToBool(propertiesAsBytes, ConfigurationSetting.FEATURE_SELLING);
        deviceProperties.OwpPerFeatureSupported = ConvertByteListToBool(propertiesAsBytes, ConfigurationSetting.SUPPORTS_OWP_PER_FEATURE);
        // The two settings act as two bits of one value. If the device reports only one of them
        // with a single byte, the call throws, because the converter needs exactly two bytes.
        deviceProperties.ShowTimeBased = ConvertByteListToDynadimTimeBased(propertiesAsBytes, ConfigurationSetting.ShowTimeBased1, ConfigurationSetting.ShowTimeBased2);
        // Unlike ConvertByteListToBool, the TW and extended fade time converters map byte values
        // other than 0 and 1 to null instead of false.
        deviceProperties.ShowTwBased = ConvertByteListToDynadimTwBased(propertiesAsBytes, ConfigurationSetting.SupportsDynadimTw);
        deviceProperties.ShowExtendedFadetime = ConvertByteListToDynadimExtendedFadeTime(propertiesAsBytes, ConfigurationSetting.ShowExtendedFadetime);
        deviceProperties.ShowFadeTime = ConvertByteListToBool(propertiesAsBytes, ConfigurationSetting.ShowFadeTime);
        deviceProperties.ShowOverride = ConvertByteListToBool(propertiesAsBytes, ConfigurationSetting.ShowOverride);
        deviceProperties.DynadimMaxNumberOfScenes = ConvertByteListToInt(propertiesAsBytes, ConfigurationSetting.DynadimMaximumScenes);
        deviceProperties.MCDynadimNrOfScenes = ConvertByteListToInt(propertiesAsBytes, ConfigurationSetting.MC_DynadimNumberOfScenes);
        deviceProperties.LineSwitchShowFadeOptions = ConvertByteListToBool(propertiesAsBytes, ConfigurationSetting.LineSwitchShowFadeOptionsDisabled);
        deviceProperties.EmergencyAllowDimmingAvailable = ConvertByteListToBool(propertiesAsBytes, ConfigurationSetting.Emergency_AllowDimmingFeatureAvailable);
        deviceProperties.EmergencyHasEnabled = ConvertByteListToBool(propertiesAsBytes, ConfigurationSetting.Emergency_HaveNominalLightRegulationEnabled);
        deviceProperties.MinDimLvl1To10VCurveSelection = ConvertByteListToBool(propertiesAsBytes, ConfigurationSetting.SUPPORTS_MIN_DIM_LEVEL_Curve_Selection);
        deviceProperties.MinDimLvl1To10VHasEnabled = ConvertByteListToBool(propertiesAsBytes, ConfigurationSetting.minDimLevelOneToTenVoltEnabled);
        deviceProperties.MinDimLvl1To10VCurvedSelectable = ConvertByteListToBool(propertiesAsBytes, ConfigurationSetting.SupportsTapering1To10VCurved);
        deviceProperties.MinDimLvl1To8VLinearSelectable = ConvertByteListToBool(propertiesAsBytes, ConfigurationSetting.SupportsTapering1To8VLinear);
        deviceProperties.MinDimLvl1To9VLinearSelectable = ConvertByteListToBool(propertiesAsBytes, ConfigurationSetting._1To9VLinearSelection);
        deviceProperties.MinDimLvl1To8VLogSelectable = ConvertByteListToBool(propertiesAsBytes, ConfigurationSetting.SupportsTapering1To8VLog);
        deviceProperties.MinDimLvl1To9VReversedLinearSelectable = ConvertByteListToBool(propertiesAsBytes, ConfigurationSetting.SupportsTapering1To9VReversedLinear);
        deviceProperties.MinDimLvl0To5VReversedLinearSelectable = ConvertByteListToBool(propertiesAsBytes, ConfigurationSetting.SupportsTapering0To5VReversedLinear);
        deviceProperties.HasDimToOff = ConvertByteListToBool(propertiesAsBytes, ConfigurationSetting.SupportsDimToOff);
        deviceProperties.HasFastFade = ConvertByteListToBool(propertiesAsBytes, ConfigurationSetting.SupportsFastFade);
        deviceProperties.HasDimOffThreshold = ConvertByteListToBool(propertiesAsBytes, ConfigurationSetting.SupportsDimOffThreshold);
        deviceProperties.HasFadeOnFadeOff = ConvertByteListToBool(propertiesAsBytes, ConfigurationSetting.SupportsFadeOnFadeOff);
        deviceProperties.ShowNtcOnLedSetWarningOnAocTab = ConvertByteListToBool(propertiesAsBytes, ConfigurationSetting.ShowNtcOnLedSetWarningOnAocTab);
        deviceProperties.ShowAocWarningOnNtcOnLedSetTab = ConvertByteListToBool(propertiesAsBytes, ConfigurationSetting.ShowAocWarningOnNtcOnLedSetTab);
        deviceProperties.LedSetMinResistorValue = ConvertByteListToInt(propertiesAsBytes, ConfigurationSetting.AutonomousModeAoc_minimumLedResistor);
        deviceProperties.LedSetMaxResistorValue = ConvertByteListToInt(propertiesAsBytes, ConfigurationSetting.AutonomousModeAoc_maximumLedResistor);
        deviceProperties.HideEnable = ConvertByteListToBool(propertiesAsBytes, ConfigurationSetting.HIDE_Enable);
        deviceProperties.DtlHideShutdown = ConvertByteListToBool(propertiesAsBytes, ConfigurationSetting.DaliHideTSD);
        deviceProperties.DtlHideStopDim = ConvertByteListToBool(propertiesAsBytes, ConfigurationSetting.DaliHideStopDim);
        deviceProperties.MaxStartDim = ConvertByteListToInt(propertiesAsBytes, ConfigurationSetting.TMAX_Start);
        deviceProperties.MaxStopDim = ConvertByteListToInt(propertiesAsBytes, ConfigurationSetting.TMAX_Stop);
        deviceProperties.MaxShutDown = ConvertByteListToInt(propertiesAsBytes, ConfigurationSetting.TMAX_Shutdown);
        deviceProperties.TMaxStart = ConvertByteListToInt(propertiesAsBytes, ConfigurationSetting.TMAX_Start);
        deviceProperties.TMaxStop = ConvertByteListToInt(propertiesAsBytes, ConfigurationSetting.TMAX_Stop);
        deviceProperties.TMaxShutdown = ConvertByteListToInt(propertiesAsBytes, ConfigurationSetting.TMAX_Shutdown);
        // Never null. The list is built from eight support flags and is empty when none of them
        // reads as 1.
        deviceProperties.AvailableInterfaces = ConvertByteListToFeatureSetList(propertiesAsBytes);
        deviceProperties.BiMinDimLevel = ConvertByteListToInt(propertiesAsBytes, ConfigurationSetting.BI_LINE_MINIMUM_DIM_LEVEL);
        deviceProperties.BiMaxDimLevel = ConvertByteListToInt(propertiesAsBytes, ConfigurationSetting.SR_BI_LINE_MAXIMUM_DIM_LEVEL);
        deviceProperties.TriLine1MinDimLevel = ConvertByteListToInt(propertiesAsBytes, ConfigurationSetting.SR_Tri_LINE_1_CHANNEL_MINIMUM_DIM_LEVEL);
        deviceProperties.TriLine1MaxDimLevel = ConvertByteListToInt(propertiesAsBytes, ConfigurationSetting.SR_Tri_LINE_1_CHANNEL_MAXIMUM_DIM_LEVEL);
        deviceProperties.TriLine2MinDimLevel = ConvertByteListToInt(propertiesAsBytes, ConfigurationSetting.SR_Tri_LINE_2_CHANNEL_MINIMUM_DIM_LEVEL);
        deviceProperties.TriLine2MaxDimLevel = ConvertByteListToInt(propertiesAsBytes, ConfigurationSetting.SR_Tri_LINE_2_CHANNEL_MAXIMUM_DIM_LEVEL);
        deviceProperties.StepDimmingHasEnabled = ConvertByteListToBool(propertiesAsBytes, ConfigurationSetting.SupportsStepDimming);
        deviceProperties.MaxPowerLevel = ConvertByteListToInt(propertiesAsBytes, ConfigurationSetting.MaxPowerLevel);
        // SrbMaxPowerLimit and MaxPowerLevel read the same MaxPowerLevel setting, so they end up
        // equal.
        deviceProperties.SrbMaxPowerLimit = ConvertByteListToInt(propertiesAsBytes, ConfigurationSetting.MaxPowerLevel);
        deviceProperties.MultiChannelMaxNumberOfChannels = ConvertByteListToInt(propertiesAsBytes, ConfigurationSetting.MultiChannelMaxNumberOfChannels);
        deviceProperties.MultiChannelMinNumberOfChannels = ConvertByteListToInt(propertiesAsBytes, ConfigurationSetting.MultiChannelMinNumberOfChannels);
        deviceProperties.MultiChannelAocMaxCurrentSum = ConvertByteListToInt(propertiesAsBytes, ConfigurationSetting.MultiChannelAoc_maxCurrentSum);
        deviceProperties.MultiChannelAocMinCurrentSum = ConvertByteListToInt(propertiesAsBytes, ConfigurationSetting.MultiChannelAoc_minCurrentSum);
        deviceProperties.MultiChannelAocMaxCurrentChannel1 = ConvertByteListToInt(propertiesAsBytes, ConfigurationSetting.MultiChannelAoc_maxCurrentChannel1);
        deviceProperties.MultiChannelAocMinCurrentChannel1 = ConvertByteListToInt(propertiesAsBytes, ConfigurationSetting.MultiChannelAoc_minCurrentChannel1);
        deviceProperties.MultiChannelAocMaxCurrentChannel2 = ConvertByteListToInt(propertiesAsBytes, ConfigurationSetting.MultiChannelAoc_maxCurrentChannel2);
        deviceProperties.MultiChannelAocMinCurrentChannel2 = ConvertByteListToInt(propertiesAsBytes, ConfigurationSetting.MultiChannelAoc_minCurrentChannel2);
        deviceProperties.MultiChannelAocMaxCurrentChannel3 = ConvertByteListToInt(propertiesAsBytes, ConfigurationSetting.MultiChannelAoc_maxCurrentChannel3);
        deviceProperties.MultiChannelAocMinCurrentChannel3 = ConvertByteListToInt(propertiesAsBytes, ConfigurationSetting.MultiChannelAoc_minCurrentChannel3);
        deviceProperties.MultiChannelAocMaxCurrentChannel4 = ConvertByteListToInt(propertiesAsBytes, ConfigurationSetting.MultiChannelAoc_maxCurrentChannel4);
        deviceProperties.MultiChannelAocMinCurrentChannel4 = ConvertByteListToInt(propertiesAsBytes, ConfigurationSetting.MultiChannelAoc_minCurrentChannel4);
        deviceProperties.MultiChannelAocMaxCurrentChannel5 = ConvertByteListToInt(propertiesAsBytes, ConfigurationSetting.MultiChannelAoc_maxCurrentChannel5);
        deviceProperties.MultiChannelAocMinCurrentChannel5 = ConvertByteListToInt(propertiesAsBytes, ConfigurationSetting.MultiChannelAoc_minCurrentChannel5);
        deviceProperties.MultiChannelAocMaxCurrentChannel6 = ConvertByteListToInt(propertiesAsBytes, ConfigurationSetting.MultiChannelAoc_maxCurrentChannel6);
        deviceProperties.MultiChannelAocMinCurrentChannel6 = ConvertByteListToInt(propertiesAsBytes, ConfigurationSetting.MultiChannelAoc_minCurrentChannel6);
        // This setting is read as an int rather than a flag, so a value such as 2 is kept as 2
        // instead of collapsing to false.
        deviceProperties.MultiChannelAocEnableHide = ConvertByteListToInt(propertiesAsBytes, ConfigurationSetting.MultiChannelAoc_EnableHide);
        deviceProperties.AocPwmNumberOfPoints = ConvertByteListToInt(propertiesAsBytes, ConfigurationSetting.AocPwmNumberOfPoints);
        deviceProperties.AocPwmCurrentPoint1 = ConvertByteListToInt(propertiesAsBytes, ConfigurationSetting.AocPwmCurrentPoint1);
        deviceProperties.AocPwmPulseWidthPoint1 = ConvertByteListToInt(propertiesAsBytes, ConfigurationSetting.AocPwmPulseWidthPoint1);
        deviceProperties.AocPwmCurrentPoint2 = ConvertByteListToInt(propertiesAsBytes, ConfigurationSetting.AocPwmCurrentPoint2);
        deviceProperties.AocPwmPulseWidthPoint2 = ConvertByteListToInt(propertiesAsBytes, ConfigurationSetting.AocPwmPulseWidthPoint2);
        deviceProperties.AocPwmCurrentPoint3 = ConvertByteListToInt(propertiesAsBytes, ConfigurationSetting.AocPwmCurrentPoint3);
        deviceProperties.AocPwmPulseWidthPoint3 = ConvertByteListToInt(propertiesAsBytes, ConfigurationSetting.AocPwmPulseWidthPoint3);
        deviceProperties.AocPwmCurrentPoint4 = ConvertByteListToInt(propertiesAsBytes, ConfigurationSetting.AocPwmCurrentPoint4);
        deviceProperties.AocPwmPulseWidthPoint4 = ConvertByteListToInt(propertiesAsBytes, ConfigurationSetting.AocPwmPulseWidthPoint4);
        deviceProperties.SelfContainedEmergencyBatteryType = ConvertByteListToInt(propertiesAsBytes, ConfigurationSetting.SelfContainedEmergencyBatteryType);
        deviceProperties.SelfContainedEmergencyBatteryTypeConfigurable = ConvertByteListToBool(propertiesAsBytes, ConfigurationSetting.SelfContainedEmergencyBatteryTypeConfigurable);
        // ConvertByteListToNullableByte takes only the first byte, so any extra bytes stored for
        // these settings are ignored.
        deviceProperties.NrOfDmxPersonalities = ConvertByteListToNullableByte(propertiesAsBytes, ConfigurationSetting.SREnocean_DmxPersonality);
        deviceProperties.HasSrPsuCurrentSelect = ConvertByteListToBool(propertiesAsBytes, ConfigurationSetting.SR_CurrentSupportsSelection);
        deviceProperties.HasSrPsuAutoDisable = ConvertByteListToBool(propertiesAsBytes, ConfigurationSetting.SR_Psu_AutoDisable);
        deviceProperties.HasSrPsuHeartBeat = ConvertByteListToBool(propertiesAsBytes, ConfigurationSetting.SR_PsuHasHeartbeat);
        deviceProperties.HasSrPsuLastGasp = ConvertByteListToBool(propertiesAsBytes, ConfigurationSetting.SrPsuHasLastGasp);
        deviceProperties.TouchDimTWEnabled = ConvertByteListToBool(propertiesAsBytes, ConfigurationSetting.Supports54PercentTouchAndDimLookup);
        deviceProperties.TouchDimEnabled = ConvertByteListToBool(propertiesAsBytes, ConfigurationSetting.HAS_TouchDim);
        deviceProperties.AstUnit = ConvertByteListToNullableByte(propertiesAsBytes, ConfigurationSetting.ASTUnitCCTAndDuvValue);
        // Each CCT limit must be stored as exactly two bytes, or the call throws
        // ArgumentException.
        deviceProperties.CctMinimumAoc = ConvertByteListToNullableUshort(propertiesAsBytes, ConfigurationSetting.ManualFlexAOCMinimumCCTValue);
        deviceProperties.CctMaximumAoc = ConvertByteListToNullableUshort(propertiesAsBytes, ConfigurationSetting.ManualFlexAOCMaximumCCTValue);
        deviceProperties.CctLightOutputControlOptions = ConvertByteListToNullableByte(propertiesAsBytes, ConfigurationSetting.CCT_LightOutputControl_Options);
        deviceProperties.FccRedWirelessInterfaces = ConvertByteListToNullableByte(propertiesAsBytes, ConfigurationSetting.FCC_RED_Wireless_Interfaces);
        // The raw byte is reinterpreted as signed. Under the default unchecked context a stored
        // 0xF6 (246) reads as -10, while bytes 0 to 127 keep their value.
        deviceProperties.TxPowerMinimum = (sbyte?)ConvertByteListToNullableByte(propertiesAsBytes, ConfigurationSetting.TxPowerMinimum);
        deviceProperties.TxPowerMaximum = (sbyte?)ConvertByteListToNullableByte(propertiesAsBytes, ConfigurationSetting.TxPowerMaximum);
        // DiagnosticsMaximumNominalCurrent reuses AOC_MaxCurrent, so it matches AocMaxCurrent.
        deviceProperties.DiagnosticsMaximumNominalCurrent = ConvertByteListToInt(propertiesAsBytes, ConfigurationSetting.AOC_MaxCurrent);
        deviceProperties.MainsStartingVoltage = ConvertByteListToInt(propertiesAsBytes, ConfigurationSetting.MAINS_StartingVoltage);
        deviceProperties.MainsNominalLowVoltage = ConvertByteListToInt(propertiesAsBytes, ConfigurationSetting.MAINS_NominalLowVoltage);
        deviceProperties.MainsNominalHighVoltage = ConvertByteListToInt(propertiesAsBytes, ConfigurationSetting.MAINS_NominalHighVoltage);
        deviceProperties.MainsPerformanceLowVoltage = ConvertByteListToInt(propertiesAsBytes, ConfigurationSetting.MAINS_Performance_LowVoltage);
        deviceProperties.MainsPerformanceHighVoltage = ConvertByteListToInt(propertiesAsBytes, ConfigurationSetting.MAINS_Performance_HighVoltage);
        deviceProperties.DiagnosticsBinSetNumber = ConvertByteListToInt(propertiesAsBytes, ConfigurationSetting.DiagnosticsBinSetNumber);

        // The lookup returns the list object held in propertiesAsBytes, not a copy, and
        // List<T>.Reverse works in place. After this call the caller's dictionary also holds the
        // mask reversed, and a second call with the same dictionary reverses it back. For example,
        // stored bytes [0x01, 0x02, 0x04] end up as [0x04, 0x02, 0x01]. When the setting is
        // absent, LptTestIdMask is left unchanged rather than set to null.
        if (ConvertBytearrayToArrayIsSupported(propertiesAsBytes, ConfigurationSetting.LPT_TestIDMask, out storedNvramFccRedMaskByteList))
        {
            storedNvramFccRedMaskByteList.Reverse();
            deviceProperties.LptTestIdMask = storedNvramFccRedMaskByteList;
        }

        // The FCC/RED wireless test ID mask gets the same in-place reversal. The property is
        // likewise left as it was when the setting is missing.
        if (ConvertBytearrayToArrayIsSupported(propertiesAsBytes, ConfigurationSetting.FCC_RED_Wireless_TestIDMask, out storedNvramOwpMaskByteList))
        {
            storedNvramOwpMaskByteList.Reverse();
            deviceProperties.FccRedTestIdMask = storedNvramOwpMaskByteList;
        }
    }

    /// <summary>
    /// Collects feature identifiers for each interface whose support flag reads as true, in the
    /// fixed order of the checks below. Comparing the bool? with == true makes both a missing
    /// setting and a byte other than 1 count as unsupported. A present flag with a byte count other
    /// than one still throws from ConvertByteListToBool. The SupportsDali flag adds the resource
    /// string cs.LocalizedText2; every other flag adds a FeatureId from FeatureSet.
    /// </summary>
    private static List<string> ConvertByteListToFeatureSetList(Dictionary<ConfigurationSetting, List<byte>> propertiesAsBytes)
    {
        var featureIds = new List<string> { };

        if (ConvertByteListToBool(propertiesAsBytes, ConfigurationSetting.SupportsDynadim) == true)
        {
            featureIds.Add(extension.Dynadim.FeatureId);
        }
        if (ConvertByteListToBool(propertiesAsBytes, ConfigurationSetting.SupportsDali) == true)
        {
            featureIds.Add(cs.LocalizedText2);
        }
        if (ConvertByteListToBool(propertiesAsBytes, ConfigurationSetting.LegacyAnyOneToTenVolts) == true)
        {
            featureIds.Add(extension.MinDimLevelOneToTenVolt.FeatureId);
        }
        if (ConvertByteListToBool(propertiesAsBytes, ConfigurationSetting.LegacyTouchDim) == true)
        {
            featureIds.Add(extension.TouchAndDim.FeatureId);
        }
        if (ConvertByteListToBool(propertiesAsBytes, ConfigurationSetting.LegacyLineSwitch) == true)
        {
            featureIds.Add(extension.LineSwitch.FeatureId);
        }
        if (ConvertByteListToBool(propertiesAsBytes, ConfigurationSetting.LegacyAmpDim) == true)
        {
            featureIds.Add(extension.AmpDim.FeatureId);
        }
        if (ConvertByteListToBool(propertiesAsBytes, ConfigurationSetting.StepDimForLedSelectable) == true)
        {
            featureIds.Add(extension.LumiStep.FeatureId);
        }
        if (ConvertByteListToBool(propertiesAsBytes, ConfigurationSetting.CodedMainsSelectable) == true)
        {
            featureIds.Add(extension.CodedMains.FeatureId);
        }

        return featureIds;
    }

    /// <summary>
    /// Reads a one-byte flag. Only the value 1 gives true, so 0 and any other byte such as 2 or 255
    /// give false. A missing setting returns null. A list that is empty or longer than one byte
    /// throws ArgumentException with cs.LocalizedText7.
    /// </summary>
    private static bool? ConvertByteListToBool(Dictionary<ConfigurationSetting, List<byte>> propertiesAsBytes, ConfigurationSetting property)
    {
        List<byte> convertedByteArray;

        if (!ConvertBytearrayToArrayIsSupported(propertiesAsBytes, property, out convertedByteArray))
        {
            return null;
        }

        if (convertedByteArray.Count != 1)
        {
            throw new ArgumentException(cs.LocalizedText7);
        }

        return convertedByteArray[0] == 1;
    }

    /// <summary>
    /// Merges the generic store flag and the specific-command flag into one StoreSubmbToNvram
    /// value. The multi-key lookup concatenates the bytes of whichever keys are present, in the
    /// order passed, so the byte count shows what was reported. Returns null when neither key
    /// yields any bytes or when the combined list has three or more bytes.
    /// </summary>
    private static StoreSubmbToNvram? ConvertByteListToStoreToNvram(Dictionary<ConfigurationSetting, List<byte>> propertiesAsBytes, ConfigurationSetting storeToNvramViaCommandEntry, ConfigurationSetting storeToNvramSpecificCommand)
    {
        List<byte> convertedByteArray;

        if (!ConvertBytearrayToArrayIsSupported(propertiesAsBytes, new List<ConfigurationSetting> { storeToNvramViaCommandEntry, storeToNvramSpecificCommand }, out convertedByteArray))
        {
            return null;
        }

        switch (convertedByteArray.Count)
        {
            // With one byte, the code checks whether ConfigurationSetting.StoreSubmbToNvram itself
            // is in the dictionary to tell which key supplied the byte. If that key is absent, the
            // byte came from storeToNvramSpecificCommand, and a 1 means batch flashing. If the key
            // is present, a 1 means single flashing. A 0, or any value other than 1, gives None
            // either way.
            case 1:
                if ((convertedByteArray[0] == 1)
                && !propertiesAsBytes.ContainsKey(ConfigurationSetting.StoreSubmbToNvram))
                {
                    // Line switch backwards compatibility
                    return StoreSubmbToNvram.FlashSubmbBatch;
                }
                if (convertedByteArray[0] == 1)
                {
                    return StoreSubmbToNvram.FlashSubmbSingle;
                }
                else
                {
                    return StoreSubmbToNvram.None;
                }
            // When each key supplied one byte, the second byte is the specific-command flag and
            // takes priority. [0,1] and [1,1] give FlashSubmbBatch, and [1,0] gives
            // FlashSubmbSingle. Every other pair, such as [0,0] or [1,2], gives None.
            case 2:
                if (convertedByteArray[1] == 1)
                {
                    return StoreSubmbToNvram.FlashSubmbBatch;
                }
                else if (convertedByteArray[0] == 1 && convertedByteArray[1] == 0)
                {
                    return StoreSubmbToNvram.FlashSubmbSingle;
                }
                else
                {
                    return StoreSubmbToNvram.None;
                }
            default:
                break;
        }

        return null;
    }

    /// <summary>
    /// Maps a single mode byte to AocEnablingMode: 0 is Off, 1 is Autonomous and 2 is Manual. Any
    /// other byte value returns null, which a caller cannot tell apart from a missing setting. A
    /// byte count other than one throws ArgumentException with cs.LocalizedText7.
    /// </summary>
    private static AocEnablingMode? ConvertByteListToEnablingMode(Dictionary<ConfigurationSetting, List<byte>> propertiesAsBytes, ConfigurationSetting property)
    {
        List<byte> convertedByteArray;

        if (!ConvertBytearrayToArrayIsSupported(propertiesAsBytes, property, out convertedByteArray))
        {
            return null;
        }

        if (convertedByteArray.Count != 1)
        {
            throw new ArgumentException(cs.LocalizedText7);
        }

        switch (convertedByteArray[0])
        {
            case 0:
                return AocEnablingMode.Off;
            case 1:
                return AocEnablingMode.Autonomous;
            case 2:
                return AocEnablingMode.Manual;
            default:
                return null;
        }
    }

    /// <summary>
    /// Treats the two settings as the low and high bit of a two-bit number, in the order the keys
    /// are passed. The concatenated list must hold exactly two bytes, or ArgumentException with
    /// cs.LocalizedText9 is thrown, for example when only one single-byte setting is present.
    /// </summary>
    private static DynadimTimeBased? ConvertByteListToDynadimTimeBased(Dictionary<ConfigurationSetting, List<byte>> propertiesAsBytes, ConfigurationSetting timeBasedBit1, ConfigurationSetting timeBasedBit2)
    {
        List<byte> convertedByteArray;

        if (!ConvertBytearrayToArrayIsSupported(propertiesAsBytes, new List<ConfigurationSetting> { timeBasedBit1, timeBasedBit2 }, out convertedByteArray))
        {
            return null;
        }

        if (convertedByteArray.Count != 2)
        {
            throw new ArgumentException(cs.LocalizedText9);
        }

        // Worked values: [0,0] gives 0 (Show), [1,0] gives 1 (ThreeHundredSecondsMinimum), [0,1]
        // gives 2 (Hide), and [1,1] gives 3, which falls to the default and returns null. The
        // bytes are added as numbers rather than masked, so [2,0] also yields 2 and reads as Hide.
        int parsedNumber = convertedByteArray[0] + convertedByteArray[1] * 2;

        switch (parsedNumber)
        {
            case 0:
                return DynadimTimeBased.Show;
            case 1:
                return DynadimTimeBased.ThreeHundredSecondsMinimum;
            case 2:
                return DynadimTimeBased.Hide;
            default:
                return null;
        }
    }

    /// <summary>
    /// Maps the TW support byte to Hide for 0 and Show for 1, and any other value to null. It uses
    /// the multi-key lookup with one key, so a present but empty list counts as unsupported and
    /// returns null instead of throwing. Longer lists throw ArgumentException with
    /// cs.LocalizedText9.
    /// </summary>
    private static DynadimTwBased? ConvertByteListToDynadimTwBased(Dictionary<ConfigurationSetting, List<byte>> propertiesAsBytes, ConfigurationSetting DynadimTw)
    {
        List<byte> convertedByteArray;

        if (!ConvertBytearrayToArrayIsSupported(propertiesAsBytes, new List<ConfigurationSetting> { DynadimTw }, out convertedByteArray))
        {
            return null;
        }

        if (convertedByteArray.Count != 1)
        {
            throw new ArgumentException(cs.LocalizedText9);
        }

        var parsedValue = convertedByteArray[0];

        if (parsedValue == 0)
        {
            return DynadimTwBased.Hide;
        }
        else if (parsedValue == 1)
        {
            return DynadimTwBased.Show;
        }

        return null;
    }

    /// <summary>
    /// Uses the same scheme as ConvertByteListToDynadimTwBased for the extended fade time setting.
    /// A 0 hides and a 1 shows. Other values and missing or empty entries give null, and more than
    /// one byte throws.
    /// </summary>
    private static DynadimExtendedFadeTime? ConvertByteListToDynadimExtendedFadeTime(Dictionary<ConfigurationSetting, List<byte>> propertiesAsBytes, ConfigurationSetting DynadimExtendedFadetime)
    {
        List<byte> convertedByteArray;

        if (!ConvertBytearrayToArrayIsSupported(propertiesAsBytes, new List<ConfigurationSetting> { DynadimExtendedFadetime }, out convertedByteArray))
        {
            return null;
        }

        if (convertedByteArray.Count != 1)
        {
            throw new ArgumentException(cs.LocalizedText9);
        }

        var parsedValue = convertedByteArray[0];

        if (parsedValue == 0)
        {
            return DynadimExtendedFadeTime.Hide;
        }
        else if (parsedValue == 1)
        {
            return DynadimExtendedFadeTime.Show;
        }

        return null;
    }

    /// <summary>
    /// Builds an int from one to four bytes, most significant byte first. A missing setting returns
    /// null. Zero bytes or more than four throw ArgumentException with cs.LocalizedText6.
    /// </summary>
    private static int? ConvertByteListToInt(Dictionary<ConfigurationSetting, List<byte>> propertiesAsBytes, ConfigurationSetting property)
    {
        List<byte> convertedByteArray;

        if (!ConvertBytearrayToArrayIsSupported(propertiesAsBytes, property, out convertedByteArray))
        {
            return null;
        }

        if (convertedByteArray.Count < 1)
        {
            throw new ArgumentException(cs.LocalizedText6);
        }
        else if (convertedByteArray.Count > 4)
        {
            throw new ArgumentException(cs.LocalizedText6);
        }

        int parsedCounter = 0;

        foreach (var value in convertedByteArray)
        {
            // Each step shifts the total left by one byte and adds the next, so [0x01, 0x2C] gives
            // (1 << 8) + 44 = 300. The shift leaves the low eight bits zero, so the addition
            // cannot overflow. In a four-byte value whose first byte is 0x80 or higher, that byte
            // reaches the sign bit and the result is negative: [0xFF, 0, 0, 0] gives -16777216.
            parsedCounter = (parsedCounter << 8) + value;
        }

        return parsedCounter;
    }

    /// <summary>
    /// Requires exactly two bytes and passes them to Conversion.ToUShort, which decides the byte
    /// order. Any other count throws ArgumentException with cs.LocalizedText9, and a missing
    /// setting returns null.
    /// </summary>
    private static ushort? ConvertByteListToNullableUshort(Dictionary<ConfigurationSetting, List<byte>> propertiesAsBytes, ConfigurationSetting property)
    {
        List<byte> convertedByteArray;

        if (!ConvertBytearrayToArrayIsSupported(propertiesAsBytes, property, out convertedByteArray))
        {
            return null;
        }

        if (convertedByteArray.Count != 2)
        {
            throw new ArgumentException(cs.LocalizedText9);
        }

        return Conversion.ToUShort(convertedByteArray.ToArray());
    }

    /// <summary>
    /// Returns the first byte of the stored list and ignores any further bytes. There is no length
    /// check, so a present but empty list makes Enumerable.First throw InvalidOperationException
    /// rather than ArgumentException.
    /// </summary>
    private static byte? ConvertByteListToNullableByte(Dictionary<ConfigurationSetting, List<byte>> propertiesAsBytes, ConfigurationSetting property)
    {
        List<byte> convertedByteArray;

        if (!ConvertBytearrayToArrayIsSupported(propertiesAsBytes, property, out convertedByteArray))
        {
            return null;
        }

        return convertedByteArray.First();
    }

    /// <summary>
    /// Single-key lookup. On success, byteList is the very list stored in the dictionary, so a
    /// caller that modifies it also changes the dictionary entry. A present key counts as supported
    /// even if its list is empty, and the typed converters do the length checks.
    /// </summary>
    private static bool ConvertBytearrayToArrayIsSupported(Dictionary<ConfigurationSetting, List<byte>> propertiesAsBytes, ConfigurationSetting property, out List<byte> byteList)
    {
        if (propertiesAsBytes.ContainsKey(property))
        {
            byteList = propertiesAsBytes[property];

            return true;
        }

        byteList = null;

        return false;
    }

    /// <summary>
    /// Multi-key lookup. It skips keys not in the dictionary and concatenates the bytes of the
    /// rest, in the order given, into a new list. Present keys with empty lists add nothing, so the
    /// result is false, with byteList null, whenever no bytes are found, unlike the single-key
    /// overload.
    /// </summary>
    private static bool ConvertBytearrayToArrayIsSupported(Dictionary<ConfigurationSetting, List<byte>> propertiesAsBytes, IEnumerable<ConfigurationSetting> properties, out List<byte> byteList)
    {
        byteList = properties
            .Where(propertiesAsBytes.ContainsKey)
            .SelectMany(property => propertiesAsBytes[property])
            .ToList();

        if (byteList.Count > 0)
        {
            return true;
        }

        byteList = null;
        return false;
    }
}
