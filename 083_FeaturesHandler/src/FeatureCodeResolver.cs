/*
 * Turns a feature identifier string into its FeatureCode by comparing it with the FeatureId of one
 * FeatureSet entry after another, in a fixed order, and returning the code of the first entry that
 * matches. Some codes accept more than one identifier, so different FeatureSet entries can resolve
 * to the same code. When nothing matches, the result is null. The class keeps no state, so calls
 * need no set order and do not affect each other.
 */
using Utility;

/// <summary>
/// The mapping lives only in the code below, with no lookup table behind it. A FeatureSet entry
/// whose FeatureId has no branch here resolves to null, the same as an unknown name. A FeatureCode
/// that no branch returns can never come from this method.
/// </summary>
internal static class FeatureCodeResolver
{
	/// <summary>
	/// Each test uses ==, which for strings is an exact, ordinal, case-sensitive comparison. A name
	/// that differs only in case or has extra whitespace therefore matches nothing. The first
	/// matching branch wins, so if two FeatureSet entries ever share an identifier, the earlier
	/// branch decides the code. A null featureName fails every test against a non-null FeatureId
	/// and falls through to the final null.
	/// </summary>
	internal static FeatureCode? ResolveFeatureCode(string featureName)
	{
		// Branches are separate if statements that each return. They are not else-if chains, but
		// reaching the next test already means every earlier test failed.
		if (featureName == FeatureSet.ActiLumeGeneral.FeatureId)
		{
			return FeatureCode.ActiLumeGeneral;
		}
		if (featureName == FeatureSet.ActiLumeMode.FeatureId)
		{
			return FeatureCode.ActiLumeMode;
		}
		if (featureName == FeatureSet.ActiLumeScene.FeatureId)
		{
			return FeatureCode.ActiLumeScene;
		}
		if (featureName == FeatureSet.ActiLumeWirelessGeneral.FeatureId)
		{
			return FeatureCode.ActiLumeWirelessGeneral;
		}
		if (featureName == FeatureSet.ActiLumeWirelessMode.FeatureId)
		{
			return FeatureCode.ActiLumeWirelessMode;
		}
		if (featureName == FeatureSet.ActiLumeWiredGeneral.FeatureId)
		{
			return FeatureCode.ActiLumeWiredGeneral;
		}
		if (featureName == FeatureSet.ActiLumeWiredMode.FeatureId)
		{
			return FeatureCode.ActiLumeWiredMode;
		}
		if (featureName == FeatureSet.ActiLumeWiredScene.FeatureId)
		{
			return FeatureCode.ActiLumeWiredScene;
		}
		if (featureName == FeatureSet.ActiveCooling.FeatureId)
		{
			return FeatureCode.ActiveCooling;
		}
		// The Alo and AloMin tests are apart, with the Aoc tests between them. Because each test
		// is an exact match, the order of these tests does not change the result unless two
		// identifiers are equal.
		if (featureName == FeatureSet.Alo.FeatureId)
		{
			return FeatureCode.Alo;
		}
		if (featureName == FeatureSet.Aoc.FeatureId)
		{
			return FeatureCode.Aoc;
		}
		if (featureName == FeatureSet.AocMultiChannel.FeatureId)
		{
			return FeatureCode.AocMultiChannel;
		}
		if (featureName == FeatureSet.AocDualChannel.FeatureId)
		{
			return FeatureCode.AocDualChannel;
		}
		if (featureName == FeatureSet.AloMin.FeatureId)
		{
			return FeatureCode.AloMin;
		}
		// This is the first of several alias tests: both the AmpDim and the AmpDimLed identifiers
		// give FeatureCode.AmpDim. A caller cannot tell from the returned code which of the two
		// names it passed.
		if (featureName == FeatureSet.AmpDim.FeatureId || featureName == FeatureSet.AmpDimLed.FeatureId)
		{
			return FeatureCode.AmpDim;
		}
		if (featureName == FeatureSet.AuxPowerSupply.FeatureId)
		{
			return FeatureCode.AuxPowerSupply;
		}
		// The FeatureSet member is Apl but the code it returns is APL. The spelling differs
		// between the two types, so a search by name has to look for both forms.
		if (featureName == FeatureSet.Apl.FeatureId)
		{
			return FeatureCode.APL;
		}
		if (featureName == FeatureSet.BurnIn.FeatureId)
		{
			return FeatureCode.BurnIn;
		}
		if (featureName == FeatureSet.CctMultiChannel.FeatureId)
		{
			return FeatureCode.CctMultiChannel;
		}
		// The Clo and CloHid identifiers both give FeatureCode.Clo. CloMultiChannel,
		// CloDualChannel and CloLite each have their own test and their own code below.
		if (featureName == FeatureSet.Clo.FeatureId || featureName == FeatureSet.CloHid.FeatureId)
		{
			return FeatureCode.Clo;
		}
		if (featureName == FeatureSet.CloMultiChannel.FeatureId)
		{
			return FeatureCode.CloMultiChannel;
		}
		if (featureName == FeatureSet.CloDualChannel.FeatureId)
		{
			return FeatureCode.CloDualChannel;
		}
		if (featureName == FeatureSet.CloLite.FeatureId)
		{
			return FeatureCode.CloLite;
		}
		if (featureName == FeatureSet.CodedLight.FeatureId)
		{
			return FeatureCode.CodedLight;
		}
		if (featureName == FeatureSet.CodedLightInjector.FeatureId)
		{
			return FeatureCode.CodedLightInjector;
		}
		if (featureName == FeatureSet.CodedLightPwm.FeatureId)
		{
			return FeatureCode.CodedLightPwm;
		}
		if (featureName == FeatureSet.CodedLightRandomize.FeatureId)
		{
			return FeatureCode.CodedLightRandomize;
		}
		if (featureName == FeatureSet.CodedMains.FeatureId)
		{
			return FeatureCode.CodedMains;
		}
		if (featureName == FeatureSet.CodedMainsReceiver.FeatureId)
		{
			return FeatureCode.CodedMainsReceiver;
		}
		if (featureName == FeatureSet.ComBox.FeatureId)
		{
			return FeatureCode.ComBox;
		}
		if (featureName == FeatureSet.ComBoxReadOnly.FeatureId)
		{
			return FeatureCode.ComBoxReadOnly;
		}
		if (featureName == FeatureSet.CorridorMode.FeatureId)
		{
			return FeatureCode.CorridorMode;
		}
		// Each DALI entry, including the DC and MC variants, is its own exact test with its own
		// code. A DC or MC identifier never falls back to the plain Dali102 or Dali207 code.
		if (featureName == FeatureSet.Dali102.FeatureId)
		{
			return FeatureCode.Dali102;
		}
		if (featureName == FeatureSet.Dali202.FeatureId)
		{
			return FeatureCode.Dali202;
		}
		if (featureName == FeatureSet.Dali207.FeatureId)
		{
			return FeatureCode.Dali207;
		}
		if (featureName == FeatureSet.Dali207DC.FeatureId)
		{
			return FeatureCode.Dali207DC;
		}
		if (featureName == FeatureSet.Dali207MC.FeatureId)
		{
			return FeatureCode.Dali207MC;
		}
		if (featureName == FeatureSet.Dali102DC.FeatureId)
		{
			return FeatureCode.Dali102DC;
		}
		if (featureName == FeatureSet.Dali102MC.FeatureId)
		{
			return FeatureCode.Dali102MC;
		}
		if (featureName == FeatureSet.Dali209.FeatureId)
		{
			return FeatureCode.Dali209;
		}
		if (featureName == FeatureSet.DaliPowerSupply.FeatureId)
		{
			return FeatureCode.DaliPowerSupply;
		}
		if (featureName == FeatureSet.DeviceInfo.FeatureId)
		{
			return FeatureCode.DeviceInfo;
		}
		if (featureName == FeatureSet.DiagnosticsEmergency.FeatureId)
		{
			return FeatureCode.DiagnosticsEmergency;
		}
		// Both DiagnosticsLed and Diagnostics give FeatureCode.Diagnostics. The emergency and
		// motor controller variants keep separate codes in the tests on either side.
		if (featureName == FeatureSet.DiagnosticsLed.FeatureId || featureName == FeatureSet.Diagnostics.FeatureId)
		{
			return FeatureCode.Diagnostics;
		}
		if (featureName == FeatureSet.DiagnosticsMotorController.FeatureId)
		{
			return FeatureCode.DiagnosticsMotorController;
		}
		if (featureName == FeatureSet.DiiADiagnostics.FeatureId)
		{
			return FeatureCode.DiiADiagnostics;
		}
		if (featureName == FeatureSet.DiiADiagnosticsLuminaireMaintenance.FeatureId)
		{
			return FeatureCode.DiiADiagnosticsLuminaireMaintenance;
		}
		if (featureName == FeatureSet.DiiAEnergyMeter.FeatureId)
		{
			return FeatureCode.DiiAEnergyMeter;
		}
		if (featureName == FeatureSet.DloDls.FeatureId)
		{
			return FeatureCode.DloDls;
		}
		if (featureName == FeatureSet.DriverAddressing.FeatureId)
		{
			return FeatureCode.DriverAddressing;
		}
		if (featureName == FeatureSet.DriverTemperatureProtection.FeatureId)
		{
			return FeatureCode.DriverTemperatureProtection;
		}
		if (featureName == FeatureSet.DtlLock.FeatureId)
		{
			return FeatureCode.DtlLock;
		}
		if (featureName == FeatureSet.DtlUnlock.FeatureId)
		{
			return FeatureCode.DtlUnlock;
		}
		if (featureName == FeatureSet.DwellTime.FeatureId)
		{
			return FeatureCode.DwellTime;
		}
		// The Dynadim and DynadimLed identifiers both give FeatureCode.Dynadimmer. The code's name
		// does not match either FeatureSet name.
		if (featureName == FeatureSet.Dynadim.FeatureId || featureName == FeatureSet.DynadimLed.FeatureId)
		{
			return FeatureCode.Dynadimmer;
		}
		if (featureName == FeatureSet.DynadimmerDualChannel.FeatureId)
		{
			return FeatureCode.DynadimmerDualChannel;
		}
		if (featureName == FeatureSet.Dipswitch.FeatureId)
		{
			return FeatureCode.Dipswitch;
		}
		// EcoFactoryLink gives FeatureCode.FactoryLink. Here the two names differ, so a rename of
		// either one has to be traced through this line.
		if (featureName == FeatureSet.EcoFactoryLink.FeatureId)
		{
			return FeatureCode.FactoryLink;
		}
		if (featureName == FeatureSet.Emergency.FeatureId)
		{
			return FeatureCode.Emergency;
		}
		if (featureName == FeatureSet.EnergyMeter.FeatureId)
		{
			return FeatureCode.EnergyMeter;
		}
		if (featureName == FeatureSet.Eol.FeatureId)
		{
			return FeatureCode.Eol;
		}
		if (featureName == FeatureSet.Fcc.FeatureId)
		{
			return FeatureCode.Fcc;
		}
		if (featureName == FeatureSet.FccRed.FeatureId)
		{
			return FeatureCode.FccRed;
		}
		if (featureName == FeatureSet.FieldTaskTuning.FeatureId)
		{
			return FeatureCode.FieldTaskTuning;
		}
		// FttOsdh gives FttOsDh. The casing differs between the FeatureSet member and the
		// FeatureCode member.
		if (featureName == FeatureSet.FttOsdh.FeatureId)
		{
			return FeatureCode.FttOsDh;
		}
		// The InterfaceSelection and ControlsInterfaceSelection identifiers share one code.
		if (featureName == FeatureSet.InterfaceSelection.FeatureId || featureName == FeatureSet.ControlsInterfaceSelection.FeatureId)
		{
			return FeatureCode.InterfaceSelection;
		}
		// The GenericLampSelection and LampSelection identifiers both give
		// FeatureCode.LampSelection.
		if (featureName == FeatureSet.GenericLampSelection.FeatureId || featureName == FeatureSet.LampSelection.FeatureId)
		{
			return FeatureCode.LampSelection;
		}
		if (featureName == FeatureSet.Lcu2070.FeatureId)
		{
			return FeatureCode.Lcu2070;
		}
		if (featureName == FeatureSet.Lcu2071.FeatureId)
		{
			return FeatureCode.Lcu2071;
		}
		if (featureName == FeatureSet.LineSwitch.FeatureId)
		{
			return FeatureCode.LineSwitch;
		}
		if (featureName == FeatureSet.Zenmetix.FeatureId)
		{
			return FeatureCode.Zenmetix;
		}
		if (featureName == FeatureSet.Lpt.FeatureId)
		{
			return FeatureCode.Lpt;
		}
		if (featureName == FeatureSet.LumiStep.FeatureId)
		{
			return FeatureCode.LumiStep;
		}
		if (featureName == FeatureSet.MinDimLevel.FeatureId)
		{
			return FeatureCode.MinDimLevel;
		}
		// MinDimLevelOneToTenVolt gives MinDimLevel1To10V. It stays apart from MinDimLevel above,
		// so the two dim level codes never merge.
		if (featureName == FeatureSet.MinDimLevelOneToTenVolt.FeatureId)
		{
			return FeatureCode.MinDimLevel1To10V;
		}
		if (featureName == FeatureSet.MotorControl.FeatureId)
		{
			return FeatureCode.MotorControl;
		}
		// This test joins three identifiers, MtpIndoor, MtpOutdoor and MtpLite, into the single
		// FeatureCode.Mtp. It is the widest alias group in the method.
		if (featureName == FeatureSet.MtpIndoor.FeatureId || featureName == FeatureSet.MtpOutdoor.FeatureId || featureName == FeatureSet.MtpLite.FeatureId)
		{
			return FeatureCode.Mtp;
		}
		if (featureName == FeatureSet.MultiConfigMode.FeatureId)
		{
			return FeatureCode.MultiConfigMode;
		}
		if (featureName == FeatureSet.NtcOnLedSet.FeatureId)
		{
			return FeatureCode.NtcOnLedSet;
		}
		if (featureName == FeatureSet.OccupancyDaylight.FeatureId)
		{
			return FeatureCode.OccupancyDaylight;
		}
		if (featureName == FeatureSet.OemTraceability.FeatureId)
		{
			return FeatureCode.OemTraceability;
		}
		if (featureName == FeatureSet.OsGlb.FeatureId)
		{
			return FeatureCode.OsGlb;
		}
		if (featureName == FeatureSet.Owp.FeatureId)
		{
			return FeatureCode.Owp;
		}
		if (featureName == FeatureSet.PowerBox.FeatureId)
		{
			return FeatureCode.PowerBox;
		}
		if (featureName == FeatureSet.QuickLampStart.FeatureId)
		{
			return FeatureCode.QuickLampStart;
		}
		if (featureName == FeatureSet.ResetModulesValuesCommand.FeatureId)
		{
			return FeatureCode.ResetModulesValuesCommand;
		}
		if (featureName == FeatureSet.SrBridgeLoadSpecification.FeatureId)
		{
			return FeatureCode.SrBridgeLoadSpecification;
		}
		if (featureName == FeatureSet.SrBridgeRelaySwitchedOutput.FeatureId)
		{
			return FeatureCode.SrBridgeRelaySwitchedOutput;
		}
		if (featureName == FeatureSet.SrBridgeZtvOutput.FeatureId)
		{
			return FeatureCode.SrBridgeZtvOutput;
		}
		if (featureName == FeatureSet.SrPowerSupply.FeatureId)
		{
			return FeatureCode.SrPowerSupply;
		}
		if (featureName == FeatureSet.StartUpFadeTime.FeatureId)
		{
			return FeatureCode.StartUpFadeTime;
		}
		if (featureName == FeatureSet.StepDimming.FeatureId)
		{
			return FeatureCode.StepDimming;
		}
		if (featureName == FeatureSet.SelfContainedEmergency.FeatureId)
		{
			return FeatureCode.SelfContainedEmergency;
		}
		if (featureName == FeatureSet.TouchAndDim.FeatureId)
		{
			return FeatureCode.TouchAndDim;
		}
		if (featureName == FeatureSet.TunableWhite.FeatureId)
		{
			return FeatureCode.TunableWhite;
		}
		if (featureName == FeatureSet.TxPower.FeatureId)
		{
			return FeatureCode.TxPower;
		}
		if (featureName == FeatureSet.UART.FeatureId)
		{
			return FeatureCode.UART;
		}
		if (featureName == FeatureSet.WorkingHours.FeatureId)
		{
			return FeatureCode.WorkingHours;
		}
		// This return is reached only after every test above has failed. The nullable result lets
		// callers tell an unrecognised name from a real code, and they must check for null before
		// using the value.
		return null;
	}
}
