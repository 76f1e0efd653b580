using CommLayer;
using CommLayerInterface;
using DeviceLayerInterface;
using FeatureGenerics;
using FeatureGenerics.Scripts;
using NetworkLayout;
using System;
using System.Collections.Generic;
using System.Linq;
using Utility;

namespace FeatureDiagnostics
{
    /// <summary>
    /// Subclasses supply ReadSpecificDiagnostics. The shared read helpers fill the protected
    /// properties that the derived classes use to build histograms.
    /// </summary>
    public abstract class DiagnosticsScript : FeatureScript
    {
        // The maximum memory bank number for an MTP (Multi Time Programmable) MCU.
        private const ushort MTP_MB = 0xCF06; //52998;

        // The LED product properties memory bank number for an MTP (Multi Time Programmable) MCU.
        private const ushort LED_PRODUCT_PROPERTIES_MB = 0xCF3A; //53042;

        // The NTC_CHARACTERISTICS_ADDRESS (Memory Address).
        private const byte NTC_CHARACTERISTICS_ADDRESS = 0x0D;

        // The CURRENT_AND_VOLTAGE_ADDRESS (Memory Address).
        private const byte CURRENT_AND_VOLTAGE_ADDRESS = 0x06;

        // The HISTOGRAM_CONFIGURATION_ADDRESS (Memory Address).
        private const byte HISTOGRAM_CONFIGURATION_ADDRESS = 0x16;

        // Value to be interpreted as not available.
        private const int FEATURE_NOT_AVAILABLE_VALUE_PER_BYTE = 0xFF;

        // Byte layout of the diagnostics values: words are sent high byte first.
        protected const byte HIGHER_BYTE_IN_WORD = 0;
        protected const byte LOWER_BYTE_IN_WORD = 1;
        protected const byte REQUEST_MSG_BYTE_LENGTH = 2;
        protected const byte PAIRED_VALUE_ADDR_OFFSET = 4;

        protected DiagnosticsScript(ICommunicationManager commManager)
            : base(commManager)
        {
            SingleDiagnosticsValues = new List<SingleDiagnosticsValue>();
            TimeDiagnosticsValues = new List<TimeDiagnosticsValue>();
            BitDiagnosticsValues = new List<BitDiagnosticsValue>();
            ListDiagnosticsValues = new List<ListDiagnosticsValue>();
        }

        /// <summary>
        /// Gets or sets the driver Beta value.
        /// </summary>
        /// <value>The driver Beta value.</value>
        protected int? DriverBeta { get; private set; }

        /// <summary>
        /// Gets or sets the driver _R25.
        /// </summary>
        /// <value>The driver _R25.</value>
        protected int? DriverR { get; private set; }

        /// <summary>
        /// Gets or sets the diagnostics bin set number.
        /// </summary>
        /// <value>The diagnostics bin set number.</value>
        protected int? DiagnosticsBinSetNumber { get; private set; }

        /// <summary>
        /// Gets or sets the mains starting voltage.
        /// </summary>
        /// <value>The mains starting voltage.</value>
        protected int? MainsStartingVoltage { get; set; }

        /// <summary>
        /// Gets or sets the mains nominal low voltage.
        /// </summary>
        /// <value>The mains nominal low voltage.</value>
        protected int? MainsNominalLowVoltage { get; set; }

        /// <summary>
        /// Gets or sets the mains nominal high voltage.
        /// </summary>
        /// <value>The mains nominal high voltage.</value>
        protected int? MainsNominalHighVoltage { get; set; }

        /// <summary>
        /// Gets or sets the mains performance low voltage.
        /// </summary>
        /// <value>The mains performance low voltage.</value>
        protected int? MainsPerformanceLowVoltage { get; set; }

        /// <summary>
        /// Gets or sets the mains performance high voltage.
        /// </summary>
        /// <value>The mains performance high voltage.</value>
        protected int? MainsPerformanceHighVoltage { get; set; }

        /// <summary>
        /// Whether sufficient data is available to show the mains voltage histogram.
        /// </summary>
        protected bool CanCreateMainsVoltageHistogram { get; set; }

