namespace MultiOne.Forms.Summary.Views
{
    // Summaries of the features whose summary lists the view model's parameters as they stand.
    internal class AloSummary : ParameterSummary
    {
        internal AloSummary(global::FeatureAlo.AloViewModel viewModel) : base(viewModel)
        {
        }

        internal AloSummary(global::FeatureAlo.AloViewModel viewModel, global::FeatureAloMin.AloMinViewModel aloMinViewModel) : base(viewModel, aloMinViewModel)
        {
        }
    }

    internal class AmpDimSummary : ParameterSummary
    {
        internal AmpDimSummary(global::FeatureAmpDim.AmpDimViewModel viewModel) : base(viewModel)
        {
        }
    }

    internal class AocMultiChannelSummary : ParameterSummary
    {
        internal AocMultiChannelSummary(global::FeatureAocMultiChannel.AocMultiChannelViewModel viewModel) : base(viewModel)
        {
        }
    }

    internal class AocSummary : ParameterSummary
    {
        internal AocSummary(global::FeatureAoc.AocViewModel viewModel) : base(viewModel)
        {
        }
    }

    internal class AuxPowerSupplySummary : ParameterSummary
    {
        internal AuxPowerSupplySummary(global::FeatureAuxPowerSupply.AuxPowerSupplyViewModel viewModel) : base(viewModel)
        {
        }
    }

    internal class BurnInSummary : ParameterSummary
    {
        internal BurnInSummary(global::FeatureBurnIn.BurnInViewModel viewModel) : base(viewModel)
        {
        }
    }

    internal class CloDualChannelSummary : ParameterSummary
    {
        internal CloDualChannelSummary(global::FeatureCloDualChannel.CloDualChannelViewModel viewModel) : base(viewModel)
        {
        }
    }

    internal class CloHidSummary : ParameterSummary
    {
        internal CloHidSummary(global::FeatureClo.CloHidViewModel viewModel) : base(viewModel)
        {
        }
    }

    internal class CloLedSummary : ParameterSummary
    {
        internal CloLedSummary(global::FeatureClo.CLOViewModel viewModel) : base(viewModel)
        {
        }
    }

    internal class CloLiteSummary : ParameterSummary
    {
        internal CloLiteSummary(global::FeatureClo.CloLiteViewModel viewModel) : base(viewModel)
        {
        }
    }

    internal class CloMultiChannelSummary : ParameterSummary
    {
        internal CloMultiChannelSummary(global::FeatureCloMultiChannel.CloMultiChannelViewModel viewModel) : base(viewModel)
        {
        }
    }

    internal class CodedLightInjectorSummary : ParameterSummary
    {
        internal CodedLightInjectorSummary(global::FeatureCodedLightInjector.CodedLightInjectorViewModel viewModel) : base(viewModel)
        {
        }
    }

    internal class CorridorSummary : ParameterSummary
    {
        internal CorridorSummary(global::FeatureCorridor.CorridorViewModel viewModel) : base(viewModel)
        {
        }
    }

    internal class EmergencySummary : ParameterSummary
    {
        internal EmergencySummary(global::FeatureEmergency.EmergencyViewModel viewModel) : base(viewModel)
        {
        }
    }

    internal class EolSummary : ParameterSummary
    {
        internal EolSummary(global::FeatureEol.EOLViewModel viewModel) : base(viewModel)
        {
        }
    }

    internal class FccRedSummary : ParameterSummary
    {
        internal FccRedSummary(global::FeatureFccRed.FccRedViewModel viewModel) : base(viewModel)
        {
        }
    }

    internal class FieldTaskTuningSummary : ParameterSummary
    {
        internal FieldTaskTuningSummary(global::FeatureFieldTaskTuning.FieldTaskTuningViewModel viewModel) : base(viewModel)
        {
        }
    }

    internal class LampSelectionSummary : ParameterSummary
    {
        internal LampSelectionSummary(global::FeatureLampSelection.LampSelectionViewModel viewModel) : base(viewModel)
        {
        }
    }

    internal class LineSwitchSummary : ParameterSummary
    {
        internal LineSwitchSummary(global::FeatureLineSwitch.LineSwitchViewModel viewModel) : base(viewModel)
        {
        }
    }

    internal class MtpIndoorSummary : ParameterSummary
    {
        internal MtpIndoorSummary(global::FeatureMtpIndoor.MTPIndoorViewModel viewModel) : base(viewModel)
        {
        }
    }

    internal class MtpOutdoorSummary : ParameterSummary
    {
        internal MtpOutdoorSummary(global::FeatureMtpIndoor.Outdoor.MTPOutdoorViewModel viewModel) : base(viewModel)
        {
        }
    }

    internal class OneToTenVoltSummary : ParameterSummary
    {
        internal OneToTenVoltSummary(global::FeatureMinDimLevel1To10V.MinDimLevel1To10VViewModel viewModel) : base(viewModel)
        {
        }
    }

    internal class OsGlbSummary : ParameterSummary
    {
        internal OsGlbSummary(global::FeatureOsGlb.OsGlbViewModel viewModel) : base(viewModel)
        {
        }
    }

    internal class OwpSummary : ParameterSummary
    {
        internal OwpSummary(global::FeatureOwp.OwpViewModel viewModel) : base(viewModel)
        {
        }
    }

    internal class QuickLampSummary : ParameterSummary
    {
        internal QuickLampSummary(global::FeatureQuickLampStart.QuickLampStartViewModel viewModel) : base(viewModel)
        {
        }
    }

    internal class SelfContainedEmergencySummary : ParameterSummary
    {
        internal SelfContainedEmergencySummary(global::FeatureSelfContainedEmergency.SelfContainedEmergencyViewModel viewModel) : base(viewModel)
        {
        }
    }

    internal class SrBridgeRelaySwitchedOutputSummary : ParameterSummary
    {
        internal SrBridgeRelaySwitchedOutputSummary(global::FeatureSrBridgeRelaySwitchedOutput.SrBridgeRelaySwitchedOutputViewModel viewModel) : base(viewModel)
        {
        }
    }

    internal class StartFadeTimeSummary : ParameterSummary
    {
        internal StartFadeTimeSummary(global::FeatureStartFadeUpTime.AdjustableStartupTimeViewModel viewModel) : base(viewModel)
        {
        }
    }

    internal class TouchAndDimSummary : ParameterSummary
    {
        internal TouchAndDimSummary(global::FeatureTouchAndDim.TouchAndDimViewModel viewModel) : base(viewModel)
        {
        }
    }

    internal class TunableWhiteSummary : ParameterSummary
    {
        internal TunableWhiteSummary(global::FeatureTunableWhite.TunableWhiteViewModel viewModel) : base(viewModel)
        {
        }
    }

    internal class TunableWhiteSummaryWithoutDALI209 : ParameterSummary
    {
        internal TunableWhiteSummaryWithoutDALI209(global::FeatureTunableWhite.TunableWhiteWithoutDALI209ViewModel viewModel) : base(viewModel)
        {
        }
    }

    internal class TxPowerSummary : ParameterSummary
    {
        internal TxPowerSummary(global::FeatureTxPower.TxPowerViewModel viewModel) : base(viewModel)
        {
        }
    }

    internal class WorkingHoursSummary : ParameterSummary
    {
        internal WorkingHoursSummary(global::FeatureWorkingHours.WorkingHoursViewModel viewModel) : base(viewModel)
        {
        }
    }

}
