using System.Runtime.InteropServices;

/// <summary>
/// Licence gate of the features: asks the licence library (PrivilegesWin32, the library 115
/// PrivilegesNative and 110 IPrivilegesAdapter ask) whether a feature is shown and which
/// operations are allowed on it.
/// </summary>
internal interface IProductActivator
{
	bool IsFeatureEnabled(FeatureCode feature);

	bool AllowsFeatureOperation(FeatureCode feature, PrivilegeKind operation);
}

/// <summary>
/// The licence library's answer for this installation (PrivilegesNative's ShowAllowedOnFeature and
/// OperationAllowedOnFeature entry points).
/// </summary>
internal class PrivilegeProvider : IProductActivator
{
	[DllImport("PrivilegesWin32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "OperationAllowedOnFeatureWin32")]
	[return: MarshalAs(UnmanagedType.I1)]
	private static extern bool OperationAllowedOnFeatureNative(FeatureCode feature, PrivilegeKind operation);

	[DllImport("PrivilegesWin32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ShowAllowedOnFeatureWin32")]
	[return: MarshalAs(UnmanagedType.I1)]
	private static extern bool ShowAllowedOnFeatureNative(FeatureCode feature);

	public bool IsFeatureEnabled(FeatureCode feature)
	{
		return ShowAllowedOnFeatureNative(feature);
	}

	public bool AllowsFeatureOperation(FeatureCode feature, PrivilegeKind operation)
	{
		return OperationAllowedOnFeatureNative(feature, operation);
	}
}

/// <summary>
/// Operations on a feature; the licence library's FeatureOperation flags (110 PrivilegesWrapper.FeatureOperation).
/// </summary>
[System.Flags]
internal enum PrivilegeKind
{
	None = 0,
	Save = 1,
	EnabledWrite = 2,
	EnabledRead = 4,
	EnabledLoad = 8,
	EnabledModify = 16,
	ConfigurationWrite = 32,
	ConfigurationRead = 64,
	ConfigurationLoad = 128,
	ConfigurationModify = 256,
	All = 511,
	UseSave = Save,
	UseRead = EnabledRead,
	UseWrite = EnabledWrite,
	UseReadEnabledLoad = EnabledLoad,
	UseReadConfigurationSetting = ConfigurationRead,
	UseWriteConfigurationSetting = ConfigurationWrite,
	UseReadConfigurationSettingLoad = ConfigurationLoad,
	Load = EnabledLoad,
	Reset = EnabledWrite,
	ReadFromDevice = EnabledRead,
	WriteToDevice = EnabledWrite,
	ComplexOperationReadAndVerifyAgainstDevice = EnabledRead
}

/// <summary>
/// Licensed features; values are the licence library's feature numbers (110 PrivilegesWrapper.Feature,
/// 115 LuminaireFeature): positional from Dynadimmer = 0 to Dipswitch = 101.
/// </summary>
internal enum FeatureCode
{
	Dynadimmer,
	Aoc,
	LineSwitch,
	Mtp,
	Clo,
	LampSelection,
	CorridorMode,
	EnergyMeter,
	Emergency,
	BurnIn,
	QuickLampStart,
	AmpDim,
	InterfaceSelection,
	Ast,
	Eol,
	WorkingHours,
	MinDimLevel1To10V,
	Alo,
	ActiLumeGeneral,
	ActiLumeMode,
	ActiLumeScene,
	TouchAndDim,
	Lsc,
	Diagnostics,
	ActiveCooling,
	MinDimLevel,
	LumiStep,
	ActiLumeWirelessGeneral,
	ActiLumeWirelessMode,
	ActiLumeWirelessScene,
	ActiLumeWiredGeneral,
	ActiLumeWiredMode,
	ActiLumeWiredScene,
	DaliPowerSupply,
	DriverAddressing,
	CloLite,
	Owp,
	PowerBox,
	ComBox,
	ComBoxReadOnly,
	DeviceInfo,
	LumenSelection,
	Cct,
	FactoryLink,
	AloMin,
	OccupancyDaylight,
	FieldTaskTuning,
	Zenmetix,
	CodedLight,
	CodedLightInjector,
	CodedLightPwm,
	Fcc,
	OemTraceability,
	Dali102,
	NtcOnLedSet,
	FttOsDh,
	Lcu2070,
	CodedMains,
	DriverTemperatureProtection,
	Lcu2071,
	DloDls,
	OsGlb,
	StepDimming,
	SrBridgeZtvOutput,
	CodedMainsReceiver,
	SrBridgeRelaySwitchedOutput,
	SrBridgeLoadSpecification,
	DwellTime,
	AocMultiChannel,
	CloMultiChannel,
	MotorControl,
	CctMultiChannel,
	ResetModulesValuesCommand,
	SrPowerSupply,
	DiagnosticsMotorController,
	CodedLightRandomize,
	SelfContainedEmergency,
	Dali202,
	Lpt,
	DiagnosticsEmergency,
	AuxPowerSupply,
	TunableWhite,
	FccRed,
	TxPower,
	DiiADiagnostics,
	DiiAEnergyMeter,
	DiiADiagnosticsLuminaireMaintenance,
	DtlLock,
	DtlUnlock,
	Dali207,
	Dali209,
	MultiConfigMode,
	DynadimmerDualChannel,
	Dali207DC,
	Dali102DC,
	AocDualChannel,
	CloDualChannel,
	APL,
	Dali207MC,
	Dali102MC,
	UART,
	Dipswitch,
	StartUpFadeTime,
	Apl = APL,
	DailyDwellTime = DwellTime,
	DipSwitch = Dipswitch,
	Dls = DloDls,
	Dynadim = Dynadimmer,
	EcoFactoryLink = FactoryLink,
	FttOsdh = FttOsDh,
	MinDimLevelOneToTenVolt = MinDimLevel1To10V,
	Uart = UART
}
