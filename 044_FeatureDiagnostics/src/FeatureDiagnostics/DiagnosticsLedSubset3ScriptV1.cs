/*
 * Reads LED diagnostics histograms from the DiagnosticsLed memory bank and turns each one into a
 * labelled list of bin values. ReadSpecificDiagnostics queues four read steps for a node, with the
 * histogram read last. ReadHistogramValues sets the shared _isOutdoor flag, then issues one
 * memory-bank read per histogram that the device flags allow. Each read names a handler that
 * receives the reply. Every handler first checks FeatureAvailable on the reply data, picks bin
 * ranges from the bin set number and device limits, and appends a ListDiagnosticsValue built by
 * BuildBinValues.
 */
using System;
using System.Collections.Generic;
using CommLayer;
using CommLayerInterface;
using NetworkLayout;
using Utility;

namespace FeatureDiagnostics
{
	/// <summary>
	/// Script for one subset of LED diagnostics; all its reads target a single memory bank.
	/// </summary>
	public class DiagnosticsLedSubset3ScriptV1 : DiagnosticsScript
	{
		private const ushort DIAGNOSTICS_MB = 10240;
		/// <summary>
		/// Set per device in ReadHistogramValues before any histogram read is issued, and read by
		/// the temperature handlers to choose outdoor or indoor bin ranges.
		/// </summary>
		bool _isOutdoor;

		/// <summary>
		/// Start addresses of each histogram's bins inside the DiagnosticsLed bank, listed here in
		/// ascending order; each is paired with a read length in ReadHistogramValues.
		/// </summary>
		private const byte HISTOGRAM_DRIVER_TEMP_STARTUP_BINS_ADDR = 4;
		private const byte HISTOGRAM_MODULE_TEMP_STEADY_STATE_BINS_ADDR = 28;
		private const byte HISTOGRAM_DRIVER_TEMP_STEADY_STATE_BINS_ADDR = 40;
		private const byte HISTOGRAM_LED_CURRENT_BINS_ADDR = 52;
		private const byte HISTOGRAM_LED_VOLTAGE_BINS_ADDR = 76;
		private const byte HISTOGRAM_MAINS_VOLTAGE_BINS_ADDR = 92;

		public DiagnosticsLedSubset3ScriptV1(ICommunicationManager commManager) : base(commManager) { }

		/// <summary>
		/// The only bank this script declares, matching the bank every ReadMemoryBank call below
		/// uses.
		/// </summary>
		public override List<ushort> UsedMemoryBanks()
		{
			return new List<ushort>() { (ushort)Constants.Mb.DiagnosticsLed };
		}

		protected override void ReadSpecificDiagnostics(NetworkNode node)
		{
			// Histogram reads come last in the list, after the three property reads whose values
			// the histogram checks rely on.
			var actions = new List<Action>()
			{
				() => ReadDeviceProperties(node),
				() => ReadDeviceHistogramProperties(node),
				() => ReadNtcCharacteristics(node),
				() => ReadHistogramValues(node),
			};

			QueueActions(actions, FeatureSet.DiagnosticsLed.Values, (ReadWriteStatus)Constants.BasicLedFeatures.Errors, node);
		}