        /// <summary>
        /// Whether sufficient data is available to show the driver temperature histograms.
        /// </summary>
        protected bool CanCreateDriverTemperatureHistogram { get; set; }

        /// <summary>
        /// Whether sufficient data is available to show the current histogram.
        /// </summary>
        protected bool CanCreateLedCurrentHistogram { get; set; }

        /// <summary>
        /// Whether sufficient data is available to show the LED voltage histogram.
        /// </summary>
        protected bool CanCreateLedVoltageHistogram { get; set; }

        /// <summary>
        /// Gets or sets the beta value for the LED module.
        /// </summary>
        /// <value>The beta value.</value>
        protected int LedModuleBeta { get; set; }

        /// <summary>
        /// Gets or sets the _R25 value for the LED module.
        /// </summary>
        /// <value>The _R25.</value>
        protected int LedModuleR { get; set; }

        /// <summary>
        /// Gets or sets the maximum nominal current.
        /// </summary>
        /// <value>The maximum nominal current.</value>
        protected int? MaximumNominalCurrent { get; set; }

        /// <summary>
        /// Gets or sets the maximum LED voltage.
        /// </summary>
        /// <value>The maximum LED voltage.</value>
        protected int? MaximumLedVoltage { get; set; }

        /// <summary>
        /// List of single diagnostics values.
        /// </summary>
        protected IList<SingleDiagnosticsValue> SingleDiagnosticsValues { get; set; }

        /// <summary>
        /// List of time diagnostics values.
        /// </summary>
        protected IList<TimeDiagnosticsValue> TimeDiagnosticsValues { get; set; }

        /// <summary>
        /// List of bit diagnostics values.
        /// </summary>
        protected IList<BitDiagnosticsValue> BitDiagnosticsValues { get; set; }

        /// <summary>
        /// List of list diagnostics values.
        /// </summary>
        protected IList<ListDiagnosticsValue> ListDiagnosticsValues { get; set; }

        /// <summary>
        /// Merges all collections of <see cref="DiagnosticsValue"/>s into one collection.
        /// </summary>
        /// <returns>The merged collection.</returns>
        internal IList<DiagnosticsValue> GetAllDiagnosticsValues()
        {
            // Sized up front to the combined count so that AddRange does not need to grow the
            // list.
            var diagnosticsValues = new List<DiagnosticsValue>(
                SingleDiagnosticsValues.Count +
                TimeDiagnosticsValues.Count +
                BitDiagnosticsValues.Count +
                ListDiagnosticsValues.Count);

            // The result is ordered single, time, bit, then list values.
            diagnosticsValues.AddRange(SingleDiagnosticsValues);
            diagnosticsValues.AddRange(TimeDiagnosticsValues);
            diagnosticsValues.AddRange(BitDiagnosticsValues);
            diagnosticsValues.AddRange(ListDiagnosticsValues);

            return diagnosticsValues;
        }

        /// <summary>
        /// Clears all diagnostics before reading a new device.
        /// </summary>
        internal void ReloadDiagnostics(NetworkNode node)
        {
            // Clearing happens before ReadSpecificDiagnostics so that values from a previous
            // device never mix with the new device's values.
            SingleDiagnosticsValues.Clear();
            BitDiagnosticsValues.Clear();
            TimeDiagnosticsValues.Clear();
            ListDiagnosticsValues.Clear();

            // Beta and R are reset because ProcessNtcCharacteristicsResponse sets them only on a
            // matching reply. Without the reset, a previous device's values would carry over.
            LedModuleBeta = 0; //Set default values.
            LedModuleR = 0; //Set default values.

            // Driver parameters, LED limits, mains voltages and the histogram flags are not reset
            // here. They keep whatever the setters or earlier reads left.
            ReadSpecificDiagnostics(node);
        }

        /// <summary>
        /// Called to read the diagnostics values that are specific to the given feature implementation.
        /// </summary>
        protected abstract void ReadSpecificDiagnostics(NetworkNode node);

        /// <summary>
        /// Sets the D_Beta and D_R i.e. the driver's beta and resistance values.
        /// </summary>
        internal void SetDriverParameters(int? betaValue, int? resistanceValue)
        {
            DriverBeta = betaValue;
            DriverR = resistanceValue;
        }

