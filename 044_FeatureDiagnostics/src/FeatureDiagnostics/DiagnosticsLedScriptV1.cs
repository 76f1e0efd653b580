/*
 * Reads LED-driver diagnostics from a single memory bank on a network node and turns each reply
 * into display entries: counters, 32-bit on-times, temperatures, status flags and histograms.
 * ReadSpecificDiagnostics queues six read groups through the base class. Each group issues
 * ReadMemoryBank requests that name a callback, and each callback works out which value it
 * received from message.Addr. Handlers append to the shared SingleDiagnosticsValues,
 * TimeDiagnosticsValues, BitDiagnosticsValues and ListDiagnosticsValues collections. Temperature
 * and histogram conversion relies on calibration and configuration properties such as DriverBeta,
 * LedModuleR, DiagnosticsBinSetNumber and MaximumNominalCurrent, which this class reads but never
 * sets.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using CommLayer;
using CommLayerInterface;
using NetworkLayout;
using Utility;

namespace FeatureDiagnostics
{

    /// <summary>
    /// Specialises DiagnosticsScript for one bank layout. It contributes the addresses and the
    /// decoding, while request queuing and result storage come from the base class.
    /// </summary>
    public class DiagnosticsLedScriptV1 : DiagnosticsScript
    {

        /// <summary>
        /// The only bank this script reads. Every ReadMemoryBank call below passes it, and
        /// UsedMemoryBanks reports it.
        /// </summary>
        private const ushort DIAGNOSTICS_MB = 53005;
        /// <summary>
        /// Offsets are byte addresses within the bank. Word-sized values sit two bytes apart (for
        /// example 14, 16, 18, 20), while the two on-time values at 6 and 10 each span four bytes.
        /// </summary>
        private const byte SYSTEM_STARTS_ADDR = 4;
        private const byte SYSTEM_ON_TIME_ADDR = 6;
        private const byte LAMP_ON_TIME_ADDR = 10;
        private const byte ABS_TEMP_DRIVER_MAX_ADDR = 14;
        private const byte ABS_TEMP_DRIVER_MIN_ADDR = 16;
        private const byte ABS_TEMP_MODULE_MAX_ADDR = 18;
        private const byte ABS_TEMP_MODULE_MIN_ADDR = 20;
        private const byte OVERVOLTAGE_COUNT_ADDR = 22;
        private const byte LED_VOLTAGE_ADDR = 24;
        private const byte LED_CURRENT_ADDR = 26;
        private const byte DRIVER_TEMPERATURE_ADDR = 28;
        private const byte MODULE_TEMPERATURE_ADDR = 30;
        /// <summary>
        /// The dim level at 32 is a single byte, since the status starts at 33. The status occupies
        /// 33 to 34 because the first histogram starts at 35.
        /// </summary>
        private const byte MODULE_DIMLEVEL_ADDR = 32;
        private const byte DIAGNOSTIC_STATUS_ADDR = 33;
        /// <summary>
        /// The histogram blocks are contiguous when each start is added to the length read in
        /// ReadHistogramValues. For example, 35 + 24 = 59, 59 + 12 = 71, 71 + 12 = 83, 83 + 24 =
        /// 107, and 107 + 16 = 123. The mains block then ends at 123 + 24 = 147.
        /// </summary>
        private const byte HISTOGRAM_DRIVER_TEMP_STARTUP_BINS_ADDR = 35;
        private const byte HISTOGRAM_MODULE_TEMP_STEADY_STATE_BINS_ADDR = 59;
        private const byte HISTOGRAM_DRIVER_TEMP_STEADY_STATE_BINS_ADDR = 71;
        private const byte HISTOGRAM_LED_CURRENT_BINS_ADDR = 83;
        private const byte HISTOGRAM_LED_VOLTAGE_BINS_ADDR = 107;
        private const byte HISTOGRAM_MAINS_VOLTAGE_BINS_ADDR = 123;

        /// <summary>
        /// Used only as fallbacks in HandleHistogramModuleTempSteadyState when LedModuleBeta is
        /// zero.
        /// </summary>
        private const int BETA_VALUE = 3700; //B25/85 for R0 = 15 kOhm
        /// <summary>
        /// Fallback for LedModuleR when it is zero, again only for the steady-state module
        /// histogram.
        /// </summary>
        private const int RESISTANCE_VALUE = 15000;

        /// <summary>
        /// Holds no state of its own and hands the communication manager to the base class, which
        /// performs the actual reads.
        /// </summary>
        public DiagnosticsLedScriptV1(ICommunicationManager commManager)
            : base(commManager)
        {
        }

        /// <summary>
        /// Returns a new single-element list on each call, so callers may modify it without
        /// affecting the script.
        /// </summary>
        public override List<ushort> UsedMemoryBanks()
        {
            return new List<ushort>() { DIAGNOSTICS_MB };
        }
        /// <summary>
        /// Packs the read groups as deferred actions so that QueueActions, not this method, decides
        /// when they run. Nothing is read at the moment this method is called.
        /// </summary>
        protected override void ReadSpecificDiagnostics(NetworkNode node)
        {
            List<Action> actions = null;

            // The device-property and NTC-characteristic reads are listed ahead of the reads whose
            // handlers use DriverBeta, DriverR, LedModuleBeta and LedModuleR for temperature
            // conversion.
            actions = new List<Action>() {
                    () => ReadDeviceProperties(node),
                    () => ReadNtcCharacteristics(node),
                    () => ReadSingleValues(node),
                    () => ReadTimeValues(node),
                    () => ReadBitValues(node),
                    () => ReadHistogramValues(node)
            };

            // The whole batch is tagged with the DiagnosticsLed feature values and the
            // AlwaysReadAfterWrite status for this node.
            QueueActions(actions, FeatureSet.DiagnosticsLed.Values, ReadWriteStatus.AlwaysReadAfterWrite, node);
        }

        /// <summary>
        /// Issues eleven separate requests, all routed to HandleSingleValuesData. The shared
        /// callback can tell them apart only because each reply carries its own Addr.
        /// </summary>
        protected void ReadSingleValues(NetworkNode node)
        {
            ReadMemoryBank(DIAGNOSTICS_MB, LED_VOLTAGE_ADDR, REQUEST_MSG_BYTE_LENGTH, HandleSingleValuesData, node);
            ReadMemoryBank(DIAGNOSTICS_MB, LED_CURRENT_ADDR, REQUEST_MSG_BYTE_LENGTH, HandleSingleValuesData, node);
            ReadMemoryBank(DIAGNOSTICS_MB, DRIVER_TEMPERATURE_ADDR, REQUEST_MSG_BYTE_LENGTH, HandleSingleValuesData, node);
            ReadMemoryBank(DIAGNOSTICS_MB, MODULE_TEMPERATURE_ADDR, REQUEST_MSG_BYTE_LENGTH, HandleSingleValuesData, node);
            ReadMemoryBank(DIAGNOSTICS_MB, MODULE_DIMLEVEL_ADDR, REQUEST_MSG_BYTE_LENGTH, HandleSingleValuesData, node);
            ReadMemoryBank(DIAGNOSTICS_MB, ABS_TEMP_DRIVER_MAX_ADDR, REQUEST_MSG_BYTE_LENGTH, HandleSingleValuesData, node);
            ReadMemoryBank(DIAGNOSTICS_MB, ABS_TEMP_DRIVER_MIN_ADDR, REQUEST_MSG_BYTE_LENGTH, HandleSingleValuesData, node);
            ReadMemoryBank(DIAGNOSTICS_MB, ABS_TEMP_MODULE_MAX_ADDR, REQUEST_MSG_BYTE_LENGTH, HandleSingleValuesData, node);
            ReadMemoryBank(DIAGNOSTICS_MB, ABS_TEMP_MODULE_MIN_ADDR, REQUEST_MSG_BYTE_LENGTH, HandleSingleValuesData, node);
            ReadMemoryBank(DIAGNOSTICS_MB, SYSTEM_STARTS_ADDR, REQUEST_MSG_BYTE_LENGTH, HandleSingleValuesData, node);
            ReadMemoryBank(DIAGNOSTICS_MB, OVERVOLTAGE_COUNT_ADDR, REQUEST_MSG_BYTE_LENGTH, HandleSingleValuesData, node);
        }

        /// <summary>
        /// Each request length is PAIRED_VALUE_ADDR_OFFSET rather than REQUEST_MSG_BYTE_LENGTH. The
        /// handler reads bytes at HIGHER_BYTE_IN_WORD + 2 and LOWER_BYTE_IN_WORD + 2, so a reply
        /// has to reach that far.
        /// </summary>
        protected void ReadTimeValues(NetworkNode node)
        {
            ReadMemoryBank(DIAGNOSTICS_MB, SYSTEM_ON_TIME_ADDR, PAIRED_VALUE_ADDR_OFFSET, HandleTimeValuesData, node);
            ReadMemoryBank(DIAGNOSTICS_MB, LAMP_ON_TIME_ADDR, PAIRED_VALUE_ADDR_OFFSET, HandleTimeValuesData, node);
        }

        /// <summary>
        /// Requests only the status word. HandleBitValuesData expands it into eight flags.
        /// </summary>
        protected void ReadBitValues(NetworkNode node)
        {
            ReadMemoryBank(DIAGNOSTICS_MB, DIAGNOSTIC_STATUS_ADDR, REQUEST_MSG_BYTE_LENGTH, HandleBitValuesData, node);
        }


        /// <summary>
        /// Each length is the byte size of its block, and it equals the product of the two numeric
        /// arguments later passed to BuildBinValues for the same histogram. For example, 24 = 6 ×
        /// 4, 12 = 6 × 2 and 16 = 4 × 4.
        /// </summary>
        protected void ReadHistogramValues(NetworkNode node)
        {
            ReadMemoryBank(DIAGNOSTICS_MB, HISTOGRAM_LED_VOLTAGE_BINS_ADDR, 16, HandleHistogramLedVoltage, node);
            ReadMemoryBank(DIAGNOSTICS_MB, HISTOGRAM_LED_CURRENT_BINS_ADDR, 24, HandleHistogramLedCurrent, node);
            ReadMemoryBank(DIAGNOSTICS_MB, HISTOGRAM_DRIVER_TEMP_STARTUP_BINS_ADDR, 24, HandleHistogramDriverTempStartUp, node);
            ReadMemoryBank(DIAGNOSTICS_MB, HISTOGRAM_MODULE_TEMP_STEADY_STATE_BINS_ADDR, 12, HandleHistogramModuleTempSteadyState, node);
            ReadMemoryBank(DIAGNOSTICS_MB, HISTOGRAM_DRIVER_TEMP_STEADY_STATE_BINS_ADDR, 12, HandleHistogramDriverTempSteadyState, node);
            ReadMemoryBank(DIAGNOSTICS_MB, HISTOGRAM_MAINS_VOLTAGE_BINS_ADDR, 24, HandleHistogramMainVoltage, node);
        }

        /// <summary>
        /// Builds a 32-bit count from two consecutive words and stores it with the time unit. The
        /// two address checks are independent ifs, but the addresses differ, so at most one entry
        /// is added per reply.
        /// </summary>
        protected void HandleTimeValuesData(CommunicationMessage message)
        {
            // A reply that fails FeatureAvailable adds nothing, so the entry is simply missing
            // from TimeDiagnosticsValues.
            if (FeatureAvailable(message.Data))
            {
                if (message.Addr == SYSTEM_ON_TIME_ADDR)
                {
                    // The first word supplies the upper 16 bits and the second word the lower 16
                    // bits. For example, bytes 0x00, 0x01 followed by 0x02, 0x03 give 0x00010203 =
                    // 66051. Casting to uint before the 24-bit shift keeps a high byte of 0x80 or
                    // more from producing a negative int.
                    uint driverValue =
                        ((uint)message.Data[HIGHER_BYTE_IN_WORD] << 24) |
                        ((uint)message.Data[LOWER_BYTE_IN_WORD] << 16) |
                        ((uint)message.Data[HIGHER_BYTE_IN_WORD + 2] << 8) |
                        message.Data[LOWER_BYTE_IN_WORD + 2];

                    TimeDiagnosticsValues.Add(
                        new TimeDiagnosticsValue
                        {
                            DisplayName = DiagnosticsTextResource.SystemOnTime,
                            DisplayUnit = DiagnosticsTextResource.Unit.Time,
                            DriverValue = driverValue,
                        });
                }

                // Uses the same byte order as the system on-time but is labelled ModuleOnTime.
                if (message.Addr == LAMP_ON_TIME_ADDR)
                {
                    uint driverValue =
                    ((uint)message.Data[HIGHER_BYTE_IN_WORD] << 24) |
                    ((uint)message.Data[LOWER_BYTE_IN_WORD] << 16) |
                    ((uint)message.Data[HIGHER_BYTE_IN_WORD + 2] << 8) |
                    message.Data[LOWER_BYTE_IN_WORD + 2];

                    TimeDiagnosticsValues.Add(
                        new TimeDiagnosticsValue
                        {
                            DisplayName = DiagnosticsTextResource.ModuleOnTime,
                            DisplayUnit = DiagnosticsTextResource.Unit.Time,
                            DriverValue = driverValue,
                        });
                }	
            } 
        }

        /// <summary>
        /// Decodes one 16-bit word per reply and adds one SingleDiagnosticsValue. Raw counts are
        /// stored as read, while temperature words go through ConvertResistanceToTemperature.
        /// </summary>
        protected void HandleSingleValuesData(CommunicationMessage message)
        {
            if (FeatureAvailable(message.Data))
            {
                int driverData;

                // The recorded minimum and maximum temperature addresses are not listed here. They
                // reach the default branch and are handled by
                // HandleAbsTemperatureSingleValuesData.
                switch (message.Addr)
                {
                    case SYSTEM_STARTS_ADDR:
                        // The high byte is shifted above the low byte. For example, 0x01 and 0x2C
                        // give 256 + 44 = 300 starts. The result stays within 0 to 65535.
                        SingleDiagnosticsValues.Add(
                            new SingleDiagnosticsValue
                            {
                                DisplayName = DiagnosticsTextResource.SystemStarts,
                                DriverValue = (message.Data[HIGHER_BYTE_IN_WORD] << 8) | message.Data[LOWER_BYTE_IN_WORD],
                            });
                        break;

                    case OVERVOLTAGE_COUNT_ADDR:
                        SingleDiagnosticsValues.Add(
                            new SingleDiagnosticsValue
                            {
                                DisplayName = DiagnosticsTextResource.MainsOvervoltageCount,
                                DriverValue = (message.Data[HIGHER_BYTE_IN_WORD] << 8) | message.Data[LOWER_BYTE_IN_WORD],
                            });
                        break;

                    case LED_VOLTAGE_ADDR:
                        SingleDiagnosticsValues.Add(
                            new SingleDiagnosticsValue
                            {
                                DisplayName = DiagnosticsTextResource.LedModuleVoltage,
                                DisplayUnit = DiagnosticsTextResource.Unit.Volts,
                                DriverValue = (message.Data[HIGHER_BYTE_IN_WORD] << 8) | message.Data[LOWER_BYTE_IN_WORD],
                            });
                        break;

                    case LED_CURRENT_ADDR:
                        SingleDiagnosticsValues.Add(
                            new SingleDiagnosticsValue
                            {
                                DisplayName = DiagnosticsTextResource.LedModuleCurrent,
                                DisplayUnit = DiagnosticsTextResource.Unit.MilliAmps,
                                DriverValue = (message.Data[HIGHER_BYTE_IN_WORD] << 8) | message.Data[LOWER_BYTE_IN_WORD],
                            });
                        break;

                    case DRIVER_TEMPERATURE_ADDR:
                        // The raw word is passed to the conversion together with the driver
                        // calibration (DriverBeta, DriverR). The module case below uses the LED
                        // module calibration instead.
                        driverData = (message.Data[HIGHER_BYTE_IN_WORD] << 8) | message.Data[LOWER_BYTE_IN_WORD];

                        SingleDiagnosticsValues.Add(
                            new SingleDiagnosticsValue
                            {
                                DisplayName = DiagnosticsTextResource.DriverTemperature,
                                DisplayUnit = DiagnosticsTextResource.Unit.DegreesCelsius,
                                DriverValue = DiagnosticsUtility.ConvertResistanceToTemperature(driverData, DriverBeta, DriverR)
                            });
                        break;

                    case MODULE_TEMPERATURE_ADDR:
                        driverData = (message.Data[HIGHER_BYTE_IN_WORD] << 8) | message.Data[LOWER_BYTE_IN_WORD];

                        SingleDiagnosticsValues.Add(
                            new SingleDiagnosticsValue
                            {
                                DisplayName = DiagnosticsTextResource.LedModuleTemperature,
                                DisplayUnit = DiagnosticsTextResource.Unit.DegreesCelsius,
                                DriverValue = DiagnosticsUtility.ConvertResistanceToTemperature(driverData, LedModuleBeta, LedModuleR)
                            });
                        break;

                    // Only the single byte at HIGHER_BYTE_IN_WORD is used, so the stored value
                    // lies between 0 and 255.
                    case MODULE_DIMLEVEL_ADDR:
                        SingleDiagnosticsValues.Add(
                            new SingleDiagnosticsValue
                            {
                                DisplayName = DiagnosticsTextResource.LedModuleDimLevel,
                                DisplayUnit = DiagnosticsTextResource.Unit.Percent,
                                DriverValue = message.Data[HIGHER_BYTE_IN_WORD],
                            });
                        break;

                    // Any address not matched above, including the four recorded temperature
                    // limits, is delegated here. Addresses unknown to both switches are silently
                    // ignored.
                    default:

                        HandleAbsTemperatureSingleValuesData(message);
                        break;
                }
            }
        }

        /// <summary>
        /// Converts the four recorded temperature limits. Driver limits use DriverBeta and DriverR,
        /// and module limits use LedModuleBeta and LedModuleR. FeatureAvailable is checked again
        /// even though HandleSingleValuesData has already passed it, and the switch has no default,
        /// so other addresses add nothing.
        /// </summary>
        protected void HandleAbsTemperatureSingleValuesData(CommunicationMessage message)
        {
            if (FeatureAvailable(message.Data))
            {
                switch (message.Addr)
                {
                    // Same 16-bit assembly as the other single values. Each case declares its own
                    // local name because all four cases share one switch scope.
                    case ABS_TEMP_DRIVER_MAX_ADDR:
                        int maxValueData = (message.Data[HIGHER_BYTE_IN_WORD] << 8) | message.Data[LOWER_BYTE_IN_WORD];

                        SingleDiagnosticsValues.Add(
                            new SingleDiagnosticsValue
                            {
                                DisplayName = DiagnosticsTextResource.MaximumRecordedDriverTemperature,
                                DisplayUnit = DiagnosticsTextResource.Unit.DegreesCelsius,
                                DriverValue = DiagnosticsUtility.ConvertResistanceToTemperature(maxValueData, DriverBeta, DriverR)
                            });
                        break;

                    case ABS_TEMP_DRIVER_MIN_ADDR:
                        int minValueData = (message.Data[HIGHER_BYTE_IN_WORD] << 8) | message.Data[LOWER_BYTE_IN_WORD];

                        SingleDiagnosticsValues.Add(
                            new SingleDiagnosticsValue
                            {
                                DisplayName = DiagnosticsTextResource.MinimumRecordedDriverTemperature,
                                DisplayUnit = DiagnosticsTextResource.Unit.DegreesCelsius,
                                DriverValue = DiagnosticsUtility.ConvertResistanceToTemperature(minValueData, DriverBeta, DriverR)
                            });
                        break;

                    case ABS_TEMP_MODULE_MAX_ADDR:
                        int maxValueDataModule = (message.Data[HIGHER_BYTE_IN_WORD] << 8) | message.Data[LOWER_BYTE_IN_WORD];

                        SingleDiagnosticsValues.Add(
                            new SingleDiagnosticsValue
                            {
                                DisplayName = DiagnosticsTextResource.MaximumRecordedLedModuleTemperature,
                                DisplayUnit = DiagnosticsTextResource.Unit.DegreesCelsius,
                                DriverValue = DiagnosticsUtility.ConvertResistanceToTemperature(maxValueDataModule, LedModuleBeta, LedModuleR)
                            });
                        break;

                    case ABS_TEMP_MODULE_MIN_ADDR:
                        int minValueDataModule = (message.Data[HIGHER_BYTE_IN_WORD] << 8) | message.Data[LOWER_BYTE_IN_WORD];

                        SingleDiagnosticsValues.Add(
                            new SingleDiagnosticsValue
                            {
                                DisplayName = DiagnosticsTextResource.MinimumRecordedLedModuleTemperature,
                                DisplayUnit = DiagnosticsTextResource.Unit.DegreesCelsius,
                                DriverValue = DiagnosticsUtility.ConvertResistanceToTemperature(minValueDataModule, LedModuleBeta, LedModuleR)
                            });
                        break;
                }
            }

        }

        /// <summary>
        /// Unlike the other handlers, this one has no FeatureAvailable gate. Every reply therefore
        /// adds eight flag entries, in bit order 0 to 7.
        /// </summary>
        protected void HandleBitValuesData(CommunicationMessage message)
        {
            // Only one byte of the two-byte status word is expanded into flags.
            byte statusData = message.Data[HIGHER_BYTE_IN_WORD];
            // A BitArray built from a byte puts the least significant bit at index 0. For example,
            // a status of 0x05 sets indexes 0 and 2, so ShortCircuit and ModuleNtcMissing read
            // true and the other six read false.
            BitArray bitArray = new BitArray(new byte[] { statusData });

            BitDiagnosticsValues.Add(
                new BitDiagnosticsValue
                {
                    DisplayName = DiagnosticsTextResource.ShortCircuit,
                    DriverValue = bitArray[0]
                });

            BitDiagnosticsValues.Add(
                new BitDiagnosticsValue
                {
                    DisplayName = DiagnosticsTextResource.OpenCircuit,
                    DriverValue = bitArray[1]
                });

            BitDiagnosticsValues.Add(
                new BitDiagnosticsValue
                {
                    DisplayName = DiagnosticsTextResource.ModuleNtcMissing,
                    DriverValue = bitArray[2]
                });

            BitDiagnosticsValues.Add(
                new BitDiagnosticsValue
                {
                    DisplayName = DiagnosticsTextResource.ModuleLightReductionActive,
                    DriverValue = bitArray[3]
                });

            BitDiagnosticsValues.Add(
                new BitDiagnosticsValue
                {
                    DisplayName = DiagnosticsTextResource.ModuleTemperatureTooHigh,
                    DriverValue = bitArray[4]
                });

            BitDiagnosticsValues.Add(
                new BitDiagnosticsValue
                {
                    DisplayName = DiagnosticsTextResource.MainsTooHigh,
                    DriverValue = bitArray[5]
                });

            BitDiagnosticsValues.Add(
                new BitDiagnosticsValue
                {
                    DisplayName = DiagnosticsTextResource.MainsTooLow,
                    DriverValue = bitArray[6]
                });

            BitDiagnosticsValues.Add(
                new BitDiagnosticsValue
                {
                    DisplayName = DiagnosticsTextResource.StartFadeUpActive,
                    DriverValue = bitArray[7]
                });
        }
        /// <summary>
        /// Builds the startup driver-temperature histogram from the 24-byte block at address 35.
        /// </summary>
        protected void HandleHistogramDriverTempStartUp(CommunicationMessage message)
        {

            if (FeatureAvailable(message.Data))
            {
                // For bin set numbers up to 3, the bin ranges from GetLightOnDriverBinRanges are
                // used directly. Above 3, they are passed through ConvertBinRangesToTemperatures
                // with the driver beta and resistance before labelling the bins.
                List<HistogramBinRange> temperatureBinRanges =
                    DiagnosticsBinSetNumber <= 3
                        ? DiagnosticsUtility.GetLightOnDriverBinRanges(DiagnosticsBinSetNumber)
                        : DiagnosticsUtility.ConvertBinRangesToTemperatures(DiagnosticsUtility.GetLightOnDriverBinRanges(DiagnosticsBinSetNumber), DriverBeta, DriverR);

                ListDiagnosticsValue listDiagnosticsValue = new ListDiagnosticsValue
                {
                    DisplayName = DiagnosticsTextResource.StartupDriverTemperatureHistogram,
                    DisplayUnit = DiagnosticsTextResource.Unit.DegreesCelsius,
                    ListItems = BuildBinValues(message.Data, 6, 4, temperatureBinRanges)
                };

                ListDiagnosticsValues.Add(listDiagnosticsValue);
            }
        }

        /// <summary>
        /// Handles the 12-byte steady-state module block. Unlike the driver histograms, it can be
        /// suppressed by the bin set number.
        /// </summary>
        protected void HandleHistogramModuleTempSteadyState(CommunicationMessage message)
        {
            if (FeatureAvailable(message.Data))
            {
                // When DiagnosticsBinSetNumber is 2, the reply is read but no module histogram is
                // added.
                if (DiagnosticsBinSetNumber != 2)
                {
                    // For bin sets above 3, the module calibration is used, with each zero value
                    // replaced by its constant fallback. For example, LedModuleBeta = 0 with
                    // LedModuleR = 10000 converts using beta 3700 and R 10000. Bin sets 0, 1 and 3
                    // use the ranges unconverted.
                    List<HistogramBinRange> temperatureBinRanges =
                        DiagnosticsBinSetNumber <= 3
                            ? DiagnosticsUtility.GetSteadyStateModuleBinRanges(DiagnosticsBinSetNumber)
                            : DiagnosticsUtility.ConvertBinRangesToTemperatures(DiagnosticsUtility.GetSteadyStateModuleBinRanges(DiagnosticsBinSetNumber), LedModuleBeta != 0 ? LedModuleBeta : BETA_VALUE, LedModuleR != 0 ? LedModuleR : RESISTANCE_VALUE);

                    ListDiagnosticsValue listDiagnosticsValue = new ListDiagnosticsValue
                    {
                        DisplayName = DiagnosticsTextResource.SteadyStateLedModuleTemperatureHistogram,
                        DisplayUnit = DiagnosticsTextResource.Unit.DegreesCelsius,
                        ListItems = BuildBinValues(message.Data, 6, 2, temperatureBinRanges)
                    };
                    ListDiagnosticsValues.Add(listDiagnosticsValue);
                }
            }
        }

        /// <summary>
        /// Works like the module steady-state handler but has no bin-set-2 exclusion. For bin sets
        /// above 3, it converts with DriverBeta and DriverR, with no fallback for zero values.
        /// </summary>
        protected void HandleHistogramDriverTempSteadyState(CommunicationMessage message)
        {
            if (FeatureAvailable(message.Data))
            {
                List<HistogramBinRange> temperatureBinRanges =
                    DiagnosticsBinSetNumber <= 3
                        ? DiagnosticsUtility.GetSteadyStateDriverBinRanges(DiagnosticsBinSetNumber)
                        : DiagnosticsUtility.ConvertBinRangesToTemperatures(DiagnosticsUtility.GetSteadyStateDriverBinRanges(DiagnosticsBinSetNumber), DriverBeta, DriverR);

                ListDiagnosticsValue listDiagnosticsValue = new ListDiagnosticsValue
                {
                    DisplayName = DiagnosticsTextResource.SteadyStateDriverTemperatureHistogram,
                    DisplayUnit = DiagnosticsTextResource.Unit.DegreesCelsius,
                    ListItems = BuildBinValues(message.Data, 6, 2, temperatureBinRanges)
                };
                ListDiagnosticsValues.Add(listDiagnosticsValue);
            }
        }

        /// <summary>
        /// Handles the 24-byte LED current block. The bin edges depend on both the bin set number
        /// and MaximumNominalCurrent.
        /// </summary>
        protected void HandleHistogramLedCurrent(CommunicationMessage message)
        {

            if (FeatureAvailable(message.Data))
            {
                // When CanCreateLedCurrentHistogram is false, the reply is discarded, so no
                // current histogram appears even if the feature is available.
                if (CanCreateLedCurrentHistogram)
                {
                    List<HistogramBinRange> currentBinRanges = DiagnosticsUtility.GetLedCurrentBinRanges(DiagnosticsBinSetNumber, MaximumNominalCurrent);

                    ListDiagnosticsValue listDiagnosticsValue = new ListDiagnosticsValue
                    {
                        DisplayName = DiagnosticsTextResource.LedModuleCurrentHistogram,
                        DisplayUnit = DiagnosticsTextResource.Unit.MilliAmps,
                        ListItems = BuildBinValues(message.Data, 6, 4, currentBinRanges)
                    };
                    ListDiagnosticsValues.Add(listDiagnosticsValue);
                }
            }
        }

        /// <summary>
        /// Handles the 16-byte LED voltage block, the only histogram decoded with 4 and 4 rather
        /// than a first argument of 6.
        /// </summary>
        protected void HandleHistogramLedVoltage(CommunicationMessage message)
        {
            if (FeatureAvailable(message.Data))
            {
                if (CanCreateLedVoltageHistogram)
                {
                    // The bin edges scale with MaximumLedVoltage, and the block is only decoded
                    // when CanCreateLedVoltageHistogram allows it.
                    List<HistogramBinRange> voltageBinRanges = DiagnosticsUtility.GetLedVoltageBinRanges(DiagnosticsBinSetNumber, MaximumLedVoltage);

                    ListDiagnosticsValue listDiagnosticsValue = new ListDiagnosticsValue
                    {
                        DisplayName = DiagnosticsTextResource.LampVoltageHistogram,
                        DisplayUnit = DiagnosticsTextResource.Unit.Volts,
                        ListItems = BuildBinValues(message.Data, 4, 4, voltageBinRanges)
                    };
                    ListDiagnosticsValues.Add(listDiagnosticsValue);
                }
            }
        }
        /// <summary>
        /// Handles the 24-byte mains voltage block at 123. It has no extra gate beyond
        /// FeatureAvailable.
        /// </summary>
        protected void HandleHistogramMainVoltage(CommunicationMessage message)
        {

            if (FeatureAvailable(message.Data))
            {
                // The ranges depend only on DiagnosticsBinSetNumber, with no calibration or
                // maximum value involved.
                List<HistogramBinRange> voltageBinRanges = DiagnosticsUtility.GetMainsVoltageBinRanges(DiagnosticsBinSetNumber);

                ListDiagnosticsValue listDiagnosticsValue = new ListDiagnosticsValue
                {
                    DisplayName = DiagnosticsTextResource.MainsVoltageHistogram,
                    DisplayUnit = DiagnosticsTextResource.Unit.Volts,
                    ListItems = BuildBinValues(message.Data, 6, 4, voltageBinRanges)
                };
                ListDiagnosticsValues.Add(listDiagnosticsValue);
            }
        }
    }
}