		protected void ReadHistogramValues(NetworkNode node)
		{
			// Only device nodes are handled; any other node type gets no histogram reads and
			// leaves _isOutdoor unchanged.
			var deviceNode = node as DeviceNode;
			if (deviceNode != null)
			{
				// Must be set before the reads below, since their handlers use it when the replies
				// arrive.
				_isOutdoor = DiagnosticsUtility.IsCompatibleDevice(deviceNode.DeviceType, deviceNode.FamilyType);
				// LED voltage is requested without a flag check; HandleHistogramLedVoltage applies
				// CanCreateLedVoltageHistogram when the reply comes back.
				ReadMemoryBank((ushort)Constants.Mb.DiagnosticsLed, HISTOGRAM_LED_VOLTAGE_BINS_ADDR, (byte)Constants.Lengths.HighLengths, HandleHistogramLedVoltage, node);
				if (CanCreateDriverTemperatureHistogram)
				{
					ReadMemoryBank((ushort)Constants.Mb.DiagnosticsLed, HISTOGRAM_DRIVER_TEMP_STARTUP_BINS_ADDR, (byte)Constants.Lengths.HighLengths, HandleHistogramDriverTempStartUp, node);
					// The steady-state temperature histograms use the longer ExtremeHighLenghts
					// read, and their handlers pass the same length to BuildBinValues.
					ReadMemoryBank((ushort)Constants.Mb.DiagnosticsLed, HISTOGRAM_DRIVER_TEMP_STEADY_STATE_BINS_ADDR, (byte)Constants.Lengths.ExtremeHighLenghts, HandleHistogramDriverTempSteadyState, node);
				}
				if (CanCreateLedCurrentHistogram)
				{
					ReadMemoryBank((ushort)Constants.Mb.DiagnosticsLed, HISTOGRAM_LED_CURRENT_BINS_ADDR, (byte)Constants.Lengths.HighLengths, HandleHistogramLedCurrent, node);
				}
				if (CanCreateMainsVoltageHistogram)
				{
					ReadMemoryBank((ushort)Constants.Mb.DiagnosticsLed, HISTOGRAM_MAINS_VOLTAGE_BINS_ADDR, (byte)Constants.Lengths.HighLengths, HandleHistogramMainVoltage, node);
				}
				// The module temperature histogram is requested only when LedModuleBeta is above
				// this threshold; its handler checks the same condition again.
				if (LedModuleBeta > (int)Constants.LedModuleBeta.UseDiagnosticsLedModuleTempSteadyStateBinAddress)
				{
					ReadMemoryBank((ushort)Constants.Mb.DiagnosticsLed, HISTOGRAM_MODULE_TEMP_STEADY_STATE_BINS_ADDR, (byte)Constants.Lengths.ExtremeHighLenghts, HandleHistogramModuleTempSteadyState, node);
				}
			}
		}

		protected void HandleHistogramDriverTempStartUp(CommunicationMessage message)
		{
			var status = FeatureAvailable(message.Data);
			if (status)
			{
				var binRanges = DiagnosticsUtility.GetStartUpDriverBinRanges(DiagnosticsBinSetNumber, _isOutdoor);
				this.ListDiagnosticsValues.Add(new ListDiagnosticsValue()
				{
					DisplayName = DiagnosticsTextResource.StartupDriverTemperatureHistogram,
					DisplayUnit = DiagnosticsTextResource.Unit.DegreesCelsius,
					ListItems = BuildBinValues(message.Data, (int)Constants.Offsets.LowOffsets, (int)Constants.Lengths.HighLengths, binRanges)
				});
			}
		}

		protected void HandleHistogramModuleTempSteadyState(CommunicationMessage message)
		{
			var status = FeatureAvailable(message.Data);
			if (status)
			{
				// With an unchanged bin set the reply is dropped and no list is added.
				if (DiagnosticsBinSetNumber == (int)Constants.BinSetNumbers.NotChanged)
				{
					return;
				}

				var binRanges = DiagnosticsUtility.GetSteadyStateModuleBinRangesOutdoor(DiagnosticsBinSetNumber, _isOutdoor);
				if (LedModuleBeta <= (int)Constants.LedModuleBeta.UseDiagnosticsLedModuleTempSteadyStateBinAddress)
				{
					return;
				}

				// Even after a successful read, nothing is shown unless LedModuleR is above its
				// threshold as well.
				if (LedModuleR <= (int)Constants.LedModuleR.UseNewModuleTemperatureHistograms)
				{
					return;
				}

				this.ListDiagnosticsValues.Add(new ListDiagnosticsValue()
				{
					DisplayName = DiagnosticsTextResource.SteadyStateLedModuleTemperatureHistogram,
					ListItems = BuildBinValues(message.Data, (int)Constants.Offsets.LowOffsets, (int)Constants.Lengths.ExtremeHighLenghts, binRanges)
				});
			}
		}