        /// <summary>
        /// Sets the maximum current and maximum voltage to recalculate driver diagnostics correctly.
        /// </summary>
        internal void SetLedLimits(int? maximumNominalCurrent, int? maximumLedVoltage)
        {
            MaximumNominalCurrent = maximumNominalCurrent;
            MaximumLedVoltage = maximumLedVoltage;
        }

        /// <summary>
        /// Sets the mains diagnostics data that was read from the driver.
        /// </summary>
        internal void SetMainsVoltages(int? binSetValue, int? mainsStartingVoltage, int? mainsNominalLowVoltage,
            int? mainsNominalHighVoltage, int? mainsPerformanceLowVoltage, int? mainsPerformanceHighVoltage)
        {
            DiagnosticsBinSetNumber = binSetValue;
            MainsStartingVoltage = mainsStartingVoltage;
            MainsNominalLowVoltage = mainsNominalLowVoltage;
            MainsNominalHighVoltage = mainsNominalHighVoltage;
            MainsPerformanceLowVoltage = mainsPerformanceLowVoltage;
            MainsPerformanceHighVoltage = mainsPerformanceHighVoltage;
        }

        /// <summary>
        /// Converts byte array of driver data read as histogram bin value to list of <see cref="DiagnosticsValueListItem"/>s.
        /// </summary>
        internal List<DiagnosticsValueListItem> BuildBinValues(byte[] driverData, int numberOfBins, int numberOfBytesInBin, List<HistogramBinRange> displayableBinRanges)
        {
            var driverDiagnosticsValues = new List<DiagnosticsValueListItem>();

            for (var i = 0; i < numberOfBins; i++)
            {
                var driverDiagnosticsValue = new DiagnosticsValueListItem
                {
                    DisplayName = GetBinRangeDescription(displayableBinRanges[i]),
                };

                var bytes = new byte[numberOfBytesInBin];
                // Bin i starts at byte offset i * numberOfBytesInBin. With 2-byte bins, bin 3
                // reads bytes 6 and 7. driverData must hold at least numberOfBins *
                // numberOfBytesInBin bytes, or Array.Copy throws.
                Array.Copy(driverData, i * numberOfBytesInBin, bytes, 0, numberOfBytesInBin);

                // The unsigned value is cast to int, so with four-byte bins a value above
                // int.MaxValue becomes negative, because the cast is unchecked by default.
                driverDiagnosticsValue.DriverValue = (int)Conversion.ToUInt(bytes);
                driverDiagnosticsValues.Add(driverDiagnosticsValue);
            }

            return driverDiagnosticsValues;
        }

        /// <summary>
        /// Reads the NTC characteristics.
        /// </summary>
        protected void ReadNtcCharacteristics(NetworkNode node)
        {
            // Reads 4 bytes at the NTC address of the LED product properties bank.
            // ProcessNtcCharacteristicsResponse handles the reply.
            ReadMemoryBank(LED_PRODUCT_PROPERTIES_MB, NTC_CHARACTERISTICS_ADDRESS, 4, ProcessNtcCharacteristicsResponse, node);
        }

        /// <summary>
        /// Reads the device properties.
        /// </summary>
        protected void ReadDeviceProperties(NetworkNode node)
        {
            // The memory bank is read only when SetLedLimits left either limit null. When both are
            // already known, the histograms are enabled without a read, and the known values are
            // not overwritten.
            if (MaximumNominalCurrent == null || MaximumLedVoltage == null)
            {
                ReadMemoryBank(MTP_MB, CURRENT_AND_VOLTAGE_ADDRESS, 4, ProcessDevicePropertiesResponse, node);
            }
            else
            {
                CanCreateLedCurrentHistogram = true;
                CanCreateLedVoltageHistogram = true;
            }
        }

        /// <summary>
        /// Reads the device histogram properties.
        /// </summary>
        protected void ReadDeviceHistogramProperties(NetworkNode node)
        {
            // The mains values are read from the MTP memory bank only when the converter's values
            // are all 0xFF. Otherwise the converter's values are taken as enough for the mains
            // voltage histogram.
            if (!FeatureAvailable(GetMainVoltageValuesFromConverter()))
            {
                ReadMemoryBank(MTP_MB, HISTOGRAM_CONFIGURATION_ADDRESS, 11, ProcessDeviceHistogramPropertiesResponse, node);
            }
            else
            {
                CanCreateMainsVoltageHistogram = true;
            }
        }

