/*
 * Reads LED diagnostics from memory bank 0x2700 of a network node and turns the replies into
 * display values. ReadSpecificDiagnostics queues three steps through QueueActions: NTC
 * characteristics, then single values, then status bits. Each read names its reply handler.
 * HandleSingleValuesData dispatches on the reply address and decodes voltage, current,
 * temperatures and dim level into SingleDiagnosticsValues. HandleBitValuesData expands one status
 * byte into eight flags in BitDiagnosticsValues, and both handlers drop replies that
 * FeatureAvailable rejects.
 */
using CommLayer;
using CommLayerInterface;
using Languages;
using NetworkLayout;
using System;
using System.Collections;
using System.Collections.Generic;
using Utility;

namespace FeatureDiagnostics
{
	public class DiagnosticsLedSubset2ScriptV1 : DiagnosticsScript
	{
		private const ushort DIAGNOSTICS_MB = 0x2700;

		/// <summary>
		/// Each address constant is both the read offset and the case label that the handlers match
		/// against message.Addr, so changing one changes both.
		/// </summary>
		private const byte LED_VOLTAGE_ADDR = 0x0004;
		private const byte LED_CURRENT_ADDR = 0x0006;
		private const byte DRIVER_TEMPERATURE_ADDR = 0x0008;
		private const byte MODULE_TEMPERATURE_ADDR = 0x000A;
		private const byte MODULE_DIMLEVEL_ADDR = 0x000C;
		private const byte DIAGNOSTIC_STATUS_ADDR = 0x000D;

		public DiagnosticsLedSubset2ScriptV1(ICommunicationManager commManager) : base(commManager)
		{

		}

		public override List<ushort> UsedMemoryBanks()
		{
			return new List<ushort> { DIAGNOSTICS_MB };
		}

		protected override void ReadSpecificDiagnostics(NetworkNode node)
		{
			// The steps are passed in this order, with NTC characteristics first; the temperature
			// cases below convert with DriverBeta, DriverR, LedModuleBeta and LedModuleR.
			List<Action> actions = new List<Action>
			{
				() => ReadNtcCharacteristics(node),
				() => ReadSingleValues(node),
				() => ReadBitValues(node)
			};

			QueueActions(actions, Utility.FeatureSet.DiagnosticsLed.Values, ReadWriteStatus.Reading, node);
		}

		/// <summary>
		/// Issues five separate reads, and HandleSingleValuesData handles each reply by its
		/// address.
		/// </summary>
		protected virtual void ReadSingleValues(NetworkNode node)
		{
			ReadLedVoltage(node);
			ReadLedCurrent(node);
			ReadDriverTemperature(node);
			ReadModuleTemperature(node);
			ReadModuleDimLevel(node);
		}

		protected void ReadLedVoltage(NetworkNode node)
		{
			ReadMemoryBank(DIAGNOSTICS_MB, LED_VOLTAGE_ADDR, 2, HandleSingleValuesData, node);
		}

		protected void ReadLedCurrent(NetworkNode node)
		{
			ReadMemoryBank(DIAGNOSTICS_MB, LED_CURRENT_ADDR, 2, HandleSingleValuesData, node);
		}

		protected virtual void ReadDriverTemperature(NetworkNode node)
		{
			ReadMemoryBank(DIAGNOSTICS_MB, DRIVER_TEMPERATURE_ADDR, 2, HandleSingleValuesData, node);
		}

		protected virtual void ReadModuleTemperature(NetworkNode node)
		{
			ReadMemoryBank(DIAGNOSTICS_MB, MODULE_TEMPERATURE_ADDR, 2, HandleSingleValuesData, node);
		}

		protected virtual void ReadModuleDimLevel(NetworkNode node)
		{
			// The dim level is one byte, so only Data[0] is decoded.
			ReadMemoryBank(DIAGNOSTICS_MB, MODULE_DIMLEVEL_ADDR, 1, HandleSingleValuesData, node);
		}

		protected virtual void ReadBitValues(NetworkNode node)
		{
			// Two bytes are read, but the handler decodes only the second one.
			ReadMemoryBank(DIAGNOSTICS_MB, DIAGNOSTIC_STATUS_ADDR, 2, HandleBitValuesData, node);
		}

