/*
 * Builds and serves a catalogue of feature objects and their display texts. Static properties each
 * create a new feature object on every read. A private list of 116 such objects answers lookups by
 * feature id or by long name, and a private dictionary maps feature-name strings to readable
 * names. Both tables are filled once, in declaration order, before either is first read, and the
 * dictionary reads members of freshly created feature objects to form several of its keys. The Get
 * methods search the list front to back and take the first match. A constant and eight properties
 * return their own member names as strings, and three properties build a script object named after
 * themselves.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Utility
{
    /// <summary>
    /// The class is static and not partial, so its only shared state is the two private readonly
    /// tables. Readonly fixes the references only, but no member here adds, removes or replaces
    /// entries after initialization. Every lookup therefore sees the same contents for the life of
    /// the process, and the properties never touch either table.
    /// </summary>
    public static class FeatureSet
    {
        /// <summary>
        /// Only GetDisplayName reads this map. Keys come from FeatureName constants and from
        /// members read off other properties of this class. Values come mostly from
        /// FeatureLongName. The collection initializer calls Add for each pair, so a repeated or
        /// null key throws during type initialization, and every later use of FeatureSet then
        /// throws TypeInitializationException. Values may repeat, as each FAA_ and FAW_ pair shares
        /// one long name, so the map cannot be reversed. The final block of keys maps to the empty
        /// literal, so looking them up returns that literal instead of throwing.
        /// </summary>
        private static readonly Dictionary<string, string> _readableNames = new Dictionary<string, string>
        {
            { FeatureName.FAA_ActiveMode, FeatureLongName.ActiveMode },
            { FeatureName.FAA_ActiveModeRead, FeatureLongName.ActiveModeRead },
            { FeatureName.FAA_ActiveSensorModule, FeatureLongName.ActiveSensorModule },
            { FeatureName.FAA_ActiveSensorModuleSetMaster, FeatureLongName.ActiveSensorModuleSetMaster },
            { FeatureName.FAA_ActiveStepMacro, FeatureLongName.ActiveStepMacro },
            { FeatureName.FAA_ActiveStepMacroSetMaster, FeatureLongName.ActiveStepMacroSetMaster },
            { FeatureName.FAA_AlsBrightThreshold, FeatureLongName.AlsBrightThreshold },
            { FeatureName.FAA_AlsDarkThreshold, FeatureLongName.AlsDarkThreshold },
            { FeatureName.FAA_AlsSettings, FeatureLongName.AlsSettings },
            { FeatureName.FAA_AlsValue, FeatureLongName.AlsValue },
            { FeatureName.FAA_AlsZeroLevel, FeatureLongName.AlsZeroLevel },
            { FeatureName.FAA_ColorSettings, FeatureLongName.ColorSettings },
            { FeatureName.FAA_ColorSettingsBackground, FeatureLongName.ColorSettingsBackground },
            { FeatureName.FAA_ColorPickerColor1, FeatureLongName.ColorPickerColor1 },
            { FeatureName.FAA_ColorPickerColor2, FeatureLongName.ColorPickerColor2 },
            { FeatureName.FAA_ColorPickerColor3, FeatureLongName.ColorPickerColor3 },
            { FeatureName.FAA_ColorPickerColor4, FeatureLongName.ColorPickerColor4 },
            { FeatureName.FAA_ColorPickerColor5, FeatureLongName.ColorPickerColor5 },
            { FeatureName.FAA_ColorPickerColor6, FeatureLongName.ColorPickerColor6 },
            { FeatureName.FAA_ColorPickerColor7, FeatureLongName.ColorPickerColor7 },
            { FeatureName.FAA_ColorPickerColor8, FeatureLongName.ColorPickerColor8 },
            { FeatureName.FAA_ColorSettingsConfigSet, FeatureLongName.ColorSettingsConfigSet },
            { FeatureName.FAA_ColorSettingsIntensity, FeatureLongName.ColorSettingsIntensity },
            { FeatureName.FAA_ColorSettingsOverride, FeatureLongName.ColorSettingsOverride },
            { FeatureName.FAA_ColorSettingsTimeout, FeatureLongName.ColorSettingsTimeout },
            { FeatureName.FAA_DefaultConfiguration, FeatureLongName.DefaultConfiguration },
            { FeatureName.FAA_DmxChannelOffset, FeatureLongName.DmxChannelOffset },
            { FeatureName.FAA_DmxMode, FeatureLongName.DmxMode },
            { FeatureName.FAA_DmxSetMaster, FeatureLongName.DmxSetMaster },
            { FeatureName.FAA_DwellTimeBase, FeatureLongName.DwellTimeBase },
            { FeatureName.FAA_DwellTimeCustom, FeatureLongName.DwellTimeCustom },
            { FeatureName.FAA_DwellTimeMultiplier, FeatureLongName.DwellTimeMultiplier },
            { FeatureName.FAA_FadeTime, FeatureLongName.FadeTime },
            { FeatureName.FAA_FourCSchedulingParameters, FeatureLongName.FourCSchedulingParameters },
            { FeatureName.FAA_FourCSchedulingParametersPlusIntensity, FeatureLongName.FourCSchedulingParametersPlusIntensity },
            { FeatureName.FAA_IntensityMaxLevel, FeatureLongName.IntensityMaxLevel },
            { FeatureName.FAA_IntensityMinLevel, FeatureLongName.IntensityMinLevel },
            { FeatureName.FAA_LightLevel, FeatureLongName.LightLevel },
            { FeatureName.FAA_LinearColorSettingsIntensity, FeatureLongName.LinearColorSettingsIntensity },
            { FeatureName.FAA_LinearColorSettingsOverride, FeatureLongName.LinearColorSettingsOverride },
            { FeatureName.FAA_LinearColorSettingsTimeout, FeatureLongName.LinearColorSettingsTimeout },
            { FeatureName.FAA_LinearColorValues, FeatureLongName.LinearColorValues },
            { FeatureName.FAA_Mode1, FeatureLongName.Mode1 },
            { FeatureName.FAA_Mode2, FeatureLongName.Mode2 },
            { FeatureName.FAA_Mode3, FeatureLongName.Mode3 },
            { FeatureName.FAA_Mode4, FeatureLongName.Mode4 },
            { FeatureName.FAA_Mode5, FeatureLongName.Mode5 },
            { FeatureName.FAA_Mode6, FeatureLongName.Mode6 },
            { FeatureName.FAA_Mode7, FeatureLongName.Mode7 },
            { FeatureName.FAA_Mode8, FeatureLongName.Mode8 },
            { FeatureName.FAA_PreEntryEventExecution, FeatureLongName.PreEntryEventExecution },
            { FeatureName.FAA_PreEntryDimLevel, FeatureLongName.PreEntryDimLevel },
            { FeatureName.FAA_PreExitEventExecution, FeatureLongName.PreExitEventExecution },
            { FeatureName.FAA_PreExitDimLevel, FeatureLongName.PreExitDimLevel },
            { FeatureName.FAA_TunableWhiteColorTemperature, FeatureLongName.TunableWhiteColorTemperature },
            { FeatureName.FAA_TunableWhiteIntensity, FeatureLongName.TunableWhiteIntensity },
            { FeatureName.FAA_TunableWhiteOverride, FeatureLongName.TunableWhiteOverride },
            { FeatureName.FAA_TunableWhiteTimeout, FeatureLongName.TunableWhiteTimeout },
            { FeatureName.FAW_ActiveMode, FeatureLongName.ActiveMode },
            { FeatureName.FAW_ActiveModeRead, FeatureLongName.ActiveModeRead },
            { FeatureName.FAW_ActiveSensorModule, FeatureLongName.ActiveSensorModule },
            { FeatureName.FAW_ActiveSensorModuleSetMaster, FeatureLongName.ActiveSensorModuleSetMaster },
            { FeatureName.FAW_ActiveStepMacro, FeatureLongName.ActiveStepMacro },
            { FeatureName.FAW_ActiveStepMacroSetMaster, FeatureLongName.ActiveStepMacroSetMaster },
            { FeatureName.FAW_AlsBrightThreshold, FeatureLongName.AlsBrightThreshold },
            { FeatureName.FAW_AlsDarkThreshold, FeatureLongName.AlsDarkThreshold },
            { FeatureName.FAW_AlsSettings, FeatureLongName.AlsSettings },
            { FeatureName.FAW_AlsValue, FeatureLongName.AlsValue },
            { FeatureName.FAW_AlsZeroLevel, FeatureLongName.AlsZeroLevel },
            { FeatureName.FAW_ColorPickerColor1, FeatureLongName.ColorPickerColor1 },
            { FeatureName.FAW_ColorPickerColor2, FeatureLongName.ColorPickerColor2 },
            { FeatureName.FAW_ColorPickerColor3, FeatureLongName.ColorPickerColor3 },
            { FeatureName.FAW_ColorPickerColor4, FeatureLongName.ColorPickerColor4 },
            { FeatureName.FAW_ColorPickerColor5, FeatureLongName.ColorPickerColor5 },
            { FeatureName.FAW_ColorPickerColor6, FeatureLongName.ColorPickerColor6 },
            { FeatureName.FAW_ColorPickerColor7, FeatureLongName.ColorPickerColor7 },
            { FeatureName.FAW_ColorPickerColor8, FeatureLongName.ColorPickerColor8 },
            { FeatureName.FAW_ColorSettings, FeatureLongName.ColorSettings },
            { FeatureName.FAW_ColorSettingsBackground, FeatureLongName.ColorSettingsBackground },
            { FeatureName.FAW_ColorSettingsConfigSet, FeatureLongName.ColorSettingsConfigSet },
            { FeatureName.FAW_ColorSettingsIntensity, FeatureLongName.ColorSettingsIntensity },
            { FeatureName.FAW_ColorSettingsOverride, FeatureLongName.ColorSettingsOverride },
            { FeatureName.FAW_ColorSettingsTimeout, FeatureLongName.ColorSettingsTimeout },
            { FeatureName.FAW_DefaultConfiguration, FeatureLongName.DefaultConfiguration },
            { FeatureName.FAW_DmxChannelOffset, FeatureLongName.DmxChannelOffset },
            { FeatureName.FAW_DmxMode, FeatureLongName.DmxMode },
            { FeatureName.FAW_DmxSetMaster, FeatureLongName.DmxSetMaster },
            { FeatureName.FAW_DwellTimeBase, FeatureLongName.DwellTimeBase },
            { FeatureName.FAW_DwellTimeCustom, FeatureLongName.DwellTimeCustom },
            { FeatureName.FAW_DwellTimeMultiplier, FeatureLongName.DwellTimeMultiplier },
            { FeatureName.FAW_FadeTime, FeatureLongName.FadeTime },
            { FeatureName.FAW_FourCSchedulingParameters, FeatureLongName.FourCSchedulingParameters },
            { FeatureName.FAW_FourCSchedulingParametersPlusIntensity, FeatureLongName.FourCSchedulingParametersPlusIntensity },
            { FeatureName.FAW_IntensityMaxLevel, FeatureLongName.IntensityMaxLevel },
            { FeatureName.FAW_IntensityMinLevel, FeatureLongName.IntensityMinLevel },
            { FeatureName.FAW_LightLevel, FeatureLongName.LightLevel },
            { FeatureName.FAW_LinearColorSettingsIntensity, FeatureLongName.LinearColorSettingsIntensity },
            { FeatureName.FAW_LinearColorSettingsOverride, FeatureLongName.LinearColorSettingsOverride },
            { FeatureName.FAW_LinearColorSettingsTimeout, FeatureLongName.LinearColorSettingsTimeout },
            { FeatureName.FAW_LinearColorValues, FeatureLongName.LinearColorValues },
            { FeatureName.FAW_Mode1, FeatureLongName.Mode1 },
            { FeatureName.FAW_Mode2, FeatureLongName.Mode2 },
            { FeatureName.FAW_Mode3, FeatureLongName.Mode3 },
            { FeatureName.FAW_Mode4, FeatureLongName.Mode4 },
            { FeatureName.FAW_Mode5, FeatureLongName.Mode5 },
            { FeatureName.FAW_Mode6, FeatureLongName.Mode6 },
            { FeatureName.FAW_Mode7, FeatureLongName.Mode7 },
            { FeatureName.FAW_Mode8, FeatureLongName.Mode8 },
            { FeatureName.FAW_PreEntryDimLevel, FeatureLongName.PreEntryDimLevel },
            { FeatureName.FAW_PreEntryEventExecution, FeatureLongName.PreEntryEventExecution },
            { FeatureName.FAW_PreExitDimLevel, FeatureLongName.PreExitDimLevel },
            { FeatureName.FAW_PreExitEventExecution, FeatureLongName.PreExitEventExecution },
            { FeatureName.FAW_TunableWhiteColorTemperature, FeatureLongName.TunableWhiteColorTemperature },
            { FeatureName.FAW_TunableWhiteIntensity, FeatureLongName.TunableWhiteIntensity },
            { FeatureName.FAW_TunableWhiteOverride, FeatureLongName.TunableWhiteOverride },
            { FeatureName.FAW_TunableWhiteTimeout, FeatureLongName.TunableWhiteTimeout },
            { FeatureName.AA_AloMinValues, FeatureLongName.AloMinValues },
            { FeatureName.AA_AloMinLevel, FeatureLongName.AloMinLevel },
            { FeatureName.AA_MinLightPower, FeatureLongName.MinLightPower },
            { FeatureName.AA_MaxLightPower, FeatureLongName.MaxLightPower },
            { FeatureName.AA_AloMinCctOffset, FeatureLongName.AloMinCctOffset },
            { FeatureName.AA_TcMinLightPower, FeatureLongName.TcMinLightPower },
            { FeatureName.AA_TcMaxLightPower, FeatureLongName.TcMaxLightPower },
            { FeatureName.AA_MinLightPowerThr, FeatureLongName.MinLightPowerThreshold },
            { FeatureName.AA_MaxLightPowerThr, FeatureLongName.MaxLightPowerThreshold },
            { FeatureName.AA_MinLightPowerTc, FeatureLongName.MinLightPowerTc },
            { FeatureName.AA_MaxLightPowerTc, FeatureLongName.MaxLightPowerTc },
            { FeatureName.AA_IndividualEolIndication, FeatureLongName.IndividualEndOfLifeIndication },
            { FeatureName.AA_ProgrammableEol, FeatureLongName.ProgrammableEndOfLifeIndication },
            { FeatureName.AA_EolTimestampResetCommand, FeatureLongName.EndOfLifeTimestampResetCommand },
            { FeatureName.AA_OperatingHoursDimLevel, FeatureLongName.OperatingHoursDimLevel },
            { FeatureName.AA_OperatingHoursPowerOn, FeatureLongName.OperatingHoursPowerOn },
            { FeatureName.AA_PostponedOffOperatingHoursDimLevel, FeatureLongName.PostponedOffOperatingHoursDimLevel },
            { FeatureName.AA_PostponedOffOperatingHoursPowerOn, FeatureLongName.PostponedOffOperatingHoursPowerOn },
            { FeatureName.AA_Temperature, FeatureLongName.TemperatureLuminaireMaintenance },
            { FeatureName.AA_TemperatureExceeded, FeatureLongName.TemperatureExceeded },
            { FeatureName.AA_TemperatureExceededOperatingHours, FeatureLongName.TemperatureExceededOperatingHours },
            { FeatureName.AA_TimeAboveMaxTemperatureDimLevel, FeatureLongName.TimeAboveMaxTemperatureDimLevel },
            { FeatureName.AA_TimeAboveMaxTemperaturePowerOn, FeatureLongName.TimeAboveMaxTemperaturePowerOn },
            { FeatureName.AA_TimeAbove105DimLevel, FeatureLongName.TimeAboveMaxTemperaturePlusFiveDimLevel },
            { FeatureName.AA_TimeAbove105PowerOn, FeatureLongName.TimeAboveMaxTemperaturePlusFivePowerOn },
            { FeatureName.AA_TimeAbove115DimLevel, FeatureLongName.TimeAboveMaxTemperaturePlusFifteenDimLevel },
            { FeatureName.AA_TimeAbove115PowerOn, FeatureLongName.TimeAboveMaxTemperaturePlusFifteenPowerOn },
            { FeatureName.AA_TimeAbove125DimLevel, FeatureLongName.TimeAboveMaxTemperaturePlusTwentyDimLevel },
            { FeatureName.AA_TimeAbove125PowerOn, FeatureLongName.TimeAboveMaxTemperaturePlusTwentyPowerOn },
            { FeatureName.AA_TimeAboveMaxTemperatureOperatingHours, FeatureLongName.TimeAboveMaxTemperatureOperatingHours },
            { FeatureName.AA_TimeAbove105OperatingHours, FeatureLongName.TimeAboveMaxTemperaturePlusFiveOperatingHours },
            { FeatureName.AA_TimeAbove115OperatingHours, FeatureLongName.TimeAboveMaxTemperaturePlusFifteenOperatingHours },
            { FeatureName.AA_TimeAbove125OperatingHours, FeatureLongName.TimeAboveMaxTemperaturePlusTwentyOperatingHours },
            { FeatureName.AA_TimeAboveReferenceTemperatureDimLevel, FeatureLongName.TimeAboveReferenceTemperatureDimLevel },
            { FeatureName.AA_TimeAboveReferenceTemperatureOperatingHours, FeatureLongName.TimeAboveReferenceTemperatureOperatingHours },
            { FeatureName.AA_TimeAboveReferenceTemperaturePowerOn, FeatureLongName.TimeAboveReferenceTemperaturePowerOn },
            { FeatureName.AA_TimeBelowMinTemperatureDimLevel, FeatureLongName.TimeBelowMinTemperatureDimLevel },
            { FeatureName.AA_TimeBelowMinTemperatureOperatingHours, FeatureLongName.TimeBelowMinTemperatureOperatingHours },
            { FeatureName.AA_TimeBelowMinTemperaturePowerOn, FeatureLongName.TimeBelowMinTemperaturePowerOn },
            { FeatureName.AA_TimeBelowReferenceTemperatureDimLevel, FeatureLongName.TimeBelowReferenceTemperatureDimLevel },
            { FeatureName.AA_TimeBelowReferenceTemperatureOperatingHours, FeatureLongName.TimeBelowReferenceTemperatureOperatingHours },
            { FeatureName.AA_TimeBelowReferenceTemperaturePowerOn, FeatureLongName.TimeBelowReferenceTemperaturePowerOn },
            { FeatureName.AA_AocCurrentRegulatorLevel0, FeatureLongName.AocCurrentRegulatorLevel0 },
            { FeatureName.AA_AocCurrentRegulatorLevel1, FeatureLongName.AocCurrentRegulatorLevel1 },
            { FeatureName.AA_AocCurrentRegulatorLevel2, FeatureLongName.AocCurrentRegulatorLevel2 },
            { FeatureName.AA_AocCurrentRegulatorLevel3, FeatureLongName.AocCurrentRegulatorLevel3 },
            { FeatureName.AA_AocVoltageMismatchLevel0, FeatureLongName.AocVoltageMismatchLevel0 },
            { FeatureName.AA_AocVoltageMismatchLevel1, FeatureLongName.AocVoltageMismatchLevel1 },
            { FeatureName.AA_AocVoltageMismatchLevel2, FeatureLongName.AocVoltageMismatchLevel2 },
            { FeatureName.AA_AocVoltageMismatchLevel3, FeatureLongName.AocVoltageMismatchLevel3 },
            { FeatureName.AA_LedPowerUnderLowLimitDimLevel, FeatureLongName.LedPowerUnderLowLimitDimLevel },
            { FeatureName.AA_LedPowerUnderLowLimitOperatingHours, FeatureLongName.LedPowerUnderLowLimitOperatingHours },
            { FeatureName.AA_LedPowerUnderLowLimitPowerOn, FeatureLongName.LedPowerUnderLowLimitPowerOn },
            { FeatureName.AA_LedPowerUnderLowLimitTooHighLightLevel, FeatureLongName.LedPowerUnderLowLimitTooHighLightLevel },
            { FeatureName.AA_LedPowerOverHighLimitDimLevel, FeatureLongName.LedPowerOverHighLimitDimLevel },
            { FeatureName.AA_LedPowerOverHighLimitOperatingHours, FeatureLongName.LedPowerOverHighLimitOperatingHours },
            { FeatureName.AA_LedPowerOverHighLimitPowerOn, FeatureLongName.LedPowerOverHighLimitPowerOn },
            { FeatureName.AA_LedPowerOverHighLimitTooHighLightLevel, FeatureLongName.LedPowerOverHighLimitTooHighLightLevel },
            { FeatureName.AA_LightSourceDiagnosticComplete, FeatureLongName.LightSourceDiagnosticComplete },
            { FeatureName.AA_TimeLightSourceDiagnosticTest, FeatureLongName.TimeLightSourceDiagnosticTest },
            { FeatureName.AA_InternalErrorDimLevel, FeatureLongName.InternalErrorDimLevel },
            { FeatureName.AA_InternalErrorOperatingHours, FeatureLongName.InternalErrorOperatingHours },
            { FeatureName.AA_InternalErrorPowerOn, FeatureLongName.InternalErrorPowerOn },
            { FeatureName.AA_Fan0Error, FeatureLongName.Fan0Error },
            { FeatureName.AA_Fan1Error, FeatureLongName.Fan1Error },
            { FeatureName.AA_Fan0Hours, FeatureLongName.Fan0Hours },
            { FeatureName.AA_Fan1Hours, FeatureLongName.Fan1Hours },
            { FeatureName.FRS_Triggered, FeatureLongName.PagingFunctionLuminaireFrsTriggered },
            { FeatureName.FRS_Result, FeatureLongName.PagingFunctionLuminaireFrsTestResults },
            { FeatureName.FRW_FirmwareUpdateStatus, FeatureLongName.FirmwareUpdateStatus },
            { FeatureName.FRW_FirmwareUpdateReset, FeatureLongName.FirmwareUpdateReset },
            { FeatureName.ALO_ProportionalCoefficientCC, FeatureLongName.ProportionalCoefficientCC },
            { FeatureName.LR_RemoteControllerPresent, FeatureLongName.RemoteControllerPresent },
            { FeatureName.SS_SceneOperatingHoursDimLevel, FeatureLongName.SceneOperatingHoursDimLevel },
            { FeatureName.SS_SceneOperatingHoursPowerOn, FeatureLongName.SceneOperatingHoursPowerOn },
            { FeatureName.SS_DynadimSceneRuntimeDimLevel, FeatureLongName.DynadimSceneRuntimeDimLevel },
            { FeatureName.SS_DynadimSceneRuntimePowerOn, FeatureLongName.DynadimSceneRuntimePowerOn },
            { FeatureName.SS_AdjustableLightOutputSceneRuntimeDimLevel, FeatureLongName.AdjustableLightOutputSceneRuntimeDimLevel },
            { FeatureName.SS_AdjustableLightOutputSceneRuntimePowerOn, FeatureLongName.AdjustableLightOutputSceneRuntimePowerOn },
            { FeatureName.SS_SceneSelectType, FeatureLongName.SceneSelectType },
            { FeatureName.SS_CloValues, FeatureLongName.CloValues },
            { FeatureName.SS_CloScene1, FeatureLongName.CloScene1 },
            { FeatureName.SS_CloScene2, FeatureLongName.CloScene2 },
            { FeatureName.SS_CloScene3, FeatureLongName.CloScene3 },
            { FeatureName.SS_CloScene4, FeatureLongName.CloScene4 },
            { FeatureName.SS_CloScene5, FeatureLongName.CloScene5 },
            { FeatureName.SS_CloScene6, FeatureLongName.CloScene6 },
            { FeatureName.SS_CloScene7, FeatureLongName.CloScene7 },
            { FeatureName.SS_CloScene8, FeatureLongName.CloScene8 },
            { FeatureName.SS_AdjustableLightOutputScene, FeatureLongName.AdjustableLightOutputScene },
            { FeatureName.SS_AdjustableLightOutputLowTemp, FeatureLongName.AdjustableLightOutputLowTemp },
            { FeatureName.SS_AdjustableLightOutputHighTemp, FeatureLongName.AdjustableLightOutputHighTemp },
            { FeatureName.SS_OccupancyDaylightScene, FeatureLongName.OccupancyDaylightScene },
            { FeatureName.ECO_FactoryLink, FeatureLongName.EcoFactoryLink },
            { FeatureName.AA_LightSourceDiagnosticLastMonthsRuntime, FeatureLongName.LightSourceDiagnosticLastMonthsRuntime },
            { FeatureName.AA_LightSourceDiagnosticsMaxStressIndex, FeatureLongName.LightSourceDiagnosticsMaxStressIndex },
            { FeatureName.MTP_Owner, FeatureLongName.MtpOwner },
            { FeatureName.MTP_OwnerIndicator, FeatureLongName.MtpOwnerIndicator },
            { FeatureName.MTP_BlfLocation, FeatureLongName.MtpBlfLocation },
            { FeatureName.MTP_OccupancySensorPhysicalLocation, FeatureLongName.MtpOccupancySensorPhysicalLocation },
            { FeatureName.ASI_Iin, FeatureLongName.InputCurrent },
            { FeatureName.ASI_PowerFactor, FeatureLongName.PowerFactor },
            { FeatureName.ASI_Pin, FeatureLongName.InputPower },
            { FeatureName.ASI_Resets, FeatureLongName.Resets },
            { FeatureName.ASI_Uin, FeatureLongName.InputVoltage },
            { FeatureName.ASI_InputAcResetThreshold, FeatureLongName.InputAcResetThreshold },
            { FeatureName.ASI_InputDcResetThreshold, FeatureLongName.InputDcResetThreshold },
            { FeatureName.ASI_EnergyStatus, FeatureLongName.EnergyStatus },
            { FeatureName.ASI_Clock, FeatureLongName.Clock },
            { FeatureName.ASI_PxCriticalThreshold, FeatureLongName.PxCriticalThreshold },
            { FeatureName.ASI_PxNormalThreshold, FeatureLongName.PxNormalThreshold },
            { FeatureName.ASI_PxCriticalHyst, FeatureLongName.PxCriticalHyst },
            { FeatureName.ASI_PxNormalHyst, FeatureLongName.PxNormalHyst },
            { FeatureName.ASI_UinNormalLow, FeatureLongName.UinNormalLow },
            { FeatureName.ASI_UinNormalHigh, FeatureLongName.UinNormalHigh },
            { FeatureName.ASI_UinMinHigh, FeatureLongName.UinMinHigh },
            { FeatureName.ASI_UinMinLow, FeatureLongName.UinMinLow },
            { FeatureName.ASI_UinMaxLow, FeatureLongName.UinMaxLow },
            { FeatureName.ASI_UinMaxHigh, FeatureLongName.UinMaxHigh },
            { FeatureName.ASI_DmSettings, FeatureLongName.BasicDaliSettings },
            { FeatureName.ASI_AmSettings, FeatureLongName.BasicApplicationSettings },
            { FeatureName.ASI_EnergyAutoDisableTime, FeatureLongName.EnergyAutoDisableTime },
            { FeatureName.ASI_EnergyMaxCapacity, FeatureLongName.EnergyMaxCapacity },
            { FeatureName.ASI_AcceptHighMains, FeatureLongName.AcceptHighMains },
            { FeatureName.ASI_MainsUnder, FeatureLongName.MainsInUnder350V },
            { FeatureName.ASI_MainsOver, FeatureLongName.MainsInRatedOver500V },
            { FeatureName.ASI_IntrFlags, FeatureLongName.InterruptFlags },
            { FeatureName.ASI_IntrMask, FeatureLongName.InterruptMask },
            { FeatureName.ASI_HighInpCurrent, FeatureLongName.HighInputCurrentDetection },
            { FeatureName.AI_Description, FeatureLongName.Description },
            { FeatureName.AI_Location, FeatureLongName.Location },
            { FeatureName.AI_Group, FeatureLongName.Group },
            { FeatureName.AI_EanIndicator, FeatureLongName.EanIndicator },
            { FeatureName.AI_Ean, FeatureLongName.Ean },
            { FeatureName.AI_LedQuantity, FeatureLongName.LedQuantity },
            { FeatureName.AI_Type, FeatureLongName.TypeApplicationInfo },
            { FeatureName.AI_Identifier, FeatureLongName.UniqueIdentifier },
            { FeatureName.AI_SupportEmail, FeatureLongName.SupportEmail },
            { FeatureName.AI_Comment, FeatureLongName.FieldServiceComment },
            { FeatureName.AI_GroupOne, FeatureLongName.GroupOne },
            { FeatureName.AI_GroupTwo, FeatureLongName.GroupTwo },
            { FeatureName.AI_GroupThree, FeatureLongName.GroupThree },
            { FeatureName.AI_Mode, FeatureLongName.ModeApplicationInfo },
            { FeatureName.AI_SupportPhone, FeatureLongName.SupportPhone },
            { FeatureName.AI_ActiveEnergyProductGroup, FeatureLongName.ActiveEnergyProductGroup },
            { FeatureName.AI_ActiveEnergyNonMultiplier, FeatureLongName.ActiveEnergyNonMultiplier },
            { FeatureName.AI_PhysicalLocation, FeatureLongName.PhysicalLocation },
            { FeatureName.AI_RoomNumber, FeatureLongName.RoomNumber },
            { FeatureName.AI_Identification, FeatureLongName.Identification },
            { FeatureName.DTL_BurnInStart, FeatureLongName.BurnInStart },
            { FeatureName.DTL_BurnInStop, FeatureLongName.BurnInStop },
            { FeatureName.DTL_Host, FeatureLongName.Host },
            { FeatureName.DTL_HostSoftwareVersion, FeatureLongName.HostSoftwareVersion },
            { FeatureName.DTL_SwitchNode, FeatureLongName.SwitchNode },
            { FeatureName.DTL_WorkingHoursPosition, FeatureLongName.WorkingHoursPosition },
            { FeatureName.DUL_AccumulatedTuningHours, FeatureLongName.AccumulatedTuningHours },
            { FeatureName.DUL_FieldWorkingHours, FeatureLongName.FieldWorkingHours },
            { FeatureName.DUL_AccumulatedTModuleHours, FeatureLongName.AccumulatedTModuleHours },
            { FeatureName.DUL_BurnInCompleted, FeatureLongName.BurnInCompleted },
            { FeatureName.DUL_ColorBackflowTest, FeatureLongName.ColorBackflowTest },
            { FeatureName.LMP_OperatingHoursClearable, FeatureLongName.OperatingHoursClearable },
            { FeatureName.LMP_TotalOperatingHours, FeatureLongName.TotalOperatingHours },
            { FeatureName.ECO_EnergyMeterEnergyConsumed, FeatureLongName.EnergyMeterEnergyConsumed },
            { FeatureName.ECO_EnergyMeterEnergyConsumedCritical, FeatureLongName.EnergyMeterEnergyConsumedCritical },
            { FeatureName.ECO_EnergyMeterEnergyConsumedNormal, FeatureLongName.EnergyMeterEnergyConsumedNormal },
            { FeatureName.ECO_EnergyMeterEnergyConsumedFullPower, FeatureLongName.EnergyMeterEnergyConsumedFullPower },
            { FeatureName.ECO_EnergyMeterEnergyConsumedLowPower, FeatureLongName.EnergyMeterEnergyConsumedLowPower },
            { FeatureName.ECO_EnergyMeterEnergyConsumedAlwaysOn, FeatureLongName.EnergyMeterEnergyConsumedAlwaysOn },
            { FeatureName.ECO_EnergyMeterEnergyConsumedOverdimmed, FeatureLongName.EnergyMeterEnergyConsumedOverdimmed },
            { FeatureName.ECO_EnergyMeterTotalEnergyConsumed, FeatureLongName.EnergyMeterTotalEnergyConsumed },
            { FeatureName.ECO_EnergyMeterTotalLineEnergyConsumed, FeatureLongName.EnergyMeterTotalLineEnergyConsumed },
            { FeatureName.ECO_EnergyMeterTotalEnergyConsumedCritical, FeatureLongName.EnergyMeterTotalEnergyConsumedCritical },
            { FeatureName.ECO_EnergyMeterTotalLineEnergyConsumedCritical, FeatureLongName.EnergyMeterTotalLineEnergyConsumedCritical },
            { FeatureName.ECO_EnergyMeterTotalEnergyConsumedNormal, FeatureLongName.EnergyMeterTotalEnergyConsumedNormal },
            { FeatureName.ECO_EnergyMeterTotalLineEnergyConsumedNormal, FeatureLongName.EnergyMeterTotalLineEnergyConsumedNormal },
            { FeatureName.ECO_EnergyMeterTotalEnergyConsumedFullPower, FeatureLongName.EnergyMeterTotalEnergyConsumedFullPower },
            { FeatureName.ECO_EnergyMeterTotalLineEnergyConsumedFullPower, FeatureLongName.EnergyMeterTotalLineEnergyConsumedFullPower },
            { FeatureName.ECO_EnergyMeterTotalEnergyConsumedLowPower, FeatureLongName.EnergyMeterTotalEnergyConsumedLowPower },
            { FeatureName.ECO_EnergyMeterTotalLineEnergyConsumedLowPower, FeatureLongName.EnergyMeterTotalLineEnergyConsumedLowPower },
            { FeatureName.ECO_EnergyMeterTotalEnergyConsumedAlwaysOn, FeatureLongName.EnergyMeterTotalEnergyConsumedAlwaysOn },
            { FeatureName.ECO_EnergyMeterTotalLineEnergyConsumedAlwaysOn, FeatureLongName.EnergyMeterTotalLineEnergyConsumedAlwaysOn },
            { FeatureName.ECO_EnergyMeterTotalEnergyConsumedOverdimmed, FeatureLongName.EnergyMeterTotalEnergyConsumedOverdimmed },
            { FeatureName.ECO_EnergyMeterTotalLineEnergyConsumedOverdimmed, FeatureLongName.EnergyMeterTotalLineEnergyConsumedOverdimmed },
            { FeatureName.DIAG_SwitchCounter, FeatureLongName.SwitchCounter },
            { FeatureName.DIAG_SwitchCounterReset, FeatureLongName.SwitchCounterReset },
            { FeatureName.DIAG_LedDiagnostics, FeatureLongName.LedDiagnostics },
            { FeatureName.DIAG_LedDiagnosticsSubset1, FeatureLongName.LedDiagnosticsSubset1 },
            { FeatureName.DIAG_LedDiagnosticsSubset2, FeatureLongName.LedDiagnosticsSubset2 },
            { FeatureName.DIAG_LedDiagnosticsSubset3, FeatureLongName.LedDiagnosticsSubset3 },
            { FeatureName.DIAG_LedDiagnosticsSubset4, FeatureLongName.LedDiagnosticsSubset4 },
            { FeatureName.DIAG_LedCurrentAverage, FeatureLongName.LedCurrentAverage },
            { FeatureName.DIAG_CctAverage, FeatureLongName.CctAverage },
            { FeatureName.DIAG_Voltage1, FeatureLongName.Voltage1 },
            { FeatureName.DIAG_LightLevelLumens, FeatureLongName.LightLevelLumens },
            { FeatureName.DIAG_Voltage5V, FeatureLongName.Voltage5V },
            { FeatureName.DIAG_Voltage12V, FeatureLongName.Voltage12V },
            { FeatureName.DIAG_LightLevelPhotometer, FeatureLongName.LightLevelPhotometer },
            { FeatureName.DIAG_RFTuningProcess, FeatureLongName.RFTuningProcess },
            { FeatureName.DIAG_MotorSpeed, FeatureLongName.MotorSpeed },
            { FeatureName.DIAG_MotorSpeedRatedValue, FeatureLongName.MotorSpeedRatedValue },
            { FeatureName.DIAG_MotorSpeedDeviation, FeatureLongName.MotorSpeedDeviation },
            { FeatureName.DIAG_MotorSpeedRpmRatedValue, FeatureLongName.MotorSpeedRpmRatedValue },
            { FeatureName.DIAG_BatteryVoltage, FeatureLongName.BatteryVoltage },
            { FeatureName.DIAG_CommunicationEnabled, FeatureLongName.CommunicationEnabled },
            { FeatureName.DIAG_Voltage10V, FeatureLongName.Voltage10V },
            { FeatureName.DIAG_TotalHoursINDiagnosticTable, FeatureLongName.TotalHoursINDiagnosticTable },
            { FeatureName.DIAG_Temperature, FeatureLongName.TemperatureDiagnostics },
            { FeatureName.DIAG_MaxTemperatureReached, FeatureLongName.MaxTemperatureReached },
            { FeatureName.DIAG_HighestTemperatureReached, FeatureLongName.HighestTemperatureReached },
            { FeatureName.DIAG_LowestTemperatureReached, FeatureLongName.LowestTemperatureReached },
            { FeatureName.DIAG_TimeSincePowerON, FeatureLongName.TimeSincePowerON },
            { FeatureName.DIAG_AdjustableWorkingHours, FeatureLongName.AdjustableWorkingHours },
            { FeatureName.DIAG_Voltage3, FeatureLongName.Voltage3 },
            { FeatureName.DIAG_LedCurrent, FeatureLongName.LedCurrent },
            { FeatureName.DIAG_Voltage2, FeatureLongName.Voltage2 },
            { FeatureName.DIAG_LgdLedTemp, FeatureLongName.LgdLedTemp },
            { FeatureName.DIAG_Lgd1Life, FeatureLongName.Lgd1Life },
            { FeatureName.DIAG_Lgd2Life, FeatureLongName.Lgd2Life },
            { FeatureName.DIAG_LgdTotalLife, FeatureLongName.LgdMaxLife },
            { FeatureName.DIAG_LgdDrv1Status, FeatureLongName.LgdSafety1 },
            { FeatureName.DIAG_LgdDrv2Status, FeatureLongName.LgdSafety2 },
            { FeatureName.DIAG_LgdErrStatus, FeatureLongName.LgdError },
            { FeatureName.CLT_Operation, FeatureLongName.Operation },
            { FeatureName.CLT_Response, FeatureLongName.Response },
            { FeatureName.CLT_UplinkRssi, FeatureLongName.UplinkRssi },
            { FeatureName.CLT_CardSerial, FeatureLongName.CardSerial },
            { FeatureName.CLT_TargetIdentifiers, FeatureLongName.TargetIdentifiers },
            { FeatureName.CLT_TouchControl, FeatureLongName.TouchControl },
            { FeatureName.CLT_PrebroadcastValue, FeatureLongName.PreBroadcastValue },
            { FeatureName.CLT_ActivationRadius, FeatureLongName.ActivationRadius },
            { FeatureName.CLT_TriggerSourceSelection, FeatureLongName.TriggerSourceSelection },
            { FeatureName.CLT_CloNodes, FeatureLongName.CloNodes },
            { FeatureName.CLT_DynamicTargetingMode, FeatureLongName.DynamicTargetingMode },
            { FeatureName.CLT_Analytics, FeatureLongName.Analytics },
            { FeatureName.CLT_AnalyticsConfig, FeatureLongName.AnalyticsConfig },
            { FeatureName.CLT_Status, FeatureLongName.Status },
            { FeatureName.CLT_CardRemoval, FeatureLongName.CardRemoval },
            { FeatureName.CLT_RfSensingParameters, FeatureLongName.RfSensingParameters },
            { FeatureName.CLT_Firmware, FeatureLongName.Firmware },
            { FeatureName.CLT_PressNHoldType, FeatureLongName.PressNHoldType },
            { FeatureName.CLT_PrebroadcastDuration, FeatureLongName.PreBroadcastDuration },
            { FeatureName.CLT_Version, FeatureLongName.Version },
            { FeatureName.CLT_CloSource, FeatureLongName.CloSource },
            { FeatureName.RSO_TriggerScene, FeatureLongName.RelaySwitchedOutputTriggerScene },
            { SrBridgeRelaySwitchedOutput.RelayBehavior, FeatureLongName.RelayBehavior },
            { FeatureName.SR_Config, FeatureLongName.SrConfig },
            { FeatureName.SR_FunctionMask, FeatureLongName.SrFunctionMask },
            { FeatureName.SR_BroadcastInterval, FeatureLongName.SrBroadcastInterval },
            { FeatureName.SR_BroadcastReceiveTimeout, FeatureLongName.SrBroadcastReceiveTimeout },
            { FeatureName.SR_ColourTuneMentorMode, FeatureLongName.SrColourTuneMentorMode },
            { FeatureName.SR_SlaveCount, FeatureLongName.SrSlaveCount },
            { FeatureName.SR_BroadcastSent, FeatureLongName.SrBroadcastSent },
            { FeatureName.SR_BroadcastSendabortCount, FeatureLongName.SrBroadcastSendabortCount },
            { FeatureName.SR_BroadcastReceived, FeatureLongName.SrBroadcastReceived },
            { FeatureName.SR_InvalidReceived, FeatureLongName.SrInvalidReceived },
            { FeatureName.SR_NewSlaveCounter, FeatureLongName.SrNewSlaveCounter },
            { FeatureName.SR_BridgeNodeAddress, FeatureLongName.SrBridgeNodeAddress },
            { FeatureName.SR_BridgeCurrentRf, FeatureLongName.SrBridgeCurrentRf },
            { FeatureName.SR_SlaveCurrentRf, FeatureLongName.SrSlaveCurrentRf },
            { FeatureName.SR_BridgeBroadcastTransmitInterval, FeatureLongName.SrBridgeBroadcastTransmitInterval },
            { FeatureName.SR_BridgePrebroadcastTransmitInterval, FeatureLongName.SrBridgePrebroadcastTransmitInterval },
            { FeatureName.SR_BridgeTransmitCycles, FeatureLongName.SrBridgeTransmitCycles },
            { FeatureName.SR_BridgeReceiveFailsafeTimeout, FeatureLongName.SrBridgeReceiveFailsafeTimeout },
            { FeatureName.SR_OverrideDimLevelValue, FeatureLongName.SrOverrideDimLevelValue },
            { FeatureName.SR_OverrideZtvLevelValue, FeatureLongName.SrOverrideZtvLevelValue },
            { FeatureName.SR_MulticastAddressFilterPart0, FeatureLongName.SrMulticastAddressFilterPart0 },
            { FeatureName.SR_MulticastAddressFilterPart1, FeatureLongName.SrMulticastAddressFilterPart1 },
            { FeatureName.SR_MulticastAddressFilterPart2, FeatureLongName.SrMulticastAddressFilterPart2 },
            { FeatureName.SR_MulticastAddressFilterPart3, FeatureLongName.SrMulticastAddressFilterPart3 },
            { FeatureName.SR_MulticastAddressFilterPart4, FeatureLongName.SrMulticastAddressFilterPart4 },
            { FeatureName.SR_MulticastAddressFilterPart5, FeatureLongName.SrMulticastAddressFilterPart5 },
            { FeatureName.SR_MulticastAddressFilterPart6, FeatureLongName.SrMulticastAddressFilterPart6 },
            { FeatureName.SR_MulticastAddressFilterPart7, FeatureLongName.SrMulticastAddressFilterPart7 },
            { FeatureName.SR_DisableZtvCurveInputs, FeatureLongName.SrDisableZtvCurveInputs },
            { FeatureName.SR_AdcCurveIndexManual, FeatureLongName.SrAdcCurveIndexManual },
            { FeatureName.SR_AdcWindowWidth, FeatureLongName.SrAdcWindowWidth },
            { FeatureName.SR_AdcWindowUpperThreshold, FeatureLongName.SrAdcWindowUpperThreshold },
            { FeatureName.SR_AdcWindowLowerThreshold, FeatureLongName.SrAdcWindowLowerThreshold },
            { FeatureName.SR_AdcWindow50Percent, FeatureLongName.SrAdcWindow50Percent },
            { FeatureName.SR_ZtvControlInputs, FeatureLongName.SrZtvControlInputs },
            { FeatureName.SR_OverrideLight, FeatureLongName.SrOverrideLight },
            { FeatureName.SR_OverrideZtv, FeatureLongName.SrOverrideZtv },
            { FeatureName.SR_OverrideAll, FeatureLongName.SrOverrideAll },
            { FeatureName.SR_ZtvPredefinedCurves, FeatureLongName.SrZtvPredefinedCurves },
            { FeatureName.SR_UserSpecifiedCurves0, FeatureLongName.SrUserSpecifiedCurves0 },
            { FeatureName.SR_UserSpecifiedCurves1, FeatureLongName.SrUserSpecifiedCurves1 },
            { FeatureName.SR_UserSpecifiedCurves2, FeatureLongName.SrUserSpecifiedCurves2 },
            { FeatureName.SR_UserSpecifiedCurves3, FeatureLongName.SrUserSpecifiedCurves3 },
            { FeatureName.SR_UserSpecifiedCurves4, FeatureLongName.SrUserSpecifiedCurves4 },
            { FeatureName.SR_UserSpecifiedCurves5, FeatureLongName.SrUserSpecifiedCurves5 },
            { FeatureName.SR_UserSpecifiedCurves6, FeatureLongName.SrUserSpecifiedCurves6 },
            { FeatureName.SR_UserSpecifiedCurves7, FeatureLongName.SrUserSpecifiedCurves7 },
            { FeatureName.SR_ZtvCurveSelection, FeatureLongName.SrZtvCurveSelection },
            { FeatureName.SR_SlaveSpecificationErrorCode, FeatureLongName.SrSlaveSpecificationErrorCode },
            { FeatureName.SR_DlcMinLevel, FeatureLongName.SrDlcMinLevel },
            { FeatureName.SR_DlcMaxLevel, FeatureLongName.SrDlcMaxLevel },
            { FeatureName.SR_DlcOverrideLevel, FeatureLongName.SrDlcOverrideLevel },
            { FeatureName.SR_DlcCompensationFactor, FeatureLongName.SrDlcCompensationFactor },
            { FeatureName.SR_LightAggregationMergeOperator, FeatureLongName.SrLightAggregationMergeOperator },
            { FeatureName.SR_ZtvAggregationMergeOperator, FeatureLongName.SrZtvAggregationMergeOperator },
            { FeatureName.SR_PsuStatus, FeatureLongName.PowerSupplyStatus },
            { FeatureName.SR_AutoDisableTime, FeatureLongName.AutoDisableTime },
            { FeatureName.SR_AutoDisableIntervalTimer, FeatureLongName.AutoDisableIntervalTimer },
            { FeatureName.SR_HeartbeatIntervalTime, FeatureLongName.HeartbeatIntervalTime },
            { FeatureName.SR_LastGaspHoldTime, FeatureLongName.LastGaspHoldTime },
            { FeatureName.SR_LastGaspHoldTimer, FeatureLongName.LastGaspHoldTimer },
            { FeatureName.PSU_MaxOutputPower, FeatureLongName.MaxOutputPower },
            { FeatureName.PSU_ActualInputCurrent, FeatureLongName.ActualInputCurrent },
            { FeatureName.PSU_ActualOutputLoad, FeatureLongName.ActualOutputLoad },
            { TunableWhite.CoolX, FeatureLongName.Coordinates },
            { TunableWhite.CoolY, FeatureLongName.YCoordinatesCool },
            { TunableWhite.TcPhysicalCoolest, FeatureLongName.CctColdestPhysical },
            { TunableWhite.CoolRatedLm, FeatureLongName.RatedLumens },
            { TunableWhite.CoolRatedCurrent, FeatureLongName.RatedCurrentLedWithCct },
            { TunableWhite.WarmX, FeatureLongName.XCoordinatesWarm },
            { TunableWhite.WarmY, FeatureLongName.YCoordinatesWarm },
            { TunableWhite.TcPhysicalWarmest, FeatureLongName.CctWarmestPhysical },
            { TunableWhite.WarmRatedLm, FeatureLongName.RatedLumensWarm },
            { TunableWhite.WarmRatedCurrent, FeatureLongName.RatedCurrentLedWithWarmCct },
            { TunableWhite.LightOutputOverTc, FeatureLongName.LightOutputOverCct },
            { TunableWhite.PowerOnTc, FeatureLongName.PowerOnCct },
            { TunableWhite.CoolAOC, FeatureLongName.CoolLedAoc },
            { TunableWhite.WarmAOC, FeatureLongName.WarmLedAoc },
            { TunableWhite.DutyCycles, FeatureLongName.DutyCyclesArray },
            { TunableWhite.DutyCycle, FeatureLongName.DutyCycles },
            { TunableWhite.Mirek, FeatureLongName.CctRatedValues },
            { TunableWhite.TcCoolest, FeatureLongName.CorColdestCct },
            { TunableWhite.TcWarmest, FeatureLongName.CorWarmestCct },
            { TunableWhite.SystemFailureTc, FeatureLongName.FailureCct },
            { TunableWhite.CoolTc, FeatureLongName.CoolCct },
            { TunableWhite.WarmTc, FeatureLongName.WarmCct },
            { TunableWhite.CoolLedLm, FeatureLongName.CoolLightLedLm },
            { TunableWhite.WarmLedLm, FeatureLongName.WarmLightLedLm },
            { TunableWhite.TcOffset, FeatureLongName.CctOffset },
            { TunableWhite.TcOffsetValues, FeatureLongName.CctOffsetValue },
            { TunableWhite.FlexTuneProperties, FeatureLongName.FieldTaskProperties },
            { FeatureName.FCC_FrtExeReq, FeatureLongName.FrtExecutionRequest },
            { FccRed.FRTExecutionState, FeatureLongName.FrtExecutionState },
            { FccRed.FRTTestId, FeatureLongName.FrtTestID },
            { FccRed.WirelessInterface, FeatureLongName.WirelessInterface },
            { FccRed.Channel, FeatureLongName.Channel },
            { FccRed.LightLevel, FeatureLongName.FcrFrtLightLevel },
            { TxPower.TxPower, FeatureLongName.TransmittingPower },
            { TouchAndDim.TWEnabled, FeatureLongName.TwEnabled },
            { FeatureName.TD_FadeVelocity, FeatureLongName.FadeVelocity },
            { FeatureName.TD_StartupVelocity, FeatureLongName.StartupVelocity },
            { FeatureName.TD_HoldTime, FeatureLongName.HoldTime },
            { TouchAndDim.PowerOnCCT, FeatureLongName.PowerOnCcT },
            { TunableWhite.ConfigurationMethod, FeatureLongName.FtwOperation },
            { FeatureName.FTW_Gamut, FeatureLongName.FtwGamut },
            { FeatureName.FTW_Mirek, FeatureLongName.FtwMirek },
            { FeatureName.FTW_TcCoolest, FeatureLongName.FtwTcCoolest },
            { FeatureName.FTW_TcWarmest, FeatureLongName.FtwTcWarmest },
            { FeatureName.FTW_TcPowerOn, FeatureLongName.FtwTcPowerOn },
            { FeatureName.FTW_TcFailSafe, FeatureLongName.FtwTcFailSafe },
            { FeatureName.FTW_CoolTc, FeatureLongName.FtwCoolTc },
            { FeatureName.FTW_WarmTc, FeatureLongName.FtwWarmTc },
            { TunableWhite.CoolLedAoc, FeatureLongName.FtwCoolAoc },
            { TunableWhite.WarmLedAoc, FeatureLongName.FtwWarmAoc },
            { FeatureName.FTW_CoolLm, FeatureLongName.FtwCoolLm },
            { FeatureName.FTW_WarmLm, FeatureLongName.FtwWarmLm },
            { FeatureName.FTW_TcOffset, FeatureLongName.FtwTcOffset },
            { FeatureName.FTW_TcOffsetValues, FeatureLongName.FtwTcOffsetValues },
            { Dali102.PowerOnLevel, FeatureLongName.Dali102CurrentPwr },
            { Dali102.SystemFailureLevel, FeatureLongName.Dali102SysFailLevel },
            { Dali102.MinLevel, FeatureLongName.Dali102MinLevel },
            { Dali102.MaxLevel, FeatureLongName.Dali102MaxLevel },
            { Dali102.FadeRate, FeatureLongName.Dali102FadeRate },
            { Dali102.ExtendedFadeTimeBase, FeatureLongName.Dali102FadeTimeBase },
            { Dali102.ExtendedFadeTimeMultiplier, FeatureLongName.Dali102FadeTimeMult },
            { Dali102.ShortAddress, FeatureLongName.Dali102Device },
            { Dali102.OperatingMode, FeatureLongName.Dali102Mode },
            { Dali102.GearGroups, FeatureLongName.Dali102Groups },
            { Dali102.Scene0, FeatureLongName.Dali102Scene0 },
            { Dali102.Scene1, FeatureLongName.Dali102Scene1 },
            { Dali102.Scene2, FeatureLongName.Dali102Scene2 },
            { Dali102.Scene3, FeatureLongName.Dali102Scene3 },
            { Dali102.Scene4, FeatureLongName.Dali102Scene4 },
            { Dali102.Scene5, FeatureLongName.Dali102Scene5 },
            { Dali102.Scene6, FeatureLongName.Dali102Scene6 },
            { Dali102.Scene7, FeatureLongName.Dali102Scene7 },
            { Dali102.Scene8, FeatureLongName.Dali102Scene8 },
            { Dali102.Scene9, FeatureLongName.Dali102Scene9 },
            { Dali102.Scene10, FeatureLongName.Dali102Scene10 },
            { Dali102.Scene11, FeatureLongName.Dali102Scene11 },
            { Dali102.Scene12, FeatureLongName.Dali102Scene12 },
            { Dali102.Scene13, FeatureLongName.Dali102Scene13 },
            { Dali102.Scene14, FeatureLongName.Dali102Scene14 },
            { Dali102.Scene15, FeatureLongName.Dali102Scene15 },
            { Dali102MC.ChannelThreeSettings_MC, FeatureLongName.Dali102MiscChannelCh3 },
            { Dali102MC.ChannelFourSettings_MC, FeatureLongName.Dali102MiscChannelCh4 },
            { Dali202.EmergencyLevel, FeatureLongName.Dali202EmPwr },
            { Dali202.ProlongTime, FeatureLongName.Dali202Banked },
            { Dali202.FunctionTestInterval, FeatureLongName.Dali202FunctionTest },
            { Dali202.DurationTestInterval, FeatureLongName.Dali202DurationTest },
            { Dali202.TestExecutionTimeout, FeatureLongName.Dali202TestTimeout },
            { Dali202.LampTotalOperationTime, FeatureLongName.Dali202TotTime },
            { Dali202.LampEmergencyTime, FeatureLongName.Dali202LampTime },
            { Lcu2070.GroupValues, FeatureLongName.LcuColorChannel0Setting },
            { Lcu2070.RedGroupSettings, FeatureLongName.LcuColorChannel1Setting },
            { Lcu2070.PurpleGroupSettings, FeatureLongName.LcuColorChannel2Setting },
            { Lcu2070.GreenGroupSettings, FeatureLongName.LcuColorChannel3Setting },
            { Lcu2070.YellowGroupSettings, FeatureLongName.LcuColorChannel4Setting },
            { FeatureName.DL2_Channel0Value, FeatureLongName.LcuColorChannel0Value },
            { FeatureName.DL2_Channel1Value, FeatureLongName.LcuColorChannel1Value },
            { FeatureName.DL2_Channel2Value, FeatureLongName.LcuColorChannel2Value },
            { FeatureName.DL2_Channel3Value, FeatureLongName.LcuColorChannel3Value },
            { FeatureName.DL2_Channel4Value, FeatureLongName.LcuColorChannel4Value },
            { Lcu2071.SceneValues, FeatureLongName.LcuColorChannel0Scene },
            { Lcu2071.RedSceneSettings, FeatureLongName.LcuColorChannel1Scene },
            { Lcu2071.PurpleSceneSettings, FeatureLongName.LcuColorChannel2Scene },
            { Lcu2071.GreenSceneSettings, FeatureLongName.LcuColorChannel3Scene },
            { Lcu2071.YellowSceneSettings, FeatureLongName.LcuColorChannel4Scene },
            { DriverTemperatureProtection.StartDim, FeatureLongName.LcuColorStartDim },
            { DriverTemperatureProtection.StopDim, FeatureLongName.LcuColorStopDim },
            { DriverTemperatureProtection.ShutDown, FeatureLongName.LcuColorShutDown },
            { FeatureName.DL4_ManTmpOffset, FeatureLongName.LcuColorTempOffset },
            { FeatureName.DL4_ToleranceTime, FeatureLongName.LcuColorTolerance },
            { DriverTemperatureProtection.TemperatureValues, FeatureLongName.LcuColorTemperature },
            { DtlUnlock.UnlockCommand, FeatureLongName.DtlUnlock },
            { DtlUnlock.LockStatus, FeatureLongName.DtlLockStatus },
            { DloDls.Switching, FeatureLongName.DtlDlsStatus },
            { FeatureName.DLS_DisableOccupancy, FeatureLongName.DtlDisableOccupancy },
            { FeatureName.DLS_DisableLux, FeatureLongName.DtlDisableLux },
            { FeatureName.DLS_DisableManual, FeatureLongName.DtlDisableManual },
            { FeatureName.DLS_ManualOverride, FeatureLongName.DtlManualOverride },
            { FeatureName.OSGLB_OssStatus, FeatureLongName.OsStatus },
            { FeatureName.OSGLB_OssCommand, FeatureLongName.OsCommand },
            { OsGlb.OccupancySharingEnabled, FeatureLongName.OccSharing },
            { OsGlb.GroupLightBehavior, FeatureLongName.GroupLightBehavior },
            { FeatureName.ZTV_OverrideDimLevelValue, FeatureLongName.PsuOverrideDimLevelValue },
            { FeatureName.ZTV_OverrideZtvLevelValue, FeatureLongName.PsuOverrideZtvLevelValue },
            { FeatureName.ZTV_MulticastAddressFilterPart0, FeatureLongName.PsuMulticastAddressFilterPart0 },
            { FeatureName.ZTV_MulticastAddressFilterPart1, FeatureLongName.PsuMulticastAddressFilterPart1 },
            { FeatureName.ZTV_MulticastAddressFilterPart2, FeatureLongName.PsuMulticastAddressFilterPart2 },
            { FeatureName.ZTV_MulticastAddressFilterPart3, FeatureLongName.PsuMulticastAddressFilterPart3 },
            { FeatureName.ZTV_MulticastAddressFilterPart4, FeatureLongName.PsuMulticastAddressFilterPart4 },
            { FeatureName.ZTV_MulticastAddressFilterPart5, FeatureLongName.PsuMulticastAddressFilterPart5 },
            { FeatureName.ZTV_MulticastAddressFilterPart6, FeatureLongName.PsuMulticastAddressFilterPart6 },
            { FeatureName.ZTV_MulticastAddressFilterPart7, FeatureLongName.PsuMulticastAddressFilterPart7 },
            { FeatureName.ZTV_DisableZtvCurveInputs, FeatureLongName.PsuDisableZtvCurveInputs },
            { FeatureName.ZTV_AdcCurveIndexManual, FeatureLongName.PsuAdcCurveIndexManual },
            { FeatureName.ZTV_AdcWindowUpperThreshold, FeatureLongName.PsuAdcWindowUpperThreshold },
            { FeatureName.ZTV_AdcWindowLowerThreshold, FeatureLongName.PsuAdcWindowLowerThreshold },
            { FeatureName.ZTV_ZtvControlInputs, FeatureLongName.PsuZtvControlInputs },
            { FeatureName.ZTV_OverrideLight, FeatureLongName.PsuOverrideLight },
            { FeatureName.ZTV_OverrideZtv, FeatureLongName.PsuOverrideZtv },
            { FeatureName.ZTV_OverrideAll, FeatureLongName.PsuOverrideAll },
            { FeatureName.ZTV_ZtvPredefinedCurves, FeatureLongName.PsuZtvPredefinedCurves },
            { FeatureName.ZTV_UserSpecifiedCurves0, FeatureLongName.PsuUserSpecifiedCurves0 },
            { FeatureName.ZTV_UserSpecifiedCurves1, FeatureLongName.PsuUserSpecifiedCurves1 },
            { FeatureName.ZTV_UserSpecifiedCurves2, FeatureLongName.PsuUserSpecifiedCurves2 },
            { FeatureName.ZTV_UserSpecifiedCurves3, FeatureLongName.PsuUserSpecifiedCurves3 },
            { FeatureName.ZTV_UserSpecifiedCurves4, FeatureLongName.PsuUserSpecifiedCurves4 },
            { FeatureName.ZTV_UserSpecifiedCurves5, FeatureLongName.PsuUserSpecifiedCurves5 },
            { FeatureName.ZTV_UserSpecifiedCurves6, FeatureLongName.PsuUserSpecifiedCurves6 },
            { FeatureName.ZTV_UserSpecifiedCurves7, FeatureLongName.PsuUserSpecifiedCurves7 },
            { SrBridgeZtvOutput.ZtvCurveSelection, FeatureLongName.PsuZtvCurveSelection },
            { CodedMainsReceiver.ControlOutput, FeatureLongName.RelayControlOutput },
            { FeatureName.D3_BlockedSceneRecalls, FeatureLongName.BlockedSceneRecalls },
            { FeatureName.D3_SceneCommand, FeatureLongName.SceneCmd },
            { FeatureName.EFL_FactoryResetExec, FeatureLongName.FactoryResetExecution },
            { FeatureName.EFL_CalibrationShiftTimeRemaining, FeatureLongName.CalibrationShiftTimeRemaining },
            { FeatureName.EFL_LuminaireConfigurationBackupExecution, FeatureLongName.LuminaireConfigurationBackupExecution },
            { FeatureName.EFL_LuminaireConfigurationRecoveryExecution, FeatureLongName.LuminaireConfigurationRecoveryExecution },
            { FeatureName.EFL_Status, FeatureLongName.CommandStatus },
            { FeatureName.LIC_ChannelSettings, FeatureLongName.LcuColorChannelSettings },
            { FeatureName.LIC_ChannelValues, FeatureLongName.LcuColorChannelValues },
            { FeatureName.MC_DimToColorScene, FeatureLongName.McDimToColorScene },
            { FeatureName.MC_ColorScene, FeatureLongName.McColorScene },
            { FeatureName.MC_DimScene, FeatureLongName.McDimScene },
            { FeatureName.MC_StartupDim, FeatureLongName.StartupDimMc },
            { FeatureName.MC_StartupColor, FeatureLongName.StartupColor },
            { FeatureName.MC_PowerOnColor, FeatureLongName.PowerOnColor },
            { FeatureName.MO_Monitoring, FeatureLongName.MotorControlMonitoring },
            { FeatureName.MO_EmLevel, FeatureLongName.EmergencyShaftSpeedLevel },
            { FeatureName.MO_PowerOnLevel, FeatureLongName.PowerOnShaftSpeedLevel },
            { FeatureName.MO_DynamicLevel, FeatureLongName.DynamicShaftSpeedLevel },
            { FeatureName.MO_DesiredLevel, FeatureLongName.DesiredShaftSpeedLevel },
            { FeatureName.MO_ActualLevel, FeatureLongName.ActualMotorSpeed },
            { FeatureName.MO_MaxLevel, FeatureLongName.MaxShaftSpeedLevel },
            { FeatureName.MO_DimMode, FeatureLongName.DimmingMode },
            { FeatureName.MO_Enable, FeatureLongName.MotorControlEnable },
            { FeatureName.MO_TempProtSet, FeatureLongName.TempProtection },
            { FeatureName.MO_TemperatureActualValue, FeatureLongName.TemperatureMotorControl },
            { FeatureName.MO_SafetyMode, FeatureLongName.SafetyMode },
            { FeatureName.MO_MinLevel, FeatureLongName.MinShaftSpeedLevel },
            { FeatureName.MO_Link, FeatureLongName.LinkStatus },
            { SelfContainedEmergency.EmBatteryCapacity, FeatureLongName.BatteryCapacity },
            { SelfContainedEmergency.EmBatteryType, FeatureLongName.BatteryType },
            { FeatureName.STRING_A, FeatureLongName.APIStringSingle },
            { FeatureName.STRING_B, FeatureLongName.APIStringBatch },
            { FeatureName.CFG_Outletprofile, FeatureLongName.ConfigOutletprofile },
            { DriverAddressing.Personality, FeatureLongName.Personality },
            { FeatureName.ASC_Version, FeatureLongName.ASCVersion },
            { SrPowerSupply.SrPsuCurrentSelect, FeatureLongName.SrPsuCurrentSelect },
            { SrPowerSupply.SrPsuAutoDisable, FeatureLongName.SrPsuAutoDisable },
            { SrPowerSupply.SrPsuHeartBeat, FeatureLongName.SrPsuHeartBeat },
            { SrPowerSupply.SrPsuLastGasp, FeatureLongName.SrPsuLastGasp },
            { AuxPowerSupply.AuxSupplyVoltage, FeatureLongName.AuxPsuSupplyVoltage },
            { CodedLightPwm.PwmDutyCycleValues, FeatureLongName.PwmDutyCycleValues },
            { CodedLightPwm.CalibratedLedCurrent, FeatureLongName.CalibratedLedCurrent },
            { CodedLightPwm.ReferenceVoltage, FeatureLongName.ReferenceVoltage },
            { CodedLightPwm.ConfigurationCrc, FeatureLongName.ConfigurationCrc },
            { CodedLightPwm.PwmOffsets10Percent, FeatureLongName.PwmOffsets10Percent },
            { CodedLightPwm.PwmOffsets20Percent, FeatureLongName.PwmOffsets20Percent },
            { CodedLightPwm.PwmOffsets30Percent, FeatureLongName.PwmOffsets30Percent },
            { CodedLightPwm.PwmOffsets40Percent, FeatureLongName.PwmOffsets40Percent },
            { CodedLightPwm.PwmOffsets50Percent, FeatureLongName.PwmOffsets50Percent },
            { CodedLightPwm.PwmOffsets60Percent, FeatureLongName.PwmOffsets60Percent },
            { CodedLightPwm.PwmOffsets70Percent, FeatureLongName.PwmOffsets70Percent },
            { CodedLightPwm.PwmOffsets80Percent, FeatureLongName.PwmOffsets80Percent },
            { CodedLightPwm.PwmOffsets90Percent, FeatureLongName.PwmOffsets90Percent },
            { CodedLightPwm.PwmOffsets100Percent, FeatureLongName.PwmOffsets100Percent },
            { CodedLightPwm.Offset10To50Crc, FeatureLongName.Offset10To50Crc },
            { CodedLightPwm.Offset60To100Crc, FeatureLongName.Offset60To100Crc },
            { CodedLightPwm.PwmOffsetsValues, FeatureLongName.PwmOffsetsValues },
            { FeatureName.FV_SupplyVoltage, FeatureLongName.FirmwareVersionSupplyVoltage },
            { OemTraceability.OemGtin, FeatureLongName.OemGtin },
            { OemTraceability.OemIdentificationNumber, FeatureLongName.OemIdentificationNumber },
            { OemTraceability.FormatIdentifier, OemTraceability.FormatIdentifier },
            { OemTraceability.AdditionalInfo, FeatureLongName.AdditionalInfo },
            { OemTraceability.UseDeviceUid, FeatureLongName.UseDeviceUid },
            { FeatureName.TIME_OperatingHoursDimLevel, FeatureLongName.OperatingHoursDimLevelTime },
            { FeatureName.TIME_OperatingHoursPowerOn, OperatingTimeCounter.OperatingHoursPowerOn },
            { FeatureName.TIME_TimekeepingHoursDimLevel, FeatureLongName.TimeKeeping },
            { FeatureName.TIME_TimekeepingHoursPowerOn, FeatureLongName.TimeKeepingHoursPowerOn },
            { FeatureName.TIME_TimekeepingHoursOpenMainsOff, FeatureLongName.TimekeepingHoursOpenMainsOff },
            { FeatureName.TIME_TimekeepingHoursClosedMainsOff, FeatureLongName.TimekeepingHoursClosedMainsOff },
            { FeatureName.DLKT_Time, FeatureLongName.TimingInDlkt },
            { FeatureName.WH_WorkingHoursDimLevel, FeatureLongName.WorkingHoursDimLevel },
            { FeatureName.WH_WorkingHoursPowerOn, FeatureLongName.WorkingHoursPowerOn },
            { FeatureName.DIL_EnergyMeter, FeatureLongName.DiiAEnergyMeter },
            { FeatureName.DIL_EnergyMeterTotalActiveEnergyConsumed, FeatureLongName.DiiAEnergyMeterTotalActiveEnergyConsumed },
            { FeatureName.DIL_EnergyMeterTotalApparentEnergyConsumed, FeatureLongName.DiiAEnergyMeterTotalApparentEnergyConsumed },
            { FeatureName.DIL_EnergyMeterTotalLoadSideEnergyConsumed, FeatureLongName.DiiAEnergyMeterTotalLoadSideEnergyConsumed },
            { FeatureName.DIL_EnergyMeterActiveEnergyConsumedFullPower, FeatureLongName.DiiAEnergyMeterActiveEnergyConsumedFullPower },
            { FeatureName.DIL_EnergyMeterApparentEnergyConsumedFullPower, FeatureLongName.DiiAEnergyMeterApparentEnergyConsumedFullPower },
            { FeatureName.DIL_EnergyMeterLoadSideEnergyConsumedFullPower, FeatureLongName.DiiAEnergyMeterLoadSideEnergyConsumedFullPower },
            { FeatureName.DIL_EnergyMeterActiveEnergyConsumedLowPower, FeatureLongName.DiiAEnergyMeterActiveEnergyConsumedLowPower },
            { FeatureName.DIL_EnergyMeterTotalApparentEnergyConsumedLowPower, FeatureLongName.DiiAEnergyMeterTotalApparentEnergyConsumedLowPower },
            { FeatureName.DIL_EnergyMeterLoadSideEnergyConsumedLowPower, FeatureLongName.DiiAEnergyMeterLoadSideEnergyConsumedLowPower },
            { FeatureName.DIL_EnergyMeterActiveEnergyConsumedAlwaysOn, FeatureLongName.DiiAEnergyMeterActiveEnergyConsumedAlwaysOn },
            { FeatureName.DIL_EnergyMeterApparentEnergyConsumedAlwaysOn, FeatureLongName.DiiAEnergyMeterApparentEnergyConsumedAlwaysOn },
            { FeatureName.DIL_EnergyMeterLoadSideEnergyConsumedAlwaysOn, FeatureLongName.DiiAEnergyMeterLoadSideEnergyConsumedAlwaysOn },
            { FeatureName.DIL_EnergyMeterActiveEnergyConsumedOverdimmed, FeatureLongName.DiiAEnergyMeterActiveEnergyConsumedOverdimmed },
            { FeatureName.DIL_EnergyMeterApparentEnergyConsumedOverdimmed, FeatureLongName.DiiAEnergyMeterApparentEnergyConsumedOverdimmed },
            { FeatureName.DIL_EnergyMeterLoadSideEnergyConsumedOverdimmed, FeatureLongName.DiiAEnergyMeterLoadSideEnergyConsumedOverdimmed },
            { FeatureName.DIL_AdcChannels0308, FeatureLongName.InternalAdcChannels0308 },
            { FeatureName.DIL_AdcChannels09To12, FeatureLongName.InternalAdcChannels0912 },
            { FeatureName.DIL_AdcChannels1316, FeatureLongName.InternalAdcChannels1316 },
            { FeatureName.DIL_AdcChannels1720, FeatureLongName.InternalAdcChannels1720 },
            { FeatureName.DIL_AdcChannels2124, FeatureLongName.InternalAdcChannels2124 },
            { FeatureName.DIL_AdcChannels2528, FeatureLongName.InternalAdcChannels2528 },
            { FeatureName.DIL_AdcChannels2932, FeatureLongName.InternalAdcChannels2932 },
            { FeatureName.DIL_AdcChannels3334, FeatureLongName.InternalAdcChannels3334 },
            { FeatureName.DIL_AdcChannels3536, FeatureLongName.InternalAdcChannels3536 },
            { FeatureName.DIL_AdcChannels2829, FeatureLongName.InternalAdcChannels2829 },
            { FeatureName.DIL_AdcChannels211220, FeatureLongName.InternalAdcChannels211220 },
            { FeatureName.DIL_AdcChannels1516, FeatureLongName.InternalAdcChannels1516 },
            { FeatureName.DIL_AdcChannels1314, FeatureLongName.InternalAdcChannels1314 },
            { FeatureName.DIL_OverallDriverStatus, FeatureLongName.OverallDriverStatus },
            { FeatureName.DIL_OpenLedErrorStatus, FeatureLongName.OpenLedErrorStatus },
            { FeatureName.DIL_FaultingSwitchStatus, FeatureLongName.FaultingSwitchStatus },
            { FeatureName.DIL_AppUnitOperatingTime, FeatureLongName.AppUnitOperatingTime },
            { FeatureName.DIL_EnergyMeterTotalEnergyConsumed, FeatureLongName.DiiAEnergyMeterTotalEnergyConsumed },
            { FeatureName.DIL_EnergyMeterTotalLineEnergyConsumed, FeatureLongName.DiiAEnergyMeterTotalLineEnergyConsumed },
            { FeatureName.DIL_EnergyMeterTotalEnergyConsumedCritical, FeatureLongName.DiiAEnergyMeterTotalEnergyConsumedCritical },
            { FeatureName.DIL_EnergyMeterTotalLineEnergyConsumedCritical, FeatureLongName.DiiAEnergyMeterTotalLineEnergyConsumedCritical },
            { FeatureName.DIL_EnergyMeterTotalEnergyConsumedNormal, FeatureLongName.DiiAEnergyMeterTotalEnergyConsumedNormal },
            { FeatureName.DIL_EnergyMeterTotalLineEnergyConsumedNormal, FeatureLongName.DiiAEnergyMeterTotalLineEnergyConsumedNormal },
            { FeatureName.DIL_EnergyMeterTotalEnergyConsumedFullPower, FeatureLongName.DiiAEnergyMeterTotalEnergyConsumedFullPower },
            { FeatureName.DIL_EnergyMeterTotalLineEnergyConsumedFullPower, FeatureLongName.DiiAEnergyMeterTotalLineEnergyConsumedFullPower },
            { FeatureName.DIL_EnergyMeterTotalEnergyConsumedLowPower, FeatureLongName.DiiAEnergyMeterTotalEnergyConsumedLowPower },
            { FeatureName.DIL_EnergyMeterTotalLineEnergyConsumedLowPower, FeatureLongName.DiiAEnergyMeterTotalLineEnergyConsumedLowPower },
            { FeatureName.DIL_EnergyMeterTotalEnergyConsumedAlwaysOn, FeatureLongName.DiiAEnergyMeterTotalEnergyConsumedAlwaysOn },
            { FeatureName.DIL_EnergyMeterTotalLineEnergyConsumedAlwaysOn, FeatureLongName.DiiAEnergyMeterTotalLineEnergyConsumedAlwaysOn },
            { FeatureName.DIL_EnergyMeterTotalEnergyConsumedOverdimmed, FeatureLongName.DiiAEnergyMeterTotalEnergyConsumedOverdimmed },
            { FeatureName.DIL_EnergyMeterTotalLineEnergyConsumedOverdimmed, FeatureLongName.DiiAEnergyMeterTotalLineEnergyConsumedOverdimmed },
            { FeatureName.DIL_AdcChannels25261627, FeatureLongName.InternalAdcChannels25261627 },
            { FeatureName.DIL_AdcChannels1718192021, FeatureLongName.InternalAdcChannels1718192021 },
            { FeatureName.DIL_AdcChannels29302931, FeatureLongName.InternalAdcChannels29302931 },
            { FeatureName.DIL_AdcChannels2324, FeatureLongName.InternalAdcChannels2324 },
            { FeatureName.DIL_AdcChannels3940, FeatureLongName.InternalAdcChannels3940 },
            { FeatureName.DIL_AdcChannels3841, FeatureLongName.InternalAdcChannels3841 },
            { FeatureName.DIL_AdcChannels4243, FeatureLongName.InternalAdcChannels4243 },
            { FeatureName.DIL_AdcChannels4244, FeatureLongName.InternalAdcChannels4244 },
            { FeatureName.DIL_AdcChannels4344, FeatureLongName.InternalAdcChannels4344 },
            { FeatureName.DIL_AdcChannels4445, FeatureLongName.InternalAdcChannels4445 },
            { FeatureName.DIL_AdcChannels4647, FeatureLongName.InternalAdcChannels4647 },
            { FeatureName.DIL_StatusDriverExtensionTime, FeatureLongName.StatusDriverExtensionTime },
            { FeatureName.DIL_StartupTimes0002, FeatureLongName.StartupTimes0002 },
            { FeatureName.DIL_StartupTimes0102, FeatureLongName.StartupTimes0102 },
            { FeatureName.DIL_StartupTimes0202, FeatureLongName.StartupTimes0202 },
            { FeatureName.DIL_StartupTimes0302, FeatureLongName.StartupTimes0302 },
            { FeatureName.DIL_StartupTimes0402, FeatureLongName.StartupTimes0402 },
            { FeatureName.DIL_StartupTimes0502, FeatureLongName.StartupTimes0502 },
            { FeatureName.DIL_StartupTimes0104, FeatureLongName.StartupTimes0104 },
            { FeatureName.DIL_StartupTimes0304, FeatureLongName.StartupTimes0304 },
            { FeatureName.DIL_StartupTimes0404, FeatureLongName.StartupTimes0404 },
            { FeatureName.DIL_StartupTimes0504, FeatureLongName.StartupTimes0504 },
            { FeatureName.DIL_Temperature, FeatureLongName.TemperatureDiagnosticsControlGear },
            { FeatureName.DIL_TemperatureWarningHysteresis0402, FeatureLongName.TemperatureWarningHysteresis0402 },
            { FeatureName.DIL_TemperatureWarningHysteresis0501, FeatureLongName.TemperatureWarningHysteresis0501 },
            { FeatureName.DIL_TemperatureProtectionStatus, FeatureLongName.TemperatureProtectionStatus },
            { FeatureName.DIL_LightLevelAbsolute, FeatureLongName.LightLevelAbsolute },
            { FeatureName.DIL_MaximumLuminousPower, FeatureLongName.MaximumLuminousPower },
            { FeatureName.DIL_ColorTemperatureActualCie1960, FeatureLongName.ColorTemperatureActualCie1960 },
            { FeatureName.DIL_RgbwafDutyCycleActual, FeatureLongName.RgbwafDutyCycleActual },
            { FeatureName.DIL_LedCurrentActual, FeatureLongName.LedCurrentActualLS },
            { FeatureName.DIL_LedVoltageActual, FeatureLongName.LedVoltageActualLS },
            { FeatureName.DIL_MaximumSlowPulseWidthReachedCounter, FeatureLongName.MaximumSlowPulseWidthReachedCounter },
            { FeatureName.DIL_MinimumSlowPulseWidthReachedCounter, FeatureLongName.MinimumSlowPulseWidthReachedCounter },
            { FeatureName.DIL_MaximumFastPulseWidthReachedCounter, FeatureLongName.MaximumFastPulseWidthReachedCounter },
            { FeatureName.DIL_MinimumFastPulseWidthReached, FeatureLongName.MinimumFastPulseWidthReached },
            { FeatureName.DIL_LightSourceOperatingTimeMin, FeatureLongName.LightSourceOperatingTimeMin },
            { FeatureName.DIL_LightSourceOperatingTimeMax, FeatureLongName.LightSourceOperatingTimeMax },
            { FeatureName.DIL_LightSourceOperatingTimeAve, FeatureLongName.LightSourceOperatingTimeAve },
            { FeatureName.DIL_LastMinuteOperatingTime, FeatureLongName.LastMinuteOperatingTime },
            { FeatureName.DIL_LastHourOperatingTime, FeatureLongName.LastHourOperatingTime },
            { FeatureName.DIL_LastDayOperatingTime, FeatureLongName.LastDayOperatingTime },
            { FeatureName.DIL_LastMonthOperatingTime, FeatureLongName.LastMonthOperatingTime },
            { FeatureName.DIL_NumberOfLampSwitches, FeatureLongName.NumberOfLampSwitches },
            { FeatureName.DIL_LampOnTime, FeatureLongName.LampOnTime },
            { FeatureName.DIL_DarkToBrightSwitches, FeatureLongName.DarkToBrightSwitches },
            { FeatureName.DIL_BrightToDarkSwitchCounter, FeatureLongName.BrightToDarkSwitchCounter },
            { FeatureName.DIL_MultipleSwitchCycles, FeatureLongName.MultipleSwitchCycles },
            { FeatureName.DIL_OutOfTimingPulseWidthModulationFrequencyCounter, FeatureLongName.OutOfTimingPulseWidthModulationFrequencyCounter },
            { FeatureName.DIL_MinMaxTemperaturesReachedCounter, FeatureLongName.MinMaxTemperaturesReachedCounter },
            { FeatureName.DIL_RgbwafMaxAbsDutyCycleReachedCounter, FeatureLongName.RgbwafMaxAbsDutyCycleReachedCounter },
            { FeatureName.DIL_TemperatureMax, FeatureLongName.TemperatureMax },
            { FeatureName.DIL_TemperatureMaxOperatingTime, FeatureLongName.TemperatureMaxOperatingTime },
            { FeatureName.DIL_TemperatureMin, FeatureLongName.TemperatureMin },
            { FeatureName.DIL_TemperatureReferencePoint1, FeatureLongName.TemperatureReferencePoint1 },
            { FeatureName.DIL_TemperatureReferencePoint1OperatingTime, FeatureLongName.TemperatureReferencePoint1OperatingTime },
            { FeatureName.DIL_TemperatureReferencePoint2, FeatureLongName.TemperatureReferencePoint2 },
            { FeatureName.DIL_TemperatureReferencePoint2OperatingTime, FeatureLongName.TemperatureReferencePoint2OperatingTime },
            { FeatureName.DIL_TemperatureMinOperatingTime, FeatureLongName.TemperatureMinOperatingTime },
            { FeatureName.DIL_MaxLedCurrentReachedCounter, FeatureLongName.MaxLedCurrentReachedCounter },
            { FeatureName.DIL_MinLedCurrentReachedCounter, FeatureLongName.MinLedCurrentReachedCounter },
            { FeatureName.DIL_LedShortCounter, FeatureLongName.LedShortCounter },
            { FeatureName.DIL_LedUnderloadCounter, FeatureLongName.LedUnderloadCounter },
            { FeatureName.DIL_LedOverloadCounter, FeatureLongName.LedOverloadCounter },
            { FeatureName.DIL_MaxLedVoltageReachedCounter, FeatureLongName.MaxLedVoltageReachedCounter },
            { FeatureName.DIL_MinLedVoltageReachedCounter, FeatureLongName.MinLedVoltageReachedCounter },
            { FeatureName.DIL_MaxLedCurrentReached, FeatureLongName.MaxLedCurrentReached },
            { FeatureName.DIL_MinLedCurrentReached, FeatureLongName.MinLedCurrentReached },
            { FeatureName.DIL_MaxLedVoltageReached, FeatureLongName.MaxLedVoltageReached },
            { FeatureName.DIL_MinLedVoltageReached, FeatureLongName.MinLedVoltageReached },
            { FeatureName.DIL_LightSourceDiagnosticsComplete, FeatureLongName.LightSourceDiagnosticsComplete },
            { FeatureName.DIL_TimeLightSourceDiagnosticsTest, FeatureLongName.TimeLightSourceDiagnosticsTest },
            { FeatureName.DIL_PwmPulseWidthModulationFrequencyTiming, FeatureLongName.PwmPulseWidthModulationFrequencyTiming },
            { FeatureName.DIL_MaximumPulseWidthModulationFrequency, FeatureLongName.MaximumPulseWidthModulationFrequency },
            { FeatureName.DIL_MinimumPulseWidthModulationFrequency, FeatureLongName.MinimumPulseWidthModulationFrequency },
            { FeatureName.DIL_MinimumPulseWidthModulationFrequencyReachedCounter, FeatureLongName.MinimumPulseWidthModulationFrequencyReachedCounter },
            { FeatureName.DIL_MaximumPulseWidthModulationFrequencyReachedCount, FeatureLongName.MaximumPulseWidthModulationFrequencyReachedCount },
            { FeatureName.DIL_OperatingHoursCounterTotalCounter, FeatureLongName.OperatingHoursCounterTotalCounter },
            { FeatureName.DIL_OperatingHoursCounterTotals, FeatureLongName.OperatingHoursCounterTotals },
            { FeatureName.DIL_OperatingHoursCounterTotalp0, FeatureLongName.OperatingHoursCounterTotalp0 },
            { FeatureName.DIL_OperatingHoursCounterTotalp1, FeatureLongName.OperatingHoursCounterTotalp1 },
            { FeatureName.DIL_OperatingHoursCounterTotalp2, FeatureLongName.OperatingHoursCounterTotalp2 },
            { FeatureName.DIL_OperatingHoursCounterTotalp3, FeatureLongName.OperatingHoursCounterTotalp3 },
            { FeatureName.AII_ChannelNumber, FeatureLongName.AiiChannelNumber },
            { FeatureName.AII_MinimumActiveGroup, FeatureLongName.AiiMinimumActiveGroup },
            { FeatureName.AII_MaximumActiveGroup, FeatureLongName.AiiMaximumActiveGroup },
            { FeatureName.AII_LmSupport, FeatureLongName.AiiLmSupport },
            { FeatureName.AII_CmSupport, FeatureLongName.AiiCmSupport },
            { FeatureName.AII_CmMidLevelBoardAddressSupport, FeatureLongName.AiiCmMidLevelBoardAddressSupport },
            { FeatureName.AII_LmProportionalLFS, FeatureLongName.AiiLmProportionalLFS },
            { FeatureName.AII_LmProportionalBFS, FeatureLongName.AiiLmProportionalBFS },
            { FeatureName.AII_LmAbsoluteBFS, FeatureLongName.AiiLmAbsoluteBFS },
            { FeatureName.AII_LmAbsoluteLFS, FeatureLongName.AiiLmAbsoluteLFS },
            { FeatureName.AII_LmBlinking, FeatureLongName.AiiLmBlinking },
            { FeatureName.AII_LmContinousMonitoring, FeatureLongName.AiiLmContinousMonitoring },
            { FeatureName.AII_CmDesired, FeatureLongName.AiiCmDesired },
            { FeatureName.AII_CmAligned, FeatureLongName.AiiCmAligned },
            { FeatureName.CP_On, FeatureLongName.InterfaceLpmConfigurationSwitchOn },
            { FeatureName.CP_Off, FeatureLongName.InterfaceLpmConfigurationSwitchOff },
            { FeatureName.CP_Pattern, FeatureLongName.InterfaceLpmConfigurationPattern },
            { FeatureName.CP_Timeout, FeatureLongName.InterfaceLpmConfigurationTimeout },
            { FeatureName.CP_Read, FeatureLongName.InterfaceLpmConfigurationRead },
            { FeatureName.CP_Status, FeatureLongName.InterfaceLpmConfigurationStatus },
            { FeatureName.CP_PatternCounter, FeatureLongName.InterfaceLpmConfigurationPatternCounter },
            { FeatureName.CP_LongPressCounter, FeatureLongName.InterfaceLpmConfigurationLongPress },
            { FeatureName.WS_Status, FeatureLongName.InterfaceLpmConfigurationWallSwitchStatus },
            { FeatureName.SPI_SlaveModeSpeed, FeatureLongName.InterfaceLpmConfigurationSlaveModeSpeed },
            { FeatureName.SPI_ErrorOnSpi, FeatureLongName.InterfaceLpmConfigurationErrorOnSpi },
            { FeatureName.SPI_CorruptedAmounts, FeatureLongName.InterfaceLpmConfigurationCorruptedAmounts },
            { FeatureName.SPI_SlaveModeMessageError, FeatureLongName.InterfaceLpmConfigurationSlaveModeMessageError },
            { FeatureName.SPI_ErrorBeforeComplete, FeatureLongName.InterfaceLpmConfigurationErrorBeforeComplete },
            { FeatureName.SPI_GeneralErrors, FeatureLongName.InterfaceLpmConfigurationGeneralError },
            { FeatureName.SPI_VoltageOverrange, FeatureLongName.InterfaceLpmConfigurationVoltageOverrange },
            { FeatureName.SPI_SlaveModeReceiveTime, FeatureLongName.InterfaceLpmConfigurationSlaveModeReceiveTime },
            { FeatureName.SPI_NumberOfClockPulses, FeatureLongName.InterfaceLpmConfigurationNumberOfClockPulses },
            { FeatureName.SPI_MasterModeAmountNotEqualToSet, FeatureLongName.InterfaceLpmConfigurationMasterModeAmountNotEqualToSet },
            { FeatureName.SPI_DigitalSupplyVoltage, FeatureLongName.InterfaceLpmConfigurationDigitalSupplyVoltage },
            { FeatureName.SPI_MosiWriteSame, FeatureLongName.InterfaceLpmConfigurationMosiWriteSame },
            { FeatureName.HYBRID_PeakPixelStartPclk, FeatureLongName.PeakPixelStartPixelClipped },
            { FeatureName.SDR_SrdSaveFeature, FeatureLongName.SrdSaveFeature },
            { FeatureName.SDR_SrdSaveReset, FeatureLongName.SrdSaveReset },
            { FeatureName.GenericLampSettings, FeatureLongName.GenericLampSettings },
            { SrBridgeZtvOutput.UserSpecifiedCurves, "" },
            { DwellTime.Active, "" },
            { LineSwitch.LevelTwoEnabled, "" },
            { LineSwitch.LevelTwoDelayTime, "" },
            { LineSwitch.LevelTwoValue, "" },
            { Diagnostics.FeatureId, "" },
            { MinDimLevelOneToTenVolt.DimToOffValues, "" },
            { MinDimLevelOneToTenVolt.FastFadeValues, "" },
            { MinDimLevelOneToTenVolt.MinDimCurrentLevel, "" },
            { Aoc.PwmCtrl, "" },
            { Aoc.PwmPulseWidth, "" },
            { Aoc.PwmPeriod, "" },
            { Dali207.FastFadeTime, "" },
            { Dali207.DimmingCurve, "" },
            { Dali209.PowerOnCCTDali209, "" },
            { Dali209.SystemFailureCCT, "" },
            { Dali209.CCTCoolest, "" },
            { Dali209.CCTWarmest, "" },
            { Dali209.CCTStep, "" },
            { Dali209.Scene0Dali209, "" },
            { Dali209.Scene1Dali209, "" },
            { Dali209.Scene2Dali209, "" },
            { Dali209.Scene3Dali209, "" },
            { Dali209.Scene4Dali209, "" },
            { Dali209.Scene5Dali209, "" },
            { Dali209.Scene6Dali209, "" },
            { Dali209.Scene7Dali209, "" },
            { Dali209.Scene8Dali209, "" },
            { Dali209.Scene9Dali209, "" },
            { Dali209.Scene10Dali209, "" },
            { Dali209.Scene11Dali209, "" },
            { Dali209.Scene12Dali209, "" },
            { Dali209.Scene13Dali209, "" },
            { Dali209.Scene14Dali209, "" },
            { Dali209.Scene15Dali209, "" },
            { MultiConfigMode.ConfigurationMode, "" },
            { MultiConfigMode.MultiConfigValues, "" },
            { MultiConfigMode.DefaultConfigurationMode, "" },
            { MultiConfigMode.OneOf207, "" },
            { MultiConfigMode.TwoOf207, "" },
            { MultiConfigMode.ThreeOf207, "" },
            { MultiConfigMode.FourOf207, "" },
            { MultiConfigMode.OneOf209TC, "" },
            { MultiConfigMode.TwoOf209TC, "" },
            { MultiConfigMode.OneOf209RGBWAF, "" },
            { MultiConfigMode.OneOf209RGBWAFPlusXY, "" },
            { MultiConfigMode.OneOf207PlusOneOf209TC, "" },
            { Dali207DC.Channel1FastFadeTime, "" },
            { Dali207DC.Channel1DimmingCurve, "" },
            { Dali207DC.Channel2FastFadeTime, "" },
            { Dali207DC.Channel2DimmingCurve, "" },
            { Dali207DC.Channel1Dali207DC, "" },
            { Dali207DC.Channel2Dali207DC, "" },
            { Dali207DC.Dali207DCChannelValues, "" },
            { SrBridgeLoadSpecification.MinimumLampDetectionDimLevelEnabled, "" },
            { UART.NumberOfActiveChannels, "" },
            { UART.ControlProtocol, "" },
            { UART.FailureDetectionTimeout, "" },
            { UART.SlaveAddress, "" },
            { Dipswitch.Settings, "" },
            { Dipswitch.NrOfProgDipswitchSettings, "" }
        };

        /// <summary>
        /// Holds one object for each of the 116 entries, each created once through the matching
        /// property when the class initializes. The lookup methods scan it from the front and take
        /// the first match, so list order, not the order of the property declarations, decides
        /// which entry answers when two share an id or long name. GetFeatureByLongName hands out
        /// these same objects, unlike the properties, which create new ones. A feature is found by
        /// id or long name only if it is listed here.
        /// </summary>
        private static readonly List<IFeatures> _features = new List<IFeatures>
        {
            ActiLumeGeneral,
            ActiLumeMode,
            ActiLumeScene,
            ActiLumeWirelessGeneral,
            ActiLumeWirelessMode,
            ActiLumeWiredGeneral,
            ActiLumeWiredScene,
            ActiveCooling,
            Alo,
            AloMin,
            AmpDim,
            AmpDimLed,
            Aoc,
            AocMultiChannel,
            AuxPowerSupply,
            BurnIn,
            CctMultiChannel,
            Clo,
            CloHid,
            CloLite,
            CloMultiChannel,
            CloDualChannel,
            CodedLight,
            CodedLightPwm,
            CodedLightInjector,
            CodedLightRandomize,
            ComBox,
            ComBoxReadOnly,
            ControlsInterfaceSelection,
            CorridorMode,
            ControlsIndoorProp,
            CodedMains,
            CodedMainsReceiver,
            Dali102,
            Dali102DC,
            Dali202,
            Dali207,
            Dali207DC,
            Dali209,
            DaliPowerSupply,
            DeviceInfo,
            Diagnostics,
            DiagnosticsEmergency,
            DiagnosticsLed,
            DiagnosticsLedSubset1,
            DiagnosticsLedSubset2,
            DiagnosticsLedSubset3,
            DiagnosticsLedSubset4,
            DiagnosticsMotorController,
            DiiAEnergyMeter,
            DiiAActiveEnergy,
            DiiAApparentEnergy,
            DiiALoadSideEnergy,
            DiiADiagnostics,
            DiiADiagnosticsControlGear,
            DiiADiagnosticsLightSource,
            DiiADiagnosticsLuminaireMaintenance,
            DloDls,
            DynadimLed,
            Dynadim,
            DynadimmerDualChannel,
            DriverAddressing,
            DriverTemperatureProtection,
            DwellTime,
            EcoFactoryLink,
            Emergency,
            Eol,
            EnergyMeter,
            Fcc,
            FccRed,
            FieldTaskTuning,
            FttOsdh,
            GenericLampSelection,
            InterfaceSelection,
            LampSelection,
            Lcu2070,
            Lcu2071,
            LedIndoorProp,
            LineSwitch,
            Lpt,
            Zenmetix,
            LumiStep,
            MinDimLevel,
            MinDimLevelOneToTenVolt,
            MotorControl,
            MtpIndoor,
            MtpOutdoor,
            MtpLite,
            NtcOnLedSet,
            OccupancyDaylight,
            OemTraceability,
            OsGlb,
            Owp,
            PowerBox,
            QuickLampStart,
            RemoteSoftwareUpdate,
            ResetModulesValuesCommand,
            StartUpFadeTime,
            SrBridgeLoadSpecification,
            SrBridgeRelaySwitchedOutput,
            SrBridgeZtvOutput,
            SrPowerSupply,
            StepDimming,
            SoftwareUpdate,
            TouchAndDim,
            SelfContainedEmergency,
            WorkingHours,
            TunableWhite,
            MultiConfigMode,
            TxPower,
            AocDualChannel,
            Apl,
            Dali207MC,
            Dali102MC,
            UART,
            Dipswitch
        };

        /// <summary>
        /// The expression body runs the constructor on every read, so each call returns a distinct
        /// ActiLumeGeneralFeatures. State set on one object is not visible through a later read,
        /// nor through the instance captured in _features. Every other property in this class that
        /// ends in a new expression behaves the same way. This entry is first in _features, so each
        /// lookup tests it before any other.
        /// </summary>
        public static ActiLumeGeneralFeatures ActiLumeGeneral => new ActiLumeGeneralFeatures();

        /// <summary>
        /// Second entry in _features. If it reported the same FeatureId as ActiLumeGeneral, the id
        /// lookups would only ever answer with ActiLumeGeneral, which is compared first.
        /// </summary>
        public static ActiLumeModeFeatures ActiLumeMode => new ActiLumeModeFeatures();

        /// <summary>
        /// Third in _features. Lookups tell the ActiLume types apart only by the FeatureId and
        /// LongName each object reports, never by this property's name.
        /// </summary>
        public static ActiLumeSceneFeatures ActiLumeScene => new ActiLumeSceneFeatures();

        /// <summary>
        /// Fourth in _features. The two wireless ActiLume entries come before the wired ones in
        /// search order.
        /// </summary>
        public static ActiLumeWirelessGeneralFeatures ActiLumeWirelessGeneral => new ActiLumeWirelessGeneralFeatures();

        /// <summary>
        /// Fifth in _features. The object returned here is unrelated to the one held in the list,
        /// so comparing the two by reference gives false even though they have the same type.
        /// </summary>
        public static ActiLumeWirelessModeFeatures ActiLumeWirelessMode => new ActiLumeWirelessModeFeatures();

        /// <summary>
        /// Sixth in _features. The wired General and Scene entries sit at positions 6 and 7, in
        /// that order.
        /// </summary>
        public static ActiLumeWiredGeneralFeatures ActiLumeWiredGeneral => new ActiLumeWiredGeneralFeatures();

        /// <summary>
        /// Seventh in _features and the last ActiLume entry there. After it the search moves on to
        /// ActiveCooling.
        /// </summary>
        public static ActiLumeWiredSceneFeatures ActiLumeWiredScene => new ActiLumeWiredSceneFeatures();

        /// <summary>
        /// Callers reach this object only by reading the property. The lookup methods search
        /// _features, whose ActiLume entries are the seven listed first.
        /// </summary>
        public static ActiLumeWiredModeFeatures ActiLumeWiredMode => new ActiLumeWiredModeFeatures();

        /// <summary>
        /// Position 8 in _features, between the ActiLume block and Alo.
        /// </summary>
        public static ActiveCoolingFeatures ActiveCooling => new ActiveCoolingFeatures();

        /// <summary>
        /// The property name is shorter than its type, AdjustableLightOutputFeatures. Lookups
        /// compare the object's own FeatureId and LongName, so renaming the property affects only
        /// code that reads it, not what the Get methods return. Position 9 in _features.
        /// </summary>
        public static AdjustableLightOutputFeatures Alo => new AdjustableLightOutputFeatures();

        /// <summary>
        /// Position 10, directly after Alo, so GetFeatureByLongName compares Alo's object before
        /// this one.
        /// </summary>
        public static AdjustableLightOutputMinFeatures AloMin => new AdjustableLightOutputMinFeatures();

        /// <summary>
        /// Position 11 in _features. AmpDimLed follows at 12 as a separate type with its own
        /// instance.
        /// </summary>
        public static AmpDimFeatures AmpDim => new AmpDimFeatures();

        /// <summary>
        /// Position 12 in _features, the last entry before the Aoc group.
        /// </summary>
        public static AmpDimLedFeatures AmpDimLed => new AmpDimLedFeatures();

        /// <summary>
        /// Position 13 in _features. The _readableNames initializer also reads PwmCtrl,
        /// PwmPulseWidth and PwmPeriod through this property, creating a new AocFeatures for each
        /// of those three keys. All three keys map to the empty literal.
        /// </summary>
        public static AocFeatures Aoc => new AocFeatures();

        /// <summary>
        /// Position 14, right after Aoc in search order.
        /// </summary>
        public static AocMultiChannelFeatures AocMultiChannel => new AocMultiChannelFeatures();

        /// <summary>
        /// Declared beside the other Aoc properties, but its object sits at position 111 of 116 in
        /// _features. Every lookup therefore compares it after nearly all other entries.
        /// </summary>
        public static AocDualChannelFeatures AocDualChannel => new AocDualChannelFeatures();

        /// <summary>
        /// Used twice during initialization. One instance is stored at position 15 of _features,
        /// and another is created to read AuxSupplyVoltage as the _readableNames key for
        /// FeatureLongName.AuxPsuSupplyVoltage.
        /// </summary>
        public static AuxPowerSupplyFeatures AuxPowerSupply => new AuxPowerSupplyFeatures();

        /// <summary>
        /// Returns an APLFeatures. Its object sits at position 112 in _features, near the end of
        /// the search order.
        /// </summary>
        public static APLFeatures Apl => new APLFeatures();

        /// <summary>
        /// Position 16 in _features.
        /// </summary>
        public static BurnInFeatures BurnIn => new BurnInFeatures();

        /// <summary>
        /// Position 17 in _features, immediately before the Clo entries.
        /// </summary>
        public static CctMultiChannelFeatures CctMultiChannel => new CctMultiChannelFeatures();

        /// <summary>
        /// Position 18. The Clo group fills positions 18 to 22 in _features in the order Clo,
        /// CloHid, CloLite, CloMultiChannel, CloDualChannel, which matches the order of these
        /// declarations.
        /// </summary>
        public static CloFeatures Clo => new CloFeatures();

        /// <summary>
        /// Position 19, so a long name shared with Clo would resolve to Clo instead.
        /// </summary>
        public static CloHidFeatures CloHid => new CloHidFeatures();

        /// <summary>
        /// Position 20 in _features.
        /// </summary>
        public static CloLiteFeatures CloLite => new CloLiteFeatures();

        /// <summary>
        /// Position 21 in _features.
        /// </summary>
        public static CloMultiChannelFeatures CloMultiChannel => new CloMultiChannelFeatures();

        /// <summary>
        /// Position 22, the last Clo entry in search order.
        /// </summary>
        public static CloDualChannelFeatures CloDualChannel => new CloDualChannelFeatures();

        /// <summary>
        /// Position 23. In _features the CodedLight entries run CodedLight, CodedLightPwm,
        /// CodedLightInjector, CodedLightRandomize. That differs from the order of the properties
        /// here, and lookups follow the list order.
        /// </summary>
        public static CodedLightFeatures CodedLight => new CodedLightFeatures();

        /// <summary>
        /// Declared before CodedLightPwm but listed after it, at position 25.
        /// </summary>
        public static CodedLightInjectorFeatures CodedLightInjector => new CodedLightInjectorFeatures();

        /// <summary>
        /// Position 24 in _features, and the source of 17 _readableNames keys. Those are
        /// PwmDutyCycleValues, CalibratedLedCurrent, ReferenceVoltage, ConfigurationCrc, the ten
        /// PwmOffsets members from 10 to 100 percent, Offset10To50Crc, Offset60To100Crc and
        /// PwmOffsetsValues. Each key read creates its own CodedLightPwmFeatures, and all 17
        /// strings must differ or initialization throws.
        /// </summary>
        public static CodedLightPwmFeatures CodedLightPwm => new CodedLightPwmFeatures();

        /// <summary>
        /// Position 26, the last CodedLight entry before ComBox.
        /// </summary>
        public static CodedLightRandomizeFeatures CodedLightRandomize => new CodedLightRandomizeFeatures();

        /// <summary>
        /// Position 32 in _features, placed after ControlsIndoorProp rather than next to the
        /// CodedLight group.
        /// </summary>
        public static CodedMainsFeatures CodedMains => new CodedMainsFeatures();

        /// <summary>
        /// Position 33 in _features. In _readableNames its ControlOutput member is the key for
        /// FeatureLongName.RelayControlOutput.
        /// </summary>
        public static CodedMainsReceiverFeatures CodedMainsReceiver => new CodedMainsReceiverFeatures();

        /// <summary>
        /// Position 27. ComBoxReadOnly follows at 28 as a separate type.
        /// </summary>
        public static ComBoxFeatures ComBox => new ComBoxFeatures();

        /// <summary>
        /// Position 28 in _features, so an id or long name it shared with ComBox would resolve to
        /// ComBox.
        /// </summary>
        public static ComBoxReadOnlyFeatures ComBoxReadOnly => new ComBoxReadOnlyFeatures();

        /// <summary>
        /// Position 29 in _features.
        /// </summary>
        public static ControlsInterfaceSelectionFeatures ControlsInterfaceSelection => new ControlsInterfaceSelectionFeatures();

        /// <summary>
        /// Position 30 in _features.
        /// </summary>
        public static CorridorModeFeatures CorridorMode => new CorridorModeFeatures();

        /// <summary>
        /// Position 34 in _features. It also supplies 26 _readableNames keys: PowerOnLevel,
        /// SystemFailureLevel, MinLevel, MaxLevel, FadeRate, the two ExtendedFadeTime members,
        /// ShortAddress, OperatingMode, GearGroups and Scene0 to Scene15. Each key read creates its
        /// own Dali102Features.
        /// </summary>
        public static Dali102Features Dali102 => new Dali102Features();

        /// <summary>
        /// Position 35, directly after Dali102.
        /// </summary>
        public static Dali102DCFeatures Dali102DC => new Dali102DCFeatures();

        /// <summary>
        /// Listed at position 114 in _features, although it is declared next to Dali102. Its
        /// ChannelThreeSettings_MC and ChannelFourSettings_MC members are the _readableNames keys
        /// for FeatureLongName.Dali102MiscChannelCh3 and Dali102MiscChannelCh4.
        /// </summary>
        public static Dali102MCFeatures Dali102MC => new Dali102MCFeatures();

        /// <summary>
        /// Position 36 in _features. Seven of its members, from EmergencyLevel to
        /// LampEmergencyTime, are _readableNames keys, each mapped to a FeatureLongName.Dali202
        /// text.
        /// </summary>
        public static Dali202Features Dali202 => new Dali202Features();

        /// <summary>
        /// Position 37 in _features. FastFadeTime and DimmingCurve are read from it as
        /// _readableNames keys with empty-literal values.
        /// </summary>
        public static Dali207Features Dali207 => new Dali207Features();

        /// <summary>
        /// Position 38 in _features. Seven of its members are _readableNames keys with
        /// empty-literal values: the two channels' FastFadeTime and DimmingCurve,
        /// Channel1Dali207DC, Channel2Dali207DC and Dali207DCChannelValues.
        /// </summary>
        public static Dali207DCFeatures Dali207DC => new Dali207DCFeatures();

        /// <summary>
        /// Position 113 in _features, near the end of the search order.
        /// </summary>
        public static Dali207MCFeatures Dali207MC => new Dali207MCFeatures();

        /// <summary>
        /// Position 39 in _features. It supplies 21 _readableNames keys, all with empty-literal
        /// values: PowerOnCCTDali209, SystemFailureCCT, CCTCoolest, CCTWarmest, CCTStep and
        /// Scene0Dali209 to Scene15Dali209.
        /// </summary>
        public static Dali209Features Dali209 => new Dali209Features();

        /// <summary>
        /// Position 40 in _features.
        /// </summary>
        public static DaliPowerSupplyFeatures DaliPowerSupply => new DaliPowerSupplyFeatures();

        /// <summary>
        /// Position 41 in _features.
        /// </summary>
        public static DeviceInfoFeatures DeviceInfo => new DeviceInfoFeatures();

        /// <summary>
        /// The property shares its name with its type, so inside this class an access such as
        /// DiagnosticsEmergency.X may bind to a static member of the type or to an instance member
        /// through this property, chosen member by member. In _features it sits at position 43,
        /// after Diagnostics at 42, although it is declared first.
        /// </summary>
        public static DiagnosticsEmergency DiagnosticsEmergency => new DiagnosticsEmergency();

        /// <summary>
        /// Position 42 in _features. Its FeatureId member is used as a _readableNames key with an
        /// empty-literal value. The key is whatever string that new instance reports, and if it
        /// equalled any other key the dictionary initializer would throw.
        /// </summary>
        public static DiagnosticsFeatures Diagnostics => new DiagnosticsFeatures();

        /// <summary>
        /// Same name as its type. Position 44 in _features, ahead of the four subsets.
        /// </summary>
        public static DiagnosticsLed DiagnosticsLed => new DiagnosticsLed();

        /// <summary>
        /// Positions 45 to 48 hold Subset1 to Subset4 in numeric order. Each is a distinct type.
        /// </summary>
        public static DiagnosticsLedSubset1 DiagnosticsLedSubset1 => new DiagnosticsLedSubset1();

        /// <summary>
        /// Position 46 in _features.
        /// </summary>
        public static DiagnosticsLedSubset2 DiagnosticsLedSubset2 => new DiagnosticsLedSubset2();

        /// <summary>
        /// Position 47 in _features.
        /// </summary>
        public static DiagnosticsLedSubset3 DiagnosticsLedSubset3 => new DiagnosticsLedSubset3();

        /// <summary>
        /// Position 48, the last of the LED subsets.
        /// </summary>
        public static DiagnosticsLedSubset4 DiagnosticsLedSubset4 => new DiagnosticsLedSubset4();

        /// <summary>
        /// Position 49, the last Diagnostics entry before the DiiA group.
        /// </summary>
        public static DiagnosticsMotorController DiagnosticsMotorController => new DiagnosticsMotorController();

        /// <summary>
        /// Position 51 in _features, after DiiAEnergyMeter, although declared before it.
        /// </summary>
        public static DiiAActiveEnergy DiiAActiveEnergy => new DiiAActiveEnergy();

        /// <summary>
        /// Position 52 in _features.
        /// </summary>
        public static DiiAApparentEnergy DiiAApparentEnergy => new DiiAApparentEnergy();

        /// <summary>
        /// Because this is a const, its value is copied into every assembly compiled against it.
        /// That value is the text ScriptIdResetModulesValuesCommand, produced by nameof. Renaming
        /// the member changes the value, and callers in other assemblies keep the old text until
        /// they are rebuilt.
        /// </summary>
        public const string ScriptIdResetModulesValuesCommand = nameof(ScriptIdResetModulesValuesCommand);

        /// <summary>
        /// Returns the text of its own name, ParamNamePasswd0, fixed at compile time by nameof.
        /// Unlike the feature properties it creates no object, and every read returns the same
        /// string. Renaming any of these eight members changes the value callers receive, so code
        /// matching on stored copies of the text would stop matching.
        /// </summary>
        public static string ParamNamePasswd0 => nameof(ParamNamePasswd0);
        /// <summary>
        /// Yields ParamNamePasswd1. Its Verify counterpart is ParamNamePasswd1Verify.
        /// </summary>
        public static string ParamNamePasswd1 => nameof(ParamNamePasswd1);
        /// <summary>
        /// Yields ParamNamePasswd2.
        /// </summary>
        public static string ParamNamePasswd2 => nameof(ParamNamePasswd2);
        /// <summary>
        /// Yields ParamNamePasswd3, the last of the four base names.
        /// </summary>
        public static string ParamNamePasswd3 => nameof(ParamNamePasswd3);
        /// <summary>
        /// Yields ParamNamePasswd0Verify, the base name plus the Verify suffix.
        /// </summary>
        public static string ParamNamePasswd0Verify => nameof(ParamNamePasswd0Verify);
        /// <summary>
        /// Yields ParamNamePasswd1Verify.
        /// </summary>
        public static string ParamNamePasswd1Verify => nameof(ParamNamePasswd1Verify);
        /// <summary>
        /// Yields ParamNamePasswd2Verify.
        /// </summary>
        public static string ParamNamePasswd2Verify => nameof(ParamNamePasswd2Verify);
        /// <summary>
        /// Yields ParamNamePasswd3Verify.
        /// </summary>
        public static string ParamNamePasswd3Verify => nameof(ParamNamePasswd3Verify);

        /// <summary>
        /// Each read builds a new DiiAEnergyScript and passes it the string DiiAEnergy from nameof.
        /// This property and the next two share that type and differ only in this constructor
        /// argument, which is their own member name. Renaming one of them changes what its script
        /// object receives.
        /// </summary>
        public static DiiAEnergyScript DiiAEnergy => new DiiAEnergyScript(nameof(DiiAEnergy));

        /// <summary>
        /// Passes the text DiiADemand to the same constructor.
        /// </summary>
        public static DiiAEnergyScript DiiADemand => new DiiAEnergyScript(nameof(DiiADemand));

        /// <summary>
        /// Passes the text DiiAActivePower to the same constructor.
        /// </summary>
        public static DiiAEnergyScript DiiAActivePower => new DiiAEnergyScript(nameof(DiiAActivePower));

        /// <summary>
        /// Position 53 in _features.
        /// </summary>
        public static DiiALoadSideEnergy DiiALoadSideEnergy => new DiiALoadSideEnergy();

        /// <summary>
        /// Position 50, the first DiiA entry in _features, although it is declared after several of
        /// them.
        /// </summary>
        public static DiiAEnergyMeter DiiAEnergyMeter => new DiiAEnergyMeter();

        /// <summary>
        /// Position 54 in _features.
        /// </summary>
        public static DiiADiagnostics DiiADiagnostics => new DiiADiagnostics();

        /// <summary>
        /// Position 55 in _features.
        /// </summary>
        public static DiiADiagnosticsControlGear DiiADiagnosticsControlGear => new DiiADiagnosticsControlGear();

        /// <summary>
        /// Position 56 in _features.
        /// </summary>
        public static DiiADiagnosticsLightSource DiiADiagnosticsLightSource => new DiiADiagnosticsLightSource();

        /// <summary>
        /// Position 57, the last DiiA entry in search order.
        /// </summary>
        public static DiiADiagnosticsLuminaireMaintenance DiiADiagnosticsLuminaireMaintenance => new DiiADiagnosticsLuminaireMaintenance();

        /// <summary>
        /// Position 58 in _features. Its Switching member is the _readableNames key for
        /// FeatureLongName.DtlDlsStatus.
        /// </summary>
        public static DloDlsFeatures DloDls => new DloDlsFeatures();

        /// <summary>
        /// Position 59, ahead of Dynadim at 60.
        /// </summary>
        public static DynadimLedFeatures DynadimLed => new DynadimLedFeatures();

        /// <summary>
        /// Position 60 in _features.
        /// </summary>
        public static DynadimFeatures Dynadim => new DynadimFeatures();

        /// <summary>
        /// Its type, DynadimMultiChannelFeatures, does not share the property's name. Lookups judge
        /// by what the object reports, not by either name. Position 61.
        /// </summary>
        public static DynadimMultiChannelFeatures DynadimmerDualChannel => new DynadimMultiChannelFeatures();

        /// <summary>
        /// Same name as its type, so DriverAddressing.Personality in the _readableNames initializer
        /// binds to whichever kind of member Personality is. That key maps to
        /// FeatureLongName.Personality. Position 62 in _features.
        /// </summary>
        public static DriverAddressing DriverAddressing => new DriverAddressing();

        /// <summary>
        /// Same name as its type. StartDim, StopDim, ShutDown and TemperatureValues on it are
        /// _readableNames keys for the LcuColor StartDim, StopDim, ShutDown and Temperature texts.
        /// Position 63 in _features.
        /// </summary>
        public static DriverTemperatureProtection DriverTemperatureProtection => new DriverTemperatureProtection();

        /// <summary>
        /// Same name as its type. Every read returns a new DtlClock.
        /// </summary>
        public static DtlClock DtlClock => new DtlClock();

        /// <summary>
        /// Same name as its type. Every read returns a new DtlLock.
        /// </summary>
        public static DtlLock DtlLock => new DtlLock();

        /// <summary>
        /// Same name as its type. Its UnlockCommand and LockStatus are the _readableNames keys for
        /// FeatureLongName.DtlUnlock and DtlLockStatus.
        /// </summary>
        public static DtlUnlock DtlUnlock => new DtlUnlock();

        /// <summary>
        /// Position 64 in _features. Its Active member is a _readableNames key with an
        /// empty-literal value.
        /// </summary>
        public static DwellTimeFeatures DwellTime => new DwellTimeFeatures();

        /// <summary>
        /// Position 65 in _features.
        /// </summary>
        public static EcoFactoryLinkFeatures EcoFactoryLink => new EcoFactoryLinkFeatures();

        /// <summary>
        /// Position 66 in _features.
        /// </summary>
        public static EmergencyFeatures Emergency => new EmergencyFeatures();

        /// <summary>
        /// Returns an EndOfLifeIndicationFeatures under a shorter property name. Position 67 in
        /// _features.
        /// </summary>
        public static EndOfLifeIndicationFeatures Eol => new EndOfLifeIndicationFeatures();

        /// <summary>
        /// Position 68 in _features.
        /// </summary>
        public static EnergyMeterFeatures EnergyMeter => new EnergyMeterFeatures();

        /// <summary>
        /// Position 69, directly before FccRed.
        /// </summary>
        public static FccFeatures Fcc => new FccFeatures();

        /// <summary>
        /// Position 70 in _features. Five of its members, FRTExecutionState, FRTTestId,
        /// WirelessInterface, Channel and LightLevel, are _readableNames keys.
        /// </summary>
        public static FccRedFeatures FccRed => new FccRedFeatures();

        /// <summary>
        /// Same name as its type. Position 71 in _features.
        /// </summary>
        public static FieldTaskTuning FieldTaskTuning => new FieldTaskTuning();

        /// <summary>
        /// Same name as its type. Position 72 in _features.
        /// </summary>
        public static FttOsdh FttOsdh => new FttOsdh();

        /// <summary>
        /// Position 73 in _features.
        /// </summary>
        public static GenericLampSelectionFeatures GenericLampSelection => new GenericLampSelectionFeatures();

        /// <summary>
        /// Position 74 in _features.
        /// </summary>
        public static InterfaceSelectionFeatures InterfaceSelection => new InterfaceSelectionFeatures();

        /// <summary>
        /// Position 75 in _features.
        /// </summary>
        public static LampSelectionFeatures LampSelection => new LampSelectionFeatures();

        /// <summary>
        /// Position 76 in _features. Its five members key the LcuColorChannel Setting texts in
        /// order: GroupValues to channel 0, then Red, Purple, Green and Yellow to channels 1 to 4.
        /// </summary>
        public static Lcu2070Features Lcu2070 => new Lcu2070Features();

        /// <summary>
        /// Position 77 in _features. It follows the same pattern as Lcu2070 with scene texts:
        /// SceneValues maps to channel 0, then Red, Purple, Green and Yellow SceneSettings map to
        /// channels 1 to 4.
        /// </summary>
        public static Lcu2071Features Lcu2071 => new Lcu2071Features();

        /// <summary>
        /// Position 79 in _features. LevelTwoEnabled, LevelTwoDelayTime and LevelTwoValue are
        /// _readableNames keys with empty-literal values.
        /// </summary>
        public static LineSwitchFeatures LineSwitch => new LineSwitchFeatures();

        /// <summary>
        /// Position 80 in _features.
        /// </summary>
        public static LptFeatures Lpt => new LptFeatures();

        /// <summary>
        /// Position 81 in _features.
        /// </summary>
        public static ZenmetixFeatures Zenmetix => new ZenmetixFeatures();

        /// <summary>
        /// Position 82 in _features.
        /// </summary>
        public static LumiStepFeatures LumiStep => new LumiStepFeatures();

        /// <summary>
        /// Callers reach this object only through the property. The lookups search _features, where
        /// the LumiStep entry is at position 82.
        /// </summary>
        public static LumiStepNecklaceFeatures LumiStepNecklace => new LumiStepNecklaceFeatures();

        /// <summary>
        /// Position 83 in _features.
        /// </summary>
        public static MinDimLevelFeatures MinDimLevel => new MinDimLevelFeatures();

        /// <summary>
        /// Position 84 in _features. DimToOffValues, FastFadeValues and MinDimCurrentLevel are
        /// _readableNames keys with empty-literal values.
        /// </summary>
        public static MinDimLevelOneToTenVoltFeatures MinDimLevelOneToTenVolt => new MinDimLevelOneToTenVoltFeatures();

        /// <summary>
        /// Position 85 in _features.
        /// </summary>
        public static MotorControlFeatures MotorControl => new MotorControlFeatures();

        /// <summary>
        /// Positions 86 to 88 hold MtpIndoor, MtpOutdoor and MtpLite in that order.
        /// </summary>
        public static MtpIndoorFeatures MtpIndoor => new MtpIndoorFeatures();

        /// <summary>
        /// Position 87 in _features.
        /// </summary>
        public static MtpOutdoorFeatures MtpOutdoor => new MtpOutdoorFeatures();

        /// <summary>
        /// Position 88 in _features.
        /// </summary>
        public static MtpLiteFeatures MtpLite => new MtpLiteFeatures();

        /// <summary>
        /// Position 109 in _features. It supplies 12 _readableNames keys with empty-literal values:
        /// the three configuration-mode members and the nine OneOf, TwoOf, ThreeOf and FourOf
        /// combinations.
        /// </summary>
        public static MultiConfigModeFeatures MultiConfigMode => new MultiConfigModeFeatures();

        /// <summary>
        /// Position 89 in _features.
        /// </summary>
        public static NtcOnLedSetFeatures NtcOnLedSet => new NtcOnLedSetFeatures();

        /// <summary>
        /// Same name as its type. Position 90 in _features.
        /// </summary>
        public static OccupancyDaylight OccupancyDaylight => new OccupancyDaylight();

        /// <summary>
        /// Same name as its type. Five of its members are _readableNames keys. For FormatIdentifier
        /// the value is also OemTraceability.FormatIdentifier, so that display text equals the key
        /// itself. Position 91 in _features.
        /// </summary>
        public static OemTraceability OemTraceability => new OemTraceability();

        /// <summary>
        /// Position 92 in _features. OccupancySharingEnabled and GroupLightBehavior are the
        /// _readableNames keys for FeatureLongName.OccSharing and GroupLightBehavior.
        /// </summary>
        public static OsGlbFeatures OsGlb => new OsGlbFeatures();

        /// <summary>
        /// Position 93 in _features.
        /// </summary>
        public static OwpFeatures Owp => new OwpFeatures();

        /// <summary>
        /// Position 94 in _features.
        /// </summary>
        public static PowerBoxFeatures PowerBox => new PowerBoxFeatures();

        /// <summary>
        /// Returns a ProgrammableDipswitchSettings. It is the last entry in _features at 116, so
        /// every lookup compares it last. Settings and NrOfProgDipswitchSettings are _readableNames
        /// keys with empty-literal values.
        /// </summary>
        public static ProgrammableDipswitchSettings Dipswitch => new ProgrammableDipswitchSettings();

        /// <summary>
        /// Position 95 in _features.
        /// </summary>
        public static QuickLampStartFeatures QuickLampStart => new QuickLampStartFeatures();

        /// <summary>
        /// Position 96 in _features.
        /// </summary>
        public static RemoteSoftwareUpdateFeature RemoteSoftwareUpdate => new RemoteSoftwareUpdateFeature();

        /// <summary>
        /// Position 97 in _features.
        /// </summary>
        public static ResetModulesValuesCommandFeature ResetModulesValuesCommand => new ResetModulesValuesCommandFeature();

        /// <summary>
        /// Position 98 in _features.
        /// </summary>
        public static StartUpFadeTimeFeatures StartUpFadeTime => new StartUpFadeTimeFeatures();

        /// <summary>
        /// Position 104 in _features, between StepDimming and TouchAndDim.
        /// </summary>
        public static SoftwareUpdateFeature SoftwareUpdate => new SoftwareUpdateFeature();

        /// <summary>
        /// Position 99 in _features. MinimumLampDetectionDimLevelEnabled is a _readableNames key
        /// with an empty-literal value.
        /// </summary>
        public static SrBridgeLoadSpecificationFeatures SrBridgeLoadSpecification => new SrBridgeLoadSpecificationFeatures();

        /// <summary>
        /// Position 100 in _features. RelayBehavior on a new instance is the _readableNames key for
        /// FeatureLongName.RelayBehavior.
        /// </summary>
        public static SrBridgeRelaySwitchedOutputFeature SrBridgeRelaySwitchedOutput => new SrBridgeRelaySwitchedOutputFeature();

        /// <summary>
        /// Position 101 in _features. ZtvCurveSelection keys FeatureLongName.PsuZtvCurveSelection,
        /// while UserSpecifiedCurves keys an empty-literal entry.
        /// </summary>
        public static SrBridgeZtvOutputFeature SrBridgeZtvOutput => new SrBridgeZtvOutputFeature();

        /// <summary>
        /// Position 102 in _features. Its four members SrPsuCurrentSelect, SrPsuAutoDisable,
        /// SrPsuHeartBeat and SrPsuLastGasp key the like-named FeatureLongName texts.
        /// </summary>
        public static SrPowerSupplyFeatures SrPowerSupply => new SrPowerSupplyFeatures();

        /// <summary>
        /// Position 103 in _features.
        /// </summary>
        public static StepDimmingFeature StepDimming => new StepDimmingFeature();

        /// <summary>
        /// Position 105 in _features. TWEnabled and PowerOnCCT are _readableNames keys, next to the
        /// TD_ FeatureName constants.
        /// </summary>
        public static TouchAndDimFeatures TouchAndDim => new TouchAndDimFeatures();

        /// <summary>
        /// Position 108 in _features. It supplies 30 _readableNames keys, more than any other
        /// property. CoolAOC and CoolLedAoc, and likewise WarmAOC and WarmLedAoc, are separate
        /// keys, so their strings must differ or the dictionary initializer throws.
        /// </summary>
        public static TunableWhiteFeatures TunableWhite => new TunableWhiteFeatures();

        /// <summary>
        /// Position 110 in _features. Its TxPower member is the _readableNames key for
        /// FeatureLongName.TransmittingPower.
        /// </summary>
        public static TxPowerFeatures TxPower => new TxPowerFeatures();

        /// <summary>
        /// Position 106 in _features. EmBatteryCapacity and EmBatteryType key
        /// FeatureLongName.BatteryCapacity and BatteryType.
        /// </summary>
        public static SelfContainedEmergencyFeatures SelfContainedEmergency => new SelfContainedEmergencyFeatures();

        /// <summary>
        /// Returns a UARTControlInterfaceFeatures. Position 115 in _features. Four of its members
        /// key empty-literal _readableNames entries.
        /// </summary>
        public static UARTControlInterfaceFeatures UART => new UARTControlInterfaceFeatures();

        /// <summary>
        /// Position 107 in _features, directly before TunableWhite.
        /// </summary>
        public static WorkingHoursFeatures WorkingHours => new WorkingHoursFeatures();

        /// <summary>
        /// Returns a LedIndoorProductProperties. Position 78 in _features.
        /// </summary>
        public static LedIndoorProductProperties LedIndoorProp => new LedIndoorProductProperties();

        /// <summary>
        /// Returns a ControlsProductProperties. Although it is declared last, its object is at
        /// position 31 in _features, before CodedMains.
        /// </summary>
        public static ControlsProductProperties ControlsIndoorProp => new ControlsProductProperties();

        /// <summary>
        /// Reads _readableNames rather than _features, and throws instead of returning null when
        /// nothing matches, unlike the other lookups.
        /// </summary>
        public static string GetDisplayName(string featureName)
        {
            // The indexer throws KeyNotFoundException for a name not in the table and
            // ArgumentNullException for null. Keys compare with the default ordinal,
            // case-sensitive comparer, so a name that differs only in case misses. Example:
            // FeatureName.FAA_ActiveMode and FeatureName.FAW_ActiveMode both return
            // FeatureLongName.ActiveMode.
            return _readableNames[featureName];
        }

        /// <summary>
        /// Returns the LongName of the first _features entry whose FeatureId equals the argument,
        /// or null when none does. Callers must handle null rather than catch an exception.
        /// </summary>
        public static string GetLongNameByFeatureId(string featureId)
        {
            // Where followed by ToList walks all 116 entries and copies every match, even though
            // only the first is used. No element is null, because each came from a new expression.
            var features = _features.Where(x => x.FeatureId == featureId).ToList();

            // Any is checked first because First on an empty list throws
            // InvalidOperationException. First keeps list order, so if ActiLumeGeneral at position
            // 1 and ActiLumeMode at 2 reported the same id, ActiLumeGeneral would supply the name.
            return features.Any() ? features.First().LongName : null;
        }

        /// <summary>
        /// Runs the same search as GetLongNameByFeatureId but returns ShortName. An id no entry
        /// reports gives null.
        /// </summary>
        public static string GetShortNameByFeatureId(string featureId)
        {
            // Collects all matches before choosing one. An id that no entry reports leaves this
            // list empty.
            var features = _features.Where(x => x.FeatureId == featureId).ToList();

            // The Any test guards First. Otherwise the ShortName of the earliest matching entry in
            // list order is returned.
            return features.Any() ? features.First().ShortName : null;
        }

        /// <summary>
        /// Prefers the first matching entry's OwpExtendedShortName and falls back to its ShortName.
        /// Any known id therefore yields one of the two, and an unknown id gives null.
        /// </summary>
        public static string GetOwpExtendedShortNameByFeatureId(string featureId)
        {
            // Every matching entry is collected, but only the first is read below.
            var features = _features.Where(x => x.FeatureId == featureId).ToList();

            // Without this guard the First calls below would throw InvalidOperationException for
            // an id that no entry reports.
            if (features.Any())
            {
                // First is called up to three times, and each call returns the same element of the
                // materialized list. Only a value equal to string.Empty triggers the fallback.
                // Example: an entry with an empty extended name and ShortName S returns S, while
                // one with both set returns the extended name.
                return features.First().OwpExtendedShortName != string.Empty ? features.First().OwpExtendedShortName : features.First().ShortName;
            }

            // Reached only when no entry matched, which keeps the null result in line with the
            // other id lookups.
            return null;
        }

        /// <summary>
        /// Returns the IFeatures object held in _features whose LongName equals the argument, or
        /// null. This is the same object for the life of the process, so any state a caller changes
        /// on it is still there when a later lookup returns it. Objects from the properties behave
        /// differently, as each read creates a new one.
        /// </summary>
        public static IFeatures GetFeatureByLongName(string longName)
        {
            // FirstOrDefault stops at the first match and yields null when there is none, so no
            // Any guard is needed as in the id lookups. A LongName shared by two entries resolves
            // to the one earlier in _features.
            var feature = _features.FirstOrDefault(f => f.LongName == longName);

            return feature;
        }
    }
}
