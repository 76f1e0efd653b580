namespace DeviceLayerInterface
{
  using System;
  using System.Collections.Generic;
  using DeviceLayerInterface.FeatureProperties;

  public class DeviceProperties : IDeviceProperties, IPropertiesAlo, IPropertiesAoc, IPropertiesAocMultiChannel, IPropertiesAocDualChannel, IPropertiesAocPwm, IPropertiesClo, IPropertiesCloMultiChannel, IPropertiesDali102, IPropertiesDiagnostics, IPropertiesDriverAddressing, IPropertiesDriverTemperatureProtection, IPropertiesDtlLock, IPropertiesDtlUnlock, IPropertiesDynadimmer, IPropertiesDynadimmerDualChannel, IPropertiesEmergency, IPropertiesInterfaceSelection, IPropertiesLineSwitch, IPropertiesLpt, IPropertiesLumiStep, IPropertiesMinDimLevel, IPropertiesMinDimLevel1To10V, IPropertiesMtpIndoor, IPropertiesMtpOutdoor, IPropertiesNtcOnLedSet, IPropertiesSelfContainedEmergency, IPropertiesSrBridgeLoadSpecification, IPropertiesStartFadeUpTime, IPropertiesStepDimming, IPropertiesSrPowerSupply, IPropertiesTunableWhite, IPropertiesFccRed, IPropertiesTxPower, IPropertiesTouchAndDim, IPropertiesCorridor, IPropertiesDali207, IPropertiesDali209, IPropertiesMultiConfigMode, IPropertiesCloDualChannel, IPropertiesDali207DC
  {
    #region IPropertiesAlo

    /// <summary>
    /// Gets or sets the alo value minimum.
    /// </summary>
    /// <value>
    /// The alo value minimum.
    /// </value>
    public int? AloValueMin { get; set; }

    /// <summary>
    /// Gets or sets the alo value maximum.
    /// </summary>
    /// <value>
    /// The alo value maximum.
    /// </value>
    public int? AloValueMax { get; set; }

    #endregion IPropertiesAlo

    #region IPropertiesAoc

    /// <summary>
    /// Gets or sets the aoc minimum current.
    /// </summary>
    /// <value>
    /// The aoc minimum current.
    /// </value>
    public int? AocMinCurrent { get; set; }

    /// <summary>
    /// Gets or sets the aoc maximum current.
    /// </summary>
    /// <value>
    /// The aoc maximum current.
    /// </value>
    public int? AocMaxCurrent { get; set; }

    /// <summary>
    /// Gets or sets the aoc default value.
    /// </summary>
    /// <value>
    /// The aoc default value.
    /// </value>
    public int? AocDefaultValue { get; set; }

    /// <summary>
    /// Gets or sets the default mode.
    /// </summary>
    /// <value>
    /// The default mode.
    /// </value>
    public AocEnablingMode? AocEnablingMode { get; set; }

    /// <summary>
    /// Gets or sets the aoc default mode.
    /// </summary>
    /// <value>
    /// The aoc default mode.
    /// </value>
    public AocDefaultMode? AocDefaultMode { get; set; }

    /// <summary>
    /// Gets or sets the show ntc on led set warning on aoc tab.
    /// </summary>
    /// <value>
    /// The show ntc on led set warning on aoc tab.
    /// </value>
    public bool? ShowNtcOnLedSetWarningOnAocTab { get; set; }

    #endregion IPropertiesAoc

    #region IPropertiesAocMultiChannel

    /// <summary>
    /// Gets or sets the multi channel maximum number of channels.
    /// </summary>
    /// <value>
    /// The multi channel maximum number of channels.
    /// </value>
    public int? MultiChannelMaxNumberOfChannels { get; set; }

    /// <summary>
    /// Gets or sets the multi channel minimum number of channels.
    /// </summary>
    /// <value>
    /// The multi channel minimum number of channels.
    /// </value>
    public int? MultiChannelMinNumberOfChannels { get; set; }

    /// <summary>
    /// Gets or sets the multi channel aoc minimum current sum.
    /// </summary>
    /// <value>
    /// The multi channel aoc minimum current sum.
    /// </value>
    public int? MultiChannelAocMinCurrentSum { get; set; }

    /// <summary>
    /// Gets or sets the multi channel aoc maximum current sum.
    /// </summary>
    /// <value>
    /// The multi channel aoc maximum current sum.
    /// </value>
    public int? MultiChannelAocMaxCurrentSum { get; set; }

    /// <summary>
    /// Gets or sets the multi channel aoc minimum current channel1.
    /// </summary>
    /// <value>
    /// The multi channel aoc minimum current channel1.
    /// </value>
    public int? MultiChannelAocMinCurrentChannel1 { get; set; }

    /// <summary>
    /// Gets or sets the multi channel aoc maximum current channel1.
    /// </summary>
    /// <value>
    /// The multi channel aoc maximum current channel1.
    /// </value>
    public int? MultiChannelAocMaxCurrentChannel1 { get; set; }

    /// <summary>
    /// Gets or sets the multi channel aoc minimum current channel2.
    /// </summary>
    /// <value>
    /// The multi channel aoc minimum current channel2.
    /// </value>
    public int? MultiChannelAocMinCurrentChannel2 { get; set; }

    /// <summary>
    /// Gets or sets the multi channel aoc maximum current channel2.
    /// </summary>
    /// <value>
    /// The multi channel aoc maximum current channel2.
    /// </value>
    public int? MultiChannelAocMaxCurrentChannel2 { get; set; }

    /// <summary>
    /// Gets or sets the multi channel aoc minimum current channel3.
    /// </summary>
    /// <value>
    /// The multi channel aoc minimum current channel3.
    /// </value>
    public int? MultiChannelAocMinCurrentChannel3 { get; set; }

    /// <summary>
    /// Gets or sets the multi channel aoc maximum current channel3.
    /// </summary>
    /// <value>
    /// The multi channel aoc maximum current channel3.
    /// </value>
    public int? MultiChannelAocMaxCurrentChannel3 { get; set; }

    /// <summary>
    /// Gets or sets the multi channel aoc minimum current channel4.
    /// </summary>
    /// <value>
    /// The multi channel aoc minimum current channel4.
    /// </value>
    public int? MultiChannelAocMinCurrentChannel4 { get; set; }

    /// <summary>
    /// Gets or sets the multi channel aoc maximum current channel4.
    /// </summary>
    /// <value>
    /// The multi channel aoc maximum current channel4.
    /// </value>
    public int? MultiChannelAocMaxCurrentChannel4 { get; set; }

    /// <summary>
    /// Gets or sets the multi channel aoc minimum current channel5.
    /// </summary>
    /// <value>
    /// The multi channel aoc minimum current channel5.
    /// </value>
    public int? MultiChannelAocMinCurrentChannel5 { get; set; }

    /// <summary>
    /// Gets or sets the multi channel aoc maximum current channel5.
    /// </summary>
    /// <value>
    /// The multi channel aoc maximum current channel5.
    /// </value>
    public int? MultiChannelAocMaxCurrentChannel5 { get; set; }

    /// <summary>
    /// Gets or sets the multi channel aoc minimum current channel6.
    /// </summary>
    /// <value>
    /// The multi channel aoc minimum current channel6.
    /// </value>
    public int? MultiChannelAocMinCurrentChannel6 { get; set; }

    /// <summary>
    /// Gets or sets the multi channel aoc maximum current channel6.
    /// </summary>
    /// <value>
    /// The multi channel aoc maximum current channel6.
    /// </value>
    public int? MultiChannelAocMaxCurrentChannel6 { get; set; }

    /// <summary>
    /// Gets or sets the multi channel aoc enable hide.
    /// </summary>
    /// <value>
    /// The multi channel aoc enable hide.
    /// </value>
    public int? MultiChannelAocEnableHide { get; set; }

    /// <summary>
    /// Gets or sets the multi channel aoc default current channel1.
    /// </summary>
    /// <value>
    /// The multi channel aoc default current channel1.
    /// </value>
    public int? MultiChannelAocDefaultCurrentChannel1 { get; set; }

    /// <summary>
    /// Gets or sets the multi channel aoc default current channel2.
    /// </summary>
    /// <value>
    /// The multi channel aoc default current channel2.
    /// </value>
    public int? MultiChannelAocDefaultCurrentChannel2 { get; set; }

    #endregion IPropertiesAocMultiChannel

    #region IPropertiesAocDualChannel

    #endregion IPropertiesAocDualChannel

    #region IPropertiesAocPwm

    /// <summary>
    /// Gets or sets the aoc PWM number of points.
    /// </summary>
    /// <value>
    /// The aoc PWM number of points.
    /// </value>
    public int? AocPwmNumberOfPoints { get; set; }

    /// <summary>
    /// Gets or sets the aoc PWM current point1.
    /// </summary>
    /// <value>
    /// The aoc PWM current point1.
    /// </value>
    public int? AocPwmCurrentPoint1 { get; set; }

    /// <summary>
    /// Gets or sets the aoc PWM pulse width point1.
    /// </summary>
    /// <value>
    /// The aoc PWM pulse width point1.
    /// </value>
    public int? AocPwmPulseWidthPoint1 { get; set; }

    /// <summary>
    /// Gets or sets the aoc PWM current point2.
    /// </summary>
    /// <value>
    /// The aoc PWM current point2.
    /// </value>
    public int? AocPwmCurrentPoint2 { get; set; }

    /// <summary>
    /// Gets or sets the aoc PWM pulse width point2.
    /// </summary>
    /// <value>
    /// The aoc PWM pulse width point2.
    /// </value>
    public int? AocPwmPulseWidthPoint2 { get; set; }

    /// <summary>
    /// Gets or sets the aoc PWM current point3.
    /// </summary>
    /// <value>
    /// The aoc PWM current point3.
    /// </value>
    public int? AocPwmCurrentPoint3 { get; set; }

    /// <summary>
    /// Gets or sets the aoc PWM pulse width point3.
    /// </summary>
    /// <value>
    /// The aoc PWM pulse width point3.
    /// </value>
    public int? AocPwmPulseWidthPoint3 { get; set; }

    /// <summary>
    /// Gets or sets the aoc PWM current point4.
    /// </summary>
    /// <value>
    /// The aoc PWM current point4.
    /// </value>
    public int? AocPwmCurrentPoint4 { get; set; }

    /// <summary>
    /// Gets or sets the aoc PWM pulse width point4.
    /// </summary>
    /// <value>
    /// The aoc PWM pulse width point4.
    /// </value>
    public int? AocPwmPulseWidthPoint4 { get; set; }

    #endregion IPropertiesAocPwm

    #region IPropertiesClo

    /// <summary>
    /// Gets or sets the burnin hours clip interval.
    /// </summary>
    /// <value>
    /// The burnin hours clip interval.
    /// </value>
    public int? BurninHoursClipInterval { get; set; }

    /// <summary>
    /// Gets or sets the maximum power level.
    /// </summary>
    /// <value>
    /// The maximum power level.
    /// </value>
    public int? MaxPowerLevel { get; set; }

    #endregion IPropertiesClo

    #region IPropertiesCloMultiChannel

    /// <summary>
    /// Gets or sets a value indicating whether this instance is legacy outdoor.
    /// </summary>
    /// <value>
    ///   <c>true</c> if this instance is legacy outdoor; otherwise, <c>false</c>.
    /// </value>
    public bool IsLegacyOutdoor { get; set; }

    #endregion IPropertiesCloMultiChannel

    #region IPropertiesDali102

    /// <summary>
    /// Gets or sets a value indicating whether this instance is HID device.
    /// </summary>
    /// <value>
    ///   <c>true</c> if this instance is HID device; otherwise, <c>false</c>.
    /// </value>
    public bool IsHidDevice { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether this instance is control device.
    /// </summary>
    /// <value>
    ///   <c>true</c> if this instance is control device; otherwise, <c>false</c>.
    /// </value>
    public bool IsControlDevice { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether this instance is led device.
    /// </summary>
    /// <value>
    ///   <c>true</c> if this instance is led device; otherwise, <c>false</c>.
    /// </value>
    public bool IsLedDevice { get; set; }

    #endregion IPropertiesDali102

    #region IPropertiesDiagnostics

    #endregion IPropertiesDiagnostics

    #region IPropertiesDriverAddressing

    #endregion IPropertiesDriverAddressing

    #region IPropertiesDriverTemperatureProtection

    #endregion IPropertiesDriverTemperatureProtection

    #region IPropertiesDtlLock

    #endregion IPropertiesDtlLock

    #region IPropertiesDtlUnlock

    #endregion IPropertiesDtlUnlock

    #region IPropertiesDynadimmer

    /// <summary>
    /// Gets or sets the minimum dim level.
    /// Note: This is a Application property which is used only as workaround to pass AO broadcast data (val=0xFF)
    /// use MinDimLevel inplace to fetch minimum dim level of the device in all interfaces
    /// </summary>
    /// <value>
    /// The minimum dim level.
    /// </value>
    public int? MinimumDimLevel { get; set; }

    /// <summary>
    /// Gets or sets the minimum ast value.
    /// </summary>
    /// <value>
    /// The minimum ast value.
    /// </value>
    public int? MinimumAstValue { get; set; }

    /// <summary>
    /// Gets or sets the maximum ast value.
    /// </summary>
    /// <value>
    /// The maximum ast value.
    /// </value>
    public int? MaximumAstValue { get; set; }

    /// <summary>
    /// Gets or sets the ast unit.
    /// </summary>
    /// <value>
    /// The ast unit.
    /// </value>
    public ushort? AstUnit { get; set; }

    #endregion IPropertiesDynadimmer

    #region IPropertiesDynadimmerDualChannel

    /// <summary>
    /// Gets or sets the bi minimum dim level.
    /// </summary>
    /// <value>
    /// The bi minimum dim level.
    /// </value>
    public int? BiMinDimLevel { get; set; }

    /// <summary>
    /// Gets or sets the bi maximum dim level.
    /// </summary>
    /// <value>
    /// The bi maximum dim level.
    /// </value>
    public int? BiMaxDimLevel { get; set; }

    /// <summary>
    /// Gets or sets the tri line1 minimum dim level.
    /// </summary>
    /// <value>
    /// The tri line1 minimum dim level.
    /// </value>
    public int? TriLine1MinDimLevel { get; set; }

    /// <summary>
    /// Gets or sets the tri line1 maximum dim level.
    /// </summary>
    /// <value>
    /// The tri line1 maximum dim level.
    /// </value>
    public int? TriLine1MaxDimLevel { get; set; }

    /// <summary>
    /// Gets or sets the tri line2 minimum dim level.
    /// </summary>
    /// <value>
    /// The tri line2 minimum dim level.
    /// </value>
    public int? TriLine2MinDimLevel { get; set; }

    /// <summary>
    /// Gets or sets the tri line2 maximum dim level.
    /// </summary>
    /// <value>
    /// The tri line2 maximum dim level.
    /// </value>
    public int? TriLine2MaxDimLevel { get; set; }

    #endregion IPropertiesDynadimmerDualChannel

    #region IPropertiesEmergency

    #endregion IPropertiesEmergency

    #region IPropertiesInterfaceSelection

    #endregion IPropertiesInterfaceSelection

    #region IPropertiesLineSwitch

    #endregion IPropertiesLineSwitch

    #region IPropertiesLpt

    #endregion IPropertiesLpt

    #region IPropertiesLumiStep

    #endregion IPropertiesLumiStep

    #region IPropertiesMinDimLevel

    /// <summary>
    /// Gets or sets the step dimming has enabled.
    /// </summary>
    /// <value>
    /// The step dimming has enabled.
    /// </value>
    public bool? StepDimmingHasEnabled { get; set; }

    #endregion IPropertiesMinDimLevel

    #region IPropertiesMinDimLevel1To10V

    #endregion IPropertiesMinDimLevel1To10V

    #region IPropertiesMtpIndoor

    #endregion IPropertiesMtpIndoor

    #region IPropertiesMtpOutdoor

    #endregion IPropertiesMtpOutdoor

    #region IPropertiesNtcOnLedSet

    #endregion IPropertiesNtcOnLedSet

    #region IPropertiesSelfContainedEmergency

    #endregion IPropertiesSelfContainedEmergency

    #region IPropertiesSrBridgeLoadSpecification

    /// <summary>
    /// Gets or sets the maximum power limit.
    /// </summary>
    /// <value>
    /// The maximum power limit.
    /// </value>
    public int? MaximumPowerLimit { get; set; }

    #endregion IPropertiesSrBridgeLoadSpecification

    #region IPropertiesStartFadeUpTime

    #endregion IPropertiesStartFadeUpTime

    #region IPropertiesStepDimming

    #endregion IPropertiesStepDimming

    #region IPropertiesSrPowerSupply

    /// <summary>
    /// Gets or sets a value indicating whether [supports sr psu current select].
    /// </summary>
    /// <value>
    ///   <c>true</c> if [supports sr psu current select]; otherwise, <c>false</c>.
    /// </value>
    public bool? HasSrPsuCurrentSelect { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [supports sr psu auto disable].
    /// </summary>
    /// <value>
    ///   <c>true</c> if [supports sr psu auto disable]; otherwise, <c>false</c>.
    /// </value>
    public bool? HasSrPsuAutoDisable { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [has sr psu heart beat].
    /// </summary>
    /// <value>
    ///   <c>true</c> if [has sr psu heart beat]; otherwise, <c>false</c>.
    /// </value>
    public bool? HasSrPsuHeartBeat { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [has sr psu last gasp].
    /// </summary>
    /// <value>
    ///   <c>true</c> if [has sr psu last gasp]; otherwise, <c>false</c>.
    /// </value>
    public bool? HasSrPsuLastGasp { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [enable sr psu].
    /// </summary>
    /// <value>
    ///   <c>true</c> if [enable sr psu]; otherwise, <c>false</c>.
    /// </value>
    public bool? SrPsuEnabled { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [sr psu current select].
    /// </summary>
    /// <value>
    ///   <c>true</c> if [sr psu current select]; otherwise, <c>false</c>.
    /// </value>
    public bool? SrPsuCurrentSelect { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [sr psu auto disable].
    /// </summary>
    /// <value>
    ///   <c>true</c> if [sr psu auto disable]; otherwise, <c>false</c>.
    /// </value>
    public bool? SrPsuAutoDisable { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [sr psu heart beat].
    /// </summary>
    /// <value>
    ///   <c>true</c> if [sr psu heart beat]; otherwise, <c>false</c>.
    /// </value>
    public bool? SrPsuHBEnable { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [sr psu last gasp].
    /// </summary>
    /// <value>
    ///   <c>true</c> if [sr psu last gasp]; otherwise, <c>false</c>.
    /// </value>
    public bool? SrPsuLastGaspEnable { get; set; }

    #endregion IPropertiesSrPowerSupply

    #region IPropertiesTunableWhite

    #endregion IPropertiesTunableWhite

    #region IPropertiesDynadimmer

    /// <summary>
    /// Gets or sets the Nr of scenes supported by the multi channel dynadim driver.
    /// </summary>
    /// <value>
    /// The Nr of scenes supported by the multi channel dynadim driver.
    /// </value>
    public int? MCDynadimNrOfScenes { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [supports extended fade time].
    /// </summary>
    /// <value>
    ///   <c>true</c> if [supports extended fade time]; otherwise, <c>false</c>.
    /// </value>
    public DynadimExtendedFadeTime? ShowExtendedFadetime { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [supports time based dynadimmer].
    /// </summary>
    /// <value>
    ///   <c>true</c> if [supports time based dynadimmer]; otherwise, <c>false</c>.
    /// </value>
    public DynadimTimeBased? ShowTimeBased { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [supports tw based dynadimmer].
    /// </summary>
    /// <value>
    ///   <c>true</c> if [supports tw based dynadimmer]; otherwise, <c>false</c>.
    /// </value>
    public DynadimTwBased? ShowTwBased { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [supports dtr override].
    /// </summary>
    /// <value>
    ///   <c>true</c> if [supports dtr override]; otherwise, <c>false</c>.
    /// </value>
    public bool? ShowOverride { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [supports dtr fade time].
    /// </summary>
    /// <value>
    ///   <c>true</c> if [supports dtr fade time]; otherwise, <c>false</c>.
    /// </value>
    public bool? ShowFadeTime { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [supports cct power limit].
    /// </summary>
    /// <value>
    ///   <c>true</c> if [supports cct power limit]; otherwise, <c>false</c>.
    /// </value>
    public bool? ShowCctPower { get; set; }
    #endregion IPropertiesDynadimmer

    #region IPropertiesDynadimmerDualChannel

    /// <summary>
    /// Gets or sets the number of scenes supported by driver.
    /// </summary>
    /// <value>
    /// The number of scenes supported by driver.
    /// </value>
    public int? DynadimMaxNumberOfScenes { get; set; }

    #endregion IPropertiesDynadimmerDualChannel

    #region IPropertiesStepDimming

    /// <summary>
    /// Gets or sets a value indicating whether [clip ast to minimum dim level].
    /// </summary>
    /// <value>
    ///   <c>true</c> if [clip ast to minimum dim level]; otherwise, <c>false</c>.
    /// </value>
    public bool? ClipToMinDimLevel { get; set; }

    #endregion IPropertiesStepDimming

    #region IPropertiesDtlLock

    /// <summary>
    /// Gets or sets a value indicating whether [hide enable].
    /// </summary>
    /// <value>
    ///   <c>true</c> if [hide enable]; otherwise, <c>false</c>.
    /// </value>
    public bool? HideEnable { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [dtl hide shutdown].
    /// </summary>
    /// <value>
    ///   <c>true</c> if [dtl hide shutdown]; otherwise, <c>false</c>.
    /// </value>
    public bool? DtlHideShutdown { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [dtl hide stop dim].
    /// </summary>
    /// <value>
    ///   <c>true</c> if [dtl hide stop dim]; otherwise, <c>false</c>.
    /// </value>
    public bool? DtlHideStopDim { get; set; }

    /// <summary>
    /// Gets or sets the maximum start dim.
    /// </summary>
    /// <value>
    /// The maximum start dim.
    /// </value>
    public int? MaxStartDim { get; set; }

    /// <summary>
    /// Gets or sets the maximum stop dim.
    /// </summary>
    /// <value>
    /// The maximum stop dim.
    /// </value>
    public int? MaxStopDim { get; set; }

    /// <summary>
    /// Gets or sets the maximum shut down.
    /// </summary>
    /// <value>
    /// The maximum shut down.
    /// </value>
    public int? MaxShutDown { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [dtl lock supported].
    /// </summary>
    /// <value>
    ///   <c>true</c> if [dtl lock supported]; otherwise, <c>false</c>.
    /// </value>
    public bool? DtlLockSupported { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [dtl lock unsupported].
    /// </summary>
    /// <value>
    ///   <c>true</c> if [dtl lock unsupported]; otherwise, <c>false</c>.
    /// </value>
    public bool? DtlLockUnsupported { get; set; }

    #endregion IPropertiesDtlLock

    #region IPropertiesDtlUnlock

    /// <summary>
    /// Gets or sets the t maximum start.
    /// </summary>
    /// <value>
    /// The t maximum start.
    /// </value>
    public int? TMaxStart { get; set; }

    /// <summary>
    /// Gets or sets the t maximum stop.
    /// </summary>
    /// <value>
    /// The t maximum stop.
    /// </value>
    public int? TMaxStop { get; set; }

    /// <summary>
    /// Gets or sets the t maximum shutdown.
    /// </summary>
    /// <value>
    /// The t maximum shutdown.
    /// </value>
    public int? TMaxShutdown { get; set; }

    /// <summary>
    /// Gets or sets the dtl startdim.
    /// </summary>
    /// <value>
    /// The dtl startdim.
    /// </value>
    public int? DtlStartdim { get; set; }

    /// <summary>
    /// Gets or sets the dtl stopdim.
    /// </summary>
    /// <value>
    /// The dtl stopdim.
    /// </value>
    public int? DtlStopdim { get; set; }

    /// <summary>
    /// Gets or sets the dtl shutdown.
    /// </summary>
    /// <value>
    /// The dtl shutdown.
    /// </value>
    public int? DtlShutdown { get; set; }

    /// <summary>
    /// Gets or sets the dtl dimlevel.
    /// </summary>
    /// <value>
    /// The dtl dimlevel.
    /// </value>
    public int? DtlDimlevel { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [dtl enable].
    /// </summary>
    /// <value>
    ///   <c>true</c> if [dtl enable]; otherwise, <c>false</c>.
    /// </value>
    public bool? DtlEnable { get; set; }

    #endregion IPropertiesDtlUnlock

    #region IPropertiesDiagnostics

    /// <summary>
    /// Gets or sets the diagnostics maximum nominal current.
    /// </summary>
    /// <value>
    /// The diagnostics maximum nominal current.
    /// </value>
    public int? DiagnosticsMaximumNominalCurrent { get; set; }

    /// <summary>
    /// Gets or sets the maximum led voltage.
    /// </summary>
    /// <value>
    /// The maximum led voltage.
    /// </value>
    public int? MaxLedVoltage { get; set; }

    /// <summary>
    /// Gets or sets the ntc resistance.
    /// </summary>
    /// <value>
    /// The ntc resistance.
    /// </value>
    public int? NtcResistance { get; set; }

    /// <summary>
    /// Gets or sets the ntc beta.
    /// </summary>
    /// <value>
    /// The ntc beta.
    /// </value>
    public int? NtcBeta { get; set; }

    /// <summary>
    /// Gets or sets the diagnostics bin set number.
    /// </summary>
    /// <value>
    /// The diagnostics bin set number.
    /// </value>
    public int? DiagnosticsBinSetNumber { get; set; }

    /// <summary>
    /// Gets or sets the mains starting voltage.
    /// </summary>
    /// <value>
    /// The mains starting voltage.
    /// </value>
    public int? MainsStartingVoltage { get; set; }

    /// <summary>
    /// Gets or sets the mains nominal low voltage.
    /// </summary>
    /// <value>
    /// The mains nominal low voltage.
    /// </value>
    public int? MainsNominalLowVoltage { get; set; }

    /// <summary>
    /// Gets or sets the mains nominal high voltage.
    /// </summary>
    /// <value>
    /// The mains nominal high voltage.
    /// </value>
    public int? MainsNominalHighVoltage { get; set; }

    /// <summary>
    /// Gets or sets the mains performance low voltage.
    /// </summary>
    /// <value>
    /// The mains performance low voltage.
    /// </value>
    public int? MainsPerformanceLowVoltage { get; set; }

    /// <summary>
    /// Gets or sets the mains performance high voltage.
    /// </summary>
    /// <value>
    /// The mains performance high voltage.
    /// </value>
    public int? MainsPerformanceHighVoltage { get; set; }

    #endregion IPropertiesDiagnostics

    #region IPropertiesEmergency

    /// <summary>
    /// Gets or sets a value indicating whether this <see cref="DeviceProperties" /> has enabled.
    /// </summary>
    /// <value>
    /// <c>true</c> if enabled; otherwise, <c>false</c>.
    /// </value>
    public bool? EmergencyHasEnabled { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [emergency allow dimming available].
    /// </summary>
    /// <value>
    /// <c>true</c> if [emergency allow dimming available]; otherwise, <c>false</c>.
    /// </value>
    public bool? EmergencyAllowDimmingAvailable { get; set; }

    /// <summary>
    /// Gets or sets the minimum.
    /// </summary>
    /// <value>
    /// The minimum.
    /// </value>
    public int? EmergencyMin { get; set; }

    /// <summary>
    /// Gets or sets the maximum.
    /// </summary>
    /// <value>
    /// The maximum.
    /// </value>
    public int? EmergencyMax { get; set; }

    /// <summary>
    /// Gets or sets the unit.
    /// </summary>
    /// <value>
    /// The unit.
    /// </value>
    public EmergencyLevelUnit? EmergencyLevelUnit { get; set; }

    #endregion IPropertiesEmergency

    #region IPropertiesLineSwitch

    /// <summary>
    /// Gets or sets a value indicating whether this <see cref="DeviceProperties" /> has enabled.
    /// </summary>
    /// <value>
    /// <c>true</c> if enabled; otherwise, <c>false</c>.
    /// </value>
    public bool? LineSwitchHasEnabled { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [show note2].
    /// </summary>
    /// <value>
    /// <c>true</c> if [show note2]; otherwise, <c>false</c>.
    /// </value>
    public bool? LineSwitchShowNote2 { get; set; }

    /// <summary>
    /// Gets or sets the high voltage maximum.
    /// </summary>
    /// <value>
    /// The high voltage maximum.
    /// </value>
    public int? LineSwitchNote1HighVoltageMaxValue { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [state fade options].
    /// </summary>
    /// <value>
    /// <c>true</c> if [state fade options]; otherwise, <c>false</c>.
    /// </value>
    public bool? LineSwitchShowFadeOptions { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [show level2].
    /// </summary>
    /// <value>
    /// <c>true</c> if [show level2]; otherwise, <c>false</c>.
    /// </value>
    public bool? LineSwitchHasLevelTwo { get; set; }

    #endregion IPropertiesLineSwitch

    #region IPropertiesMinDimLevel1To10V

    /// <summary>
    /// Gets or sets the minimum dim lvl1 to10 v minimum value.
    /// </summary>
    /// <value>
    /// The minimum dim lvl1 to10 v minimum value.
    /// </value>
    public int? MinDimLvl1To10VMin { get; set; }

    /// <summary>
    /// Gets or sets the minimum dim lvl1 to10 v maximum value.
    /// </summary>
    /// <value>
    /// The minimum dim lvl1 to10 v maximum value.
    /// </value>
    public int? MinDimLvl1To10VMax { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [supported curve selection].
    /// </summary>
    /// <value>
    /// <c>true</c> if [supported curve selection]; otherwise, <c>false</c>.
    /// </value>
    public bool? MinDimLvl1To10VCurveSelection { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [has enabled].
    /// </summary>
    /// <value>
    /// <c>true</c> if [has enabled]; otherwise, <c>false</c>.
    /// </value>
    public bool? MinDimLvl1To10VHasEnabled { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [curved selectable].
    /// </summary>
    /// <value>
    /// <c>true</c> if [curved selectable]; otherwise, <c>false</c>.
    /// </value>
    public bool? MinDimLvl1To10VCurvedSelectable { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [1 to8v linear selectable].
    /// </summary>
    /// <value>
    /// <c>true</c> if [1 to8v linear selectable]; otherwise, <c>false</c>.
    /// </value>
    public bool? MinDimLvl1To8VLinearSelectable { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [1to9v linear selectable].
    /// </summary>
    /// <value>
    /// <c>true</c> if [1to9v linear selectable]; otherwise, <c>false</c>.
    /// </value>
    public bool? MinDimLvl1To9VLinearSelectable { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [1 to8v logarithmic selectable].
    /// </summary>
    /// <value>
    /// <c>true</c> if [1 to8v logarithmic selectable]; otherwise, <c>false</c>.
    /// </value>
    public bool? MinDimLvl1To8VLogSelectable { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [1to9v reversed linear selectable].
    /// </summary>
    /// <value>
    /// <c>true</c> if [1to9v reversed linear selectable]; otherwise, <c>false</c>.
    /// </value>
    public bool? MinDimLvl1To9VReversedLinearSelectable { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [0 to5v reversed linear selectable].
    /// </summary>
    /// <value>
    /// <c>true</c> if [0 to5v reversed linear selectable]; otherwise, <c>false</c>.
    /// </value>
    public bool? MinDimLvl0To5VReversedLinearSelectable { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [has dim to off].
    /// </summary>
    /// <value>
    /// <c>true</c> if [has dim to off]; otherwise, <c>false</c>.
    /// </value>
    public bool? HasDimToOff { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [has dim off enabled].
    /// </summary>
    /// <value>
    /// <c>true</c> if [has dim off enabled]; otherwise, <c>false</c>.
    /// </value>
    public bool? HasDimOffEnabled { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [has dim off threshold].
    /// </summary>
    /// <value>
    /// <c>true</c> if [has dim off threshold]; otherwise, <c>false</c>.
    /// </value>
    public bool? HasDimOffThreshold { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [has fade on fade off].
    /// </summary>
    /// <value>
    /// <c>true</c> if [has fade on fade off]; otherwise, <c>false</c>.
    /// </value>
    public bool? HasFadeOnFadeOff { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [has fast fade].
    /// </summary>
    /// <value>
    /// <c>true</c> if [has fast fade]; otherwise, <c>false</c>.
    /// </value>
    public bool? HasFastFade { get; set; }

    #endregion IPropertiesMinDimLevel1To10V

    #region IPropertiesStartFadeUpTime

    /// <summary>
    /// Gets or sets the MIN dim current level. This value is used by Desktop tool to fetch the value from device broadcast.
    /// To Fetch the value of device in AO use HasMinDimCurrentLevel instead
    /// </summary>
    /// <value>The MIN dim current level.</value>
    public int? MinDimCurrentLevel { get; set; }

    /// <summary>
    /// Gets or sets the MIN dim current level has minimum value.
    /// </summary>
    /// <value>The MIN dim current level has minimum value.</value>
    public int? HasMinimumMinDimCurrentLevel { get; set; }

    /// <summary>
    /// Gets or sets the MIN dim current level has maximum value.
    /// </summary>
    /// <value>The MIN dim current level has maximum value.</value>
    public int? HasMaximumMinDimCurrentLevel { get; set; }

    /// <summary>
    /// Gets or sets the MIN dim current level has default value.
    /// </summary>
    /// <value>The MIN dim current level has default value.</value>
    public int? HasDefaultDimCurrentLevel { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether the device has MIN dim current level or not.
    /// </summary>
    /// <value>If the device has or not the MIN dim current level.</value>
    public int? HasMinDimCurrentLevel { get; set; }

    /// <summary>
    /// Gets or sets the dim start stop delta.
    /// </summary>
    /// <value>
    /// The dim start stop delta.
    /// </value>
    public int? DimStartStopDelta { get; set; }
    #endregion IPropertiesStartFadeUpTime

    #region IPropertiesMtpIndoor

    /// <summary>
    /// Gets or sets a value indicating whether to use MTP settings.
    /// </summary>
    /// <value>
    /// True, if MTP settings are to be used; otherwise false.
    /// </value>
    public bool? ShutdownTemperatureMtpConfigurable { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether to supports light engines suspend.
    /// </summary>
    /// <value>
    /// True, if light engines suspend supported; otherwise false.
    /// </value>
    public bool? HasLedLightEngines { get; set; }

    #endregion IPropertiesMtpIndoor

    #region IPropertiesMtpOutdoor

    /// <summary>
    /// Gets or sets a value indicating whether to use NTC1 for inner temperature.
    /// </summary>
    /// <value>
    /// True, if NTC1 is to be used for inner temperature; otherwise false.
    /// </value>
    public bool? Ntc1Selectable { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether to use NTC2 for inner temperature.
    /// </summary>
    /// <value>
    /// True, if NTC2 is to be used for inner temperature; otherwise false.
    /// </value>
    public bool? Ntc2Selectable { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether to use NTC3 for inner temperature.
    /// </summary>
    /// <value>
    /// True, if NTC3 is to be used for inner temperature; otherwise false.
    /// </value>
    public bool? Ntc3Selectable { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether to use NTC4 for inner temperature.
    /// </summary>
    /// <value>
    /// True, if NTC4 is to be used for inner temperature; otherwise false.
    /// </value>
    public bool? Ntc4Selectable { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether to use NTC5 for inner temperature.
    /// </summary>
    /// <value>
    /// True, if NTC5 is to be used for inner temperature; otherwise false.
    /// </value>
    public bool? Ntc5Selectable { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether to enable MTP settings.
    /// </summary>
    /// <value>
    /// True, if MTP settings are to be enable; otherwise false.
    /// </value>
    public bool? MtpEnabled { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether to enable light engines.
    /// </summary>
    /// <value>
    /// True, if light engines are to be enabled; otherwise false.
    /// </value>
    public bool? LightEnginesEnabled { get; set; }
    #endregion IPropertiesMtpOutdoor

    #region IPropertiesNtcOnLedSet

    /// <summary>
    /// Gets or sets the NTC selected index.
    /// </summary>
    /// <value>
    /// The NTC selected index.
    /// </value>
    public int? NtcSelectedIndex { get; set; }

    /// <summary>
    /// Gets or sets the beta.
    /// </summary>
    /// <value>
    /// The beta.
    /// </value>
    public int? Beta { get; set; }

    /// <summary>
    /// Gets or sets the resistance.
    /// </summary>
    /// <value>
    /// The resistance.
    /// </value>
    public int? Resistance { get; set; }

    /// <summary>
    /// Gets or sets the startdim.
    /// </summary>
    /// <value>
    /// The startdim.
    /// </value>
    public int? Startdim { get; set; }

    /// <summary>
    /// Gets or sets the stopdim.
    /// </summary>
    /// <value>
    /// The stopdim.
    /// </value>
    public int? Stopdim { get; set; }

    /// <summary>
    /// Gets or sets the shutdown.
    /// </summary>
    /// <value>
    /// The shutdown.
    /// </value>
    public int? Shutdown { get; set; }

    /// <summary>
    /// Gets or sets the dimlevel.
    /// </summary>
    /// <value>
    /// The dimlevel.
    /// </value>
    public int? Dimlevel { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [startstopdimhasvalue].
    /// </summary>
    /// <value>
    /// <c>true</c> if [startstopdimhasvalue]; otherwise, <c>false</c>.
    /// </value>
    public bool? Startstopdimhasvalue { get; set; }
    #endregion IPropertiesNtcOnLedSet

    #region IPropertiesInterfaceSelection

    /// <summary>
    /// Gets or sets a value indicating whether [access level required].
    /// </summary>
    /// <value>
    ///   <c>true</c> if [access level required]; otherwise, <c>false</c>.
    /// </value>
    public bool AccessLevelRequired { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [supported zentevik traceability].
    /// </summary>
    /// <value>
    /// <c>true</c> if [supported zentevik traceability]; otherwise, <c>false</c>.
    /// </value>
    public bool? SupportsZentevikTraceability { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [supports oem readout protection].
    /// </summary>
    /// <value>
    /// <c>true</c> if [supports oem readout protection]; otherwise, <c>false</c>.
    /// </value>
    public bool? SupportsOemReadoutProtection { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [supports oem write protection].
    /// </summary>
    /// <value>
    /// <c>true</c> if [supports oem write protection]; otherwise, <c>false</c>.
    /// </value>
    public bool? SupportsOemWriteProtection { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [supports write protection error].
    /// </summary>
    /// <value>
    /// <c>true</c> if [supports write protection error]; otherwise, <c>false</c>.
    /// </value>
    public bool SupportsWriteProtectionError { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [auto reset energy consumed enabled].
    /// </summary>
    /// <value>
    ///   <c>true</c> if [auto reset energy consumed enabled]; otherwise, <c>false</c>.
    /// </value>
    public bool? AutoResetEnergyConsumedEnabled { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [store submb to nvram].
    /// </summary>
    /// <value>
    ///   <c>true</c> if [store submb to nvram]; otherwise, <c>false</c>.
    /// </value>
    public StoreSubmbToNvram? StoreSubmbToNvram { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [reset to factory defaults enabled].
    /// </summary>
    /// <value>
    ///   <c>true</c> if [reset to factory defaults enabled]; otherwise, <c>false</c>.
    /// </value>
    public bool? ResetToFactoryDefaultsEnabled { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [factory logging enabled].
    /// </summary>
    /// <value>
    ///   <c>true</c> if [factory logging enabled]; otherwise, <c>false</c>.
    /// </value>
    public bool? FactoryLoggingEnabled { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [firmware update using uu file enabled].
    /// </summary>
    /// <value>
    ///   <c>true</c> if [firmware update using uu file enabled]; otherwise, <c>false</c>.
    /// </value>
    public bool? FirmwareUpdateUsingUuFileEnabled { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [is feature selling supported].
    /// </summary>
    /// <value>
    ///   <c>true</c> if [is feature selling supported]; otherwise, <c>false</c>.
    /// </value>
    public bool? FeatureSelling { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [is owp per feature supported].
    /// </summary>
    /// <value>
    ///   <c>true</c> if [is owp per feature supported]; otherwise, <c>false</c>.
    /// </value>
    public bool? OwpPerFeatureSupported { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [reset to factory defaults supported by command].
    /// </summary>
    /// <value>
    ///   <c>true</c> if [reset to factory defaults supported by command]; otherwise, <c>false</c>.
    /// </value>
    public bool? ResetToFactoryDefaultsViaCommand { get; set; }

    /// <summary>
    /// Gets or sets the dali major version.
    /// </summary>
    /// <value>
    /// The dali major version.
    /// </value>
    public int? DaliMajorVersion { get; set; }

    /// <summary>
    /// Gets or sets the dali minor version.
    /// </summary>
    /// <value>
    /// The dali minor version.
    /// </value>
    public int? DaliMinorVersion { get; set; }
    #endregion IPropertiesInterfaceSelection

    #region IPropertiesSelfContainedEmergency

    /// <summary>
    /// Gets or sets the supported device type.
    /// </summary>
    /// <value>
    /// The supported device type.
    /// </value>
    public int? SelfContainedEmergencyBatteryType { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [battery type configurable].
    /// </summary>
    /// <value>
    ///   <c>true</c> if [battery type configurable]; otherwise, <c>false</c>.
    /// </value>
    public bool? SelfContainedEmergencyBatteryTypeConfigurable { get; set; }

    /// <summary>
    /// Gets the available interfaces.
    /// </summary>
    /// <value>
    /// The available interfaces.
    /// </value>
    public List<string> AvailableInterfaces { get; set; }
    #endregion IPropertiesSelfContainedEmergency

    #region IPropertiesDali207

    /// <summary>
    /// Gets or sets a value indicating whether [supports amp dim].
    /// </summary>
    /// <value>
    ///   <c>true</c> if [supports amp dim]; otherwise, <c>false</c>.
    /// </value>
    public bool? SupportsAmpDim { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [supports min dim level].
    /// </summary>
    /// <value>
    ///   <c>true</c> if [supports min dim level]; otherwise, <c>false</c>.
    /// </value>
    public bool? SupportsMinDimLevel { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [supports line switch].
    /// </summary>
    /// <value>
    ///   <c>true</c> if [supports line switch]; otherwise, <c>false</c>.
    /// </value>
    public bool? SupportsLineSwitch { get; set; }

    /// <summary>
    /// Gets or sets the minimum resistor value.
    /// </summary>
    /// <value>
    /// The minimum resistor value.
    /// </value>
    public int? LedSetMinResistorValue { get; set; }

    /// <summary>
    /// Gets or sets the maximum resistor value.
    /// </summary>
    /// <value>
    /// The maximum resistor value.
    /// </value>
    public int? LedSetMaxResistorValue { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [show aoc warning on NTC on led set tab].
    /// </summary>
    /// <value>
    /// <c>true</c> if [show aoc warning on NTC on led set tab]; otherwise, <c>false</c>.
    /// </value>
    public bool? ShowAocWarningOnNtcOnLedSetTab { get; set; }
    #endregion IPropertiesDali207

    #region IPropertiesSrBridgeLoadSpecification

    /// <summary>
    /// Gets or sets the SRB maximum power limit.
    /// </summary>
    /// <value>
    /// The SRB maximum power limit.
    /// </value>
    public int? SrbMaxPowerLimit { get; set; }

    /// <summary>
    /// Gets or sets the SRB enabled features.
    /// </summary>
    /// <value>
    /// The SRB enabled features.
    /// </value>
    public bool? SrbEnabledFeatures { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [has enabled].
    /// </summary>
    /// <value>
    /// <c>true</c> if [has enabled]; otherwise, <c>false</c>.
    /// </value>
    public bool? SrbHasEnabled { get; set; }
    #endregion IPropertiesSrBridgeLoadSpecification

    #region IPropertiesEmergency
    /// <summary>
    /// Gets or sets a value indicating whether [min lamp detection dim level enabled].
    /// </summary>
    /// <value>
    ///   <c>true</c> if [min lamp detection dim level enabled]; otherwise, <c>false</c>.
    /// </value>
    public bool? MinLampDetectionDimLevelEnabled { get; set; }
    #endregion IPropertiesEmergency

    #region IPropertiesLpt

    /// <summary>
    /// Gets or sets the test identifier mask.
    /// </summary>
    /// <value>
    /// The test identifier mask.
    /// </value>
    public List<byte> LptTestIdMask { get; set; }

    #endregion IPropertiesLpt

    #region IPropertiesDali209

    /// <summary>
    /// Gets or sets the number dmx personalities.
    /// </summary>
    /// <value>
    /// The number dmx personalities.
    /// </value>
    public byte? NrOfDmxPersonalities { get; set; }

    #endregion IPropertiesDali209

    #region IPropertiesTunableWhite

    /// <summary>
    /// Gets or sets the CCT minimum aoc.
    /// </summary>
    /// <value>
    /// The CCT minimum aoc.
    /// </value>
    public ushort? CctMinimumAoc { get; set; }

    /// <summary>
    /// Gets or sets the CCT maximum aoc.
    /// </summary>
    /// <value>
    /// The CCT maximum aoc.
    /// </value>
    public ushort? CctMaximumAoc { get; set; }

    /// <summary>
    /// Gets or sets the CCT light output control options.
    /// </summary>
    public byte? CctLightOutputControlOptions { get; set; }

    /// <summary>
    /// Gets or sets the color coordinate of the 100% CCT point in X direction x 100,000d.
    /// </summary>
    /// <value>
    /// The cool x.
    /// </value>
    public ushort? CoolX { get; set; }

    /// <summary>
    /// Gets or sets the color coordinate of the 100% CCT point in Y direction x 100,000d.
    /// </summary>
    /// <value>
    /// The cool y.
    /// </value>
    public ushort? CoolY { get; set; }

    /// <summary>
    /// Gets or sets the maximum value of the CCT range of the device in :K.
    /// </summary>
    public int? TcPhysicalCoolest { get; set; }

    /// <summary>
    /// Gets or sets the rated luminous flux in lm at the 100% CCT point.
    /// </summary>
    public int? CoolRatedLm { get; set; }

    /// <summary>
    /// Gets or sets the rated AOC in mA of the device at the 100% CCT point.
    /// </summary>
    public int? CoolRatedCurrent { get; set; }

    /// <summary>
    /// Gets or sets the color coordinate of the 0% CCT point in X direction x 100,000d.
    /// </summary>
    /// <value>
    /// The warm x.
    /// </value>
    public ushort? WarmX { get; set; }

    /// <summary>
    /// Gets or sets the color coordinate of the 0% CCT point in Y direction x 100,000d.
    /// </summary>
    /// <value>
    /// The warm y.
    /// </value>
    public ushort? WarmY { get; set; }

    /// <summary>
    /// Gets or sets the minimum value of the CCT range of the device in :K.
    /// </summary>
    public int? TcPhysicalWarmest { get; set; }

    /// <summary>
    /// Gets or sets the rated luminous flux in lm at the 0% CCT point.
    /// </summary>
    public int? WarmRatedLm { get; set; }

    /// <summary>
    /// Gets or sets the rated AOC in mA of the device at the 0% CCT point.
    /// </summary>
    public int? WarmRatedCurrent { get; set; }

    /// <summary>
    /// Gets or sets the AOC of the point to be used at power up.
    /// </summary>
    /// <value>
    /// The power on tc.
    /// </value>
    public ushort? PowerOnTc { get; set; }

    /// <summary>
    /// Gets or sets the AOC of the point to be used at system failure.
    /// </summary>
    /// <value>
    /// The cool AOC.
    /// </value>
    public ushort? CoolAoc { get; set; }

    /// <summary>
    /// Gets or sets the AOC of the point to be used at system failure.
    /// </summary>
    /// <value>
    /// The warm AOC.
    /// </value>
    public ushort? WarmAoc { get; set; }

    /// <summary>
    /// Gets or sets the AOC of the point to be used at system failure.
    /// </summary>
    /// <value>
    /// The system failure tc.
    /// </value>
    public ushort? SystemFailureTc { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether multiple light output controlled.
    /// Value 1: MTPed Tc control is disabled and Xcurr Current settings control separately the light output of the LED packages.
    /// Value 0: MTPed Tc control is enabled
    /// </summary>
    public byte? LightOutputOverTc { get; set; }

    /// <summary>
    /// Gets or sets the flex tune properties.
    /// </summary>
    /// <value>
    /// The flex tune properties.
    /// </value>
    public int? FlexTuneProperties { get; set; }

    #endregion IPropertiesTunableWhite

    #region IPropertiesFccRed

    /// <summary>
    /// Gets or sets the FCC red wireless interfaces.
    /// </summary>
    /// <value>
    /// The FCC red wireless interfaces.
    /// </value>
    public byte? FccRedWirelessInterfaces { get; set; }

    /// <summary>
    /// Gets or sets the test identifier mask.
    /// </summary>
    /// <value>
    /// The test identifier mask.
    /// </value>
    public List<byte> FccRedTestIdMask { get; set; }

    #endregion IPropertiesFccRed

    #region IPropertiesTxPower

    /// <summary>
    /// Gets or sets the tx power minimum.
    /// </summary>
    /// <value>
    /// The tx power minimum.
    /// </value>
    public sbyte? TxPowerMinimum { get; set; }

    /// <summary>
    /// Gets or sets the tx power maximum.
    /// </summary>
    /// <value>
    /// The tx power maximum.
    /// </value>
    public sbyte? TxPowerMaximum { get; set; }

    #endregion IPropertiesTxPower

    #region IPropertiesTouchAndDim

    /// <summary>
    /// Gets or sets a value indicating whether [touch dim enabled].
    /// </summary>
    /// <value>
    /// <c>true</c> if [touch dim enabled]; otherwise, <c>false</c>.
    /// </value>
    public bool? TouchDimEnabled { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [touch dim tw enabled].
    /// </summary>
    /// <value>
    /// <c>true</c> if [touch dim tw enabled]; otherwise, <c>false</c>.
    /// </value>
    public bool? TouchDimTWEnabled { get; set; }

    /// <summary>
    /// Gets or sets the power on CCT value.
    /// </summary>
    /// <value>
    /// The power on CCT value.
    /// </value>
    public ushort? PowerOnCCT { get; set; }

    #endregion IPropertiesTouchAndDim

    #region IPropertiesCorridor

    /// <summary>
    /// Gets or sets a value indicating whether [Corridor enabled].
    /// </summary>
    /// <value>
    /// <c>true</c> if [Corridor enabled]; otherwise, <c>false</c>.
    /// </value>
    public bool? CorridorEnabled { get; set; }

    /// <summary>
    /// To Get and Set the EnableDtlLock which tells the device to Start locking DTL
    /// </summary>
    /// <value>
    /// true [Corridor fading on/off]; otherwise, <c>false</c>.
    /// </value>
    public byte? EnableDtlLock { get; set; }

    /// <summary>
    /// To Get and Set the EnableDtlUnlockwhich tells the device to Unlock DTL by authenticating into device
    /// </summary>
    /// <value>
    /// true [Unlock DTl] ; otherwise, <c>false</c>.
    /// </value>
    public byte? UnlockCommand { get; set; }

    /// <summary>
    /// Gets the status of DTL lock 
    /// </summary>
    /// <value>
    /// Value [DTL Invisible] ; otherwise, <c>false</c>.
    /// </value>
    public byte? LockStatus { get; set; }

    /// <summary>
    /// Get the Corridor Fading delay in milliseconds or Seconds
    /// </summary>
    /// <value>
    ///  Gets the delay in Ms or Sec
    /// </value>
    public int? CorridorTimeFadeDelay { get; set; }

    /// <summary>
    /// Gets or sets a value indicating the corridor Fading measurement in Sec or Milli Sec
    /// </summary>
    /// <value>
    ///  The Fading measurement in Ms or Sec
    /// </value>
    public byte? FastfadeTimelevel { get; set; }

    #endregion IPropertiesCorridor

    #region IPropertiesLumiStep

    /// <summary>
    /// Gets or sets the CCT step value of the device
    /// </summary>
    /// <value>
    /// The CCT step value
    /// </value>
    public int? CCTstepValue { get; set; }

    #endregion IPropertiesLumiStep

    #region IPropertiesMultiConfigMode

    /// <summary>
    /// Gets or sets configuration mode of multi config device
    /// </summary>
    /// <value>
    /// configuration mode
    /// </value>
    public byte? ConfigurationMode { get; set; }

    #endregion IPropertiesMultiConfigMode

    #region IPropertiesDali207

    /// <summary>
    /// Gets or sets the supply power information
    /// </summary>
    /// <value>
    /// The supply power information
    /// </value>
    public byte? OneOf207 { get; set; }

    /// <summary>
    /// Gets or sets the Si Output Power
    /// </summary>
    /// <value>
    /// The Si output power
    /// </value>
    public byte? TwoOf207 { get; set; }

    /// <summary>
    /// Gets or sets the DT Information
    /// </summary>
    /// <value>
    /// DT Information
    /// </value>
    public byte? ThreeOf207 { get; set; }

    /// <summary>
    /// Gets or sets the ICC Information
    /// </summary>
    /// <value>
    /// ICC Information
    /// </value>
    public byte? FourOf207 { get; set; }

    /// <summary>
    /// Gets or sets the Device Type 4
    /// Dynadimmer Info Byte 5
    /// </summary>
    /// <value>
    /// Dynadimmer Info Byte 5
    /// </value>
    public byte? OneOf209TC { get; set; }

    /// <summary>
    /// Gets or sets the Tc Source
    /// Dynadimmer Info Byte 6
    /// </summary>
    /// <value>
    /// Dynadimmer Info Byte 6
    /// </value>
    public byte? TwoOf209TC { get; set; }

    /// <summary>
    /// Gets or sets the Dynadimmer Info Byte 5
    /// </summary>
    public byte? OneOf209RGBWAF { get; set; }

    /// <summary>
    /// Gets or sets the Dynadimmer Info Byte 5
    /// </summary>
    public byte? OneOf209RGBWAFPlusXY { get; set; }

    /// <summary>
    /// one bits(1, 2, 5, 7)- touch dim colour, touch dim CCT, corridor, lumi step 
    /// zero bits(0, 3, 4, 6) - reserved
    /// </summary>
    public byte? OneOf207PlusOneOf209TC { get; set; }

    /// <summary>
    /// Gets or sets the device's Default configuration mode(1 or 2)
    /// </summary>
    public byte? DefaultConfigurationMode { get; set; }

    /// <summary>
    /// Gets or sets the coolest color temperature physically possible for the device
    /// </summary>
    public int? Dali209TCPhysicalCoolest { get; set; }

    /// <summary>
    /// Gets or sets the Warmest color temperature physically possible for the device
    /// </summary>
    public int? Dali209TCPhysicalWarmest { get; set; }

    #endregion IPropertiesDali207
  }
}