		protected virtual void HandleSingleValuesData(CommunicationMessage message)
		{
			if (!FeatureAvailable(message.Data))
				return;

			switch (message.Addr)
			{
				// Voltage and current are big-endian 16-bit values, so bytes 0x01 0x2C give 300.
				case LED_VOLTAGE_ADDR:
					SingleDiagnosticsValues.Add(new SingleDiagnosticsValue()
					{
						DisplayName = DiagnosticsTextResource.LedModuleVoltage,
						DisplayUnit = DiagnosticsTextResource.Unit.Volts,
						DriverValue = (message.Data[0] << 8) | message.Data[1]
					});
					break;

				case LED_CURRENT_ADDR:
					SingleDiagnosticsValues.Add(new SingleDiagnosticsValue()
					{
						DisplayName = DiagnosticsTextResource.LedModuleCurrent,
						DisplayUnit = DiagnosticsTextResource.Unit.MilliAmps,
						DriverValue = (message.Data[0] << 8) | message.Data[1]
					});
					break;

				case DRIVER_TEMPERATURE_ADDR:
					// The 16-bit raw reading goes to ConvertResistanceToTemperature with the
					// driver's beta and resistance fields, while the module case uses the module's
					// pair.
					int rawDriverTemperature = (message.Data[0] << 8) | message.Data[1];
					SingleDiagnosticsValues.Add(new SingleDiagnosticsValue()
					{
						DisplayName = DiagnosticsTextResource.DriverTemperature,
						DisplayUnit = DiagnosticsTextResource.Unit.DegreesCelsius,
						DriverValue = DiagnosticsUtility.ConvertResistanceToTemperature(rawDriverTemperature, DriverBeta, DriverR)
					});
					break;

				case MODULE_TEMPERATURE_ADDR:
					int rawModuleTemperature = (message.Data[0] << 8) | message.Data[1];
					SingleDiagnosticsValues.Add(new SingleDiagnosticsValue()
					{
						DisplayName = DiagnosticsTextResource.LedModuleTemperature,
						DisplayUnit = DiagnosticsTextResource.Unit.DegreesCelsius,
						DriverValue = DiagnosticsUtility.ConvertResistanceToTemperature(rawModuleTemperature, LedModuleBeta, LedModuleR)
					});
					break;

				case MODULE_DIMLEVEL_ADDR:
					// The raw byte is stored as the percentage without scaling, so it can range
					// from 0 to 255.
					SingleDiagnosticsValues.Add(new SingleDiagnosticsValue()
					{
						DisplayName = DiagnosticsTextResource.LedModuleDimLevel,
						DisplayUnit = DiagnosticsTextResource.Unit.Percent,
						DriverValue = message.Data[0]
					});
					break;

				// Any address not listed adds no value.
				default:
					break;
			}
		}

		protected virtual void HandleBitValuesData(CommunicationMessage message)
		{
			// Replies for an unavailable feature add no flags.
			if (!FeatureAvailable(message.Data))
				return;

			// The second byte of the 2-byte reply holds the eight status flags, and Data[0] is not
			// decoded here.
			byte startAddress = message.Data[1];
			// BitArray numbers bits from the least significant one, so 0x03 sets ShortCircuit and
			// OpenCircuit and leaves the other six false.
			BitArray statusBitfield = new BitArray(new byte[] { startAddress });

			// Every index from 0 to 7 has a case, so each accepted reply adds eight flags in bit
			// order, not in the order the cases are written, and the default is never reached.
			for (int bitIndex = 0; bitIndex < statusBitfield.Count; bitIndex++)
			{
				switch (bitIndex)
				{
					case 0:					// ShortCircuit
						BitDiagnosticsValues.Add(new BitDiagnosticsValue()
						{
							DisplayName = DiagnosticsTextResource.ShortCircuit,
							DriverValue = statusBitfield[bitIndex]
						});
						break;
					case 1:					// OpenCircuit
						BitDiagnosticsValues.Add(new BitDiagnosticsValue()
						{
							DisplayName = DiagnosticsTextResource.OpenCircuit,
							DriverValue = statusBitfield[bitIndex]
						});
						break;
					case 5:					// MainsTooHigh
						BitDiagnosticsValues.Add(new BitDiagnosticsValue()
						{
							DisplayName = DiagnosticsTextResource.MainsTooHigh,
							DriverValue = statusBitfield[bitIndex]
						});
						break;
					case 6:					// MainsTooLow
						BitDiagnosticsValues.Add(new BitDiagnosticsValue()
						{
							DisplayName = DiagnosticsTextResource.MainsTooLow,
							DriverValue = statusBitfield[bitIndex]
						});
						break;
					case 3:					// Light Reduction Active
						BitDiagnosticsValues.Add(new BitDiagnosticsValue()
						{
							DisplayName = DiagnosticsTextResource.ModuleLightReductionActive,
							DriverValue = statusBitfield[bitIndex]
						});
						break;
					case 2:					// NTC Missing
						BitDiagnosticsValues.Add(new BitDiagnosticsValue()
						{
							DisplayName = DiagnosticsTextResource.ModuleNtcMissing,
							DriverValue = statusBitfield[bitIndex]
						});
						break;
					case 7:					// Start Fade Up active
						BitDiagnosticsValues.Add(new BitDiagnosticsValue()
						{
							DisplayName = DiagnosticsTextResource.StartFadeUpActive,
							DriverValue = statusBitfield[bitIndex]
						});
						break;
					case 4:					// Module Temperature too High
						BitDiagnosticsValues.Add(new BitDiagnosticsValue()
						{
							DisplayName = DiagnosticsTextResource.ModuleTemperatureTooHigh,
							DriverValue = statusBitfield[bitIndex]
						});
						break;
					default:
						break;
				}
			}
		}
	}
}