        /// <summary>
        /// The mains voltages set from the converter (SetMainsVoltages), one byte each: a value not set
        /// reads as not available.
        /// </summary>
        private byte[] GetMainVoltageValuesFromConverter()
        {
            return new[] { MainsStartingVoltage, MainsNominalLowVoltage, MainsNominalHighVoltage, MainsPerformanceLowVoltage, MainsPerformanceHighVoltage }
                .Select(v => (byte)(v.HasValue ? 0 : FEATURE_NOT_AVAILABLE_VALUE_PER_BYTE)).ToArray();
        }

        /// <summary>
        /// Checks whether the feature is available, i.e. not every byte holds the not-available value.
        /// </summary>
        protected bool FeatureAvailable(byte[] data)
        {
            // True when at least one byte differs from 0xFF, so an all-0xFF block means the
            // feature is absent. An empty array gives false, because All is true on an empty
            // sequence.
            return !data.All(byteValues => byteValues.Equals(FEATURE_NOT_AVAILABLE_VALUE_PER_BYTE));
        }

        private string GetBinRangeDescription(HistogramBinRange binRange)
        {
            // A null lower bound marks the open first bin, labelled as at most the upper bound. A
            // null upper bound marks the open last bin, labelled as above the lower bound. When
            // both are null, only the first branch applies.
            if (binRange.LowerBound == null)
            {
                return string.Format(Strings.LessOrEqualText, binRange.UpperBound);
            }
            if (binRange.UpperBound == null)
            {
                return string.Format(Strings.GreaterThanText, binRange.LowerBound);
            }

            return string.Format(Strings.LocalizedText05, binRange.LowerBound, binRange.UpperBound);
        }

        private void ProcessDeviceHistogramPropertiesResponse(CommunicationMessage message)
        {
            // This handler also checks Result.OK. A failed or mismatched response leaves the
            // earlier mains values and the histogram flag unchanged.
            if (message.Result == Result.OK && message.Addr == HISTOGRAM_CONFIGURATION_ADDRESS)
            {
                CanCreateMainsVoltageHistogram = true;
                // Each value is a big-endian 16-bit pair, so bytes 0x01 and 0x2C give 300. The
                // 11-byte read gives five such pairs followed by a single bin set byte at index
                // 10.
                MainsStartingVoltage = (message.Data[0] << 8) | message.Data[1];
                MainsNominalLowVoltage = (message.Data[2] << 8) | message.Data[3];
                MainsNominalHighVoltage = (message.Data[4] << 8) | message.Data[5];
                MainsPerformanceLowVoltage = (message.Data[6] << 8) | message.Data[7];
                MainsPerformanceHighVoltage = (message.Data[8] << 8) | message.Data[9];
                DiagnosticsBinSetNumber = message.Data[10];
            }
        }

        private void ProcessNtcCharacteristicsResponse(CommunicationMessage message)
        {
            // Beta and R25 are two big-endian 16-bit values in a 4-byte block. If the address does
            // not match, they keep the zero defaults set by ReloadDiagnostics.
            if (message.Result == Result.OK && message.Addr == NTC_CHARACTERISTICS_ADDRESS)
            {
                LedModuleBeta = (message.Data[0] << 8) | message.Data[1];
                LedModuleR = (message.Data[2] << 8) | message.Data[3];
            }
        }

        private void ProcessDevicePropertiesResponse(CommunicationMessage message)
        {
            if (message.Result == Result.OK && message.Addr == CURRENT_AND_VOLTAGE_ADDRESS)
            {
                // Each flag is set together with its limit, so a histogram is only enabled once
                // its maximum is known.
                CanCreateLedCurrentHistogram = true;
                MaximumNominalCurrent = (message.Data[0] << 8) | message.Data[1];
                CanCreateLedVoltageHistogram = true;
                MaximumLedVoltage = (message.Data[2] << 8) | message.Data[3];
            }
        }
    }
}