		protected void HandleHistogramDriverTempSteadyState(CommunicationMessage message)
		{
			var status = FeatureAvailable(message.Data);
			if (status)
			{
				var binRanges = DiagnosticsUtility.GetSteadyStateDriverBinRangesOutdoor(DiagnosticsBinSetNumber, _isOutdoor);
				this.ListDiagnosticsValues.Add(new ListDiagnosticsValue()
				{
					DisplayName = DiagnosticsTextResource.SteadyStateDriverTemperatureHistogram,
					DisplayUnit = DiagnosticsTextResource.Unit.DegreesCelsius,
					ListItems = BuildBinValues(message.Data, (int)Constants.Offsets.LowOffsets, (int)Constants.Lengths.ExtremeHighLenghts, binRanges)
				});
			}
		}

		protected void HandleHistogramLedCurrent(CommunicationMessage message)
		{
			var status = FeatureAvailable(message.Data);
			if (status)
			{
				// The flag is checked again here because ReadHistogramValues and this handler are
				// separate steps.
				if (!CanCreateLedCurrentHistogram)
				{
					return;
				}

				// Bin edges scale with the device's maximum nominal current, so identical raw
				// counts can land in different current ranges on different devices.
				var binRanges = DiagnosticsUtility.GetLedCurrentBinRanges(DiagnosticsBinSetNumber, MaximumNominalCurrent);
				this.ListDiagnosticsValues.Add(new ListDiagnosticsValue()
				{
					DisplayName = DiagnosticsTextResource.LedModuleCurrentHistogram,
					DisplayUnit = DiagnosticsTextResource.Unit.MilliAmps,
					ListItems = BuildBinValues(message.Data, (int)Constants.Offsets.LowOffsets, (int)Constants.Lengths.HighLengths, binRanges)
				});
			}
		}

		protected void HandleHistogramLedVoltage(CommunicationMessage message)
		{
			var status = FeatureAvailable(message.Data);
			if (status)
			{
				if (!CanCreateLedVoltageHistogram)
				{
					return;
				}

				// Bin edges depend on MaximumLedVoltage as well as the bin set number.
				var binRanges = DiagnosticsUtility.GetLedVoltageBinRanges(DiagnosticsBinSetNumber, MaximumLedVoltage);
				this.ListDiagnosticsValues.Add(new ListDiagnosticsValue()
				{
					DisplayName = DiagnosticsTextResource.LampVoltageHistogram,
					DisplayUnit = DiagnosticsTextResource.Unit.Volts,
					ListItems = BuildBinValues(message.Data, (int)Constants.Offsets.LowOffsets, (int)Constants.Lengths.HighLengths, binRanges)
				});
			}
		}

		protected void HandleHistogramMainVoltage(CommunicationMessage message)
		{
			var status = FeatureAvailable(message.Data);
			if (status)
			{
				if (!CanCreateMainsVoltageHistogram)
				{
					return;
				}

				// Mains bins are built from five voltage limits: starting, nominal low and high,
				// and performance low and high.
				var binRanges = DiagnosticsUtility.GetMainsVoltageBinRangesForLimits(DiagnosticsBinSetNumber, MainsStartingVoltage, MainsNominalLowVoltage, MainsNominalHighVoltage, MainsPerformanceLowVoltage, MainsPerformanceHighVoltage);
				this.ListDiagnosticsValues.Add(new ListDiagnosticsValue()
				{
					DisplayName = DiagnosticsTextResource.MainsVoltageHistogram,
					DisplayUnit = DiagnosticsTextResource.Unit.Volts,
					ListItems = BuildBinValues(message.Data, (int)Constants.Offsets.LowOffsets, (int)Constants.Lengths.HighLengths, binRanges)
				});
			}
		}
	}
}
