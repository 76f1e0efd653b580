/*
 * Extends the V2 LED diagnostics script so that lamp-on cycles are read as one 4-byte value from
 * memory bank 0x2600. It also turns replies for the driver's recorded maximum and minimum
 * temperature and for lamp-on cycles into display values. Each read names its reply handler, and
 * HandleSingleValuesData dispatches on the reply's address, handing any address it does not know
 * to the V2 handler.
 */
using CommLayer;
using CommLayerInterface;
using Languages;
using NetworkLayout;
using System;
using Utility;

namespace FeatureDiagnostics
{
    public class DiagnosticsLedSubset1ScriptV3 : DiagnosticsLedSubset1ScriptV2
    {
        private const ushort DIAGNOSTICS_MB = 0x2600;
        private const byte ABS_TEMP_DRIVER_MAX_ADDR = 0x000E;
        private const byte ABS_TEMP_DRIVER_MIN_ADDR = 0x000F;
        private const byte LAMP_ON_CYCLES_ADDR = 0x0016;
        private const int DRIVER_TEMPERATURE_CALCULATION = 0x37;
        public DiagnosticsLedSubset1ScriptV3(ICommunicationManager commManager) : base(commManager)
        {
            
        }

        /// <summary>
        /// Replaces the inherited read with a single 4-byte read, because the LAMP_ON_CYCLES_ADDR
        /// case below decodes all four bytes.
        /// </summary>
        protected override void ReadLampOnCycles(NetworkNode node)
        {
            ReadMemoryBank(DIAGNOSTICS_MB, LAMP_ON_CYCLES_ADDR, 0x0004, new Action<CommunicationMessage>(HandleSingleValuesData), node);
        }

        protected override void HandleSingleValuesData(CommunicationMessage message)
        {
            // Replies whose data FeatureAvailable rejects add nothing, not even through the base
            // handler.
            if (FeatureAvailable(message.Data))
            {
                switch (message.Addr)
                {
                case ABS_TEMP_DRIVER_MAX_ADDR:
                    // A raw byte equal to RegisterMap.rm(88) gives a null DriverValue; any other
                    // value is lowered by RegisterMap.rm(87).
                    int rawMaximumTemperature = message.Data[0];
                    SingleDiagnosticsValues.Add(new SingleDiagnosticsValue()
                    {
                        DisplayName = DiagnosticsTextResource.MaximumRecordedDriverTemperature,
                        DisplayUnit = DiagnosticsTextResource.Unit.DegreesCelsius,
                        DriverValue = rawMaximumTemperature != RegisterMap.rm(88) ? rawMaximumTemperature - RegisterMap.rm(87) : (int?)null
                    });
                    break;

                case ABS_TEMP_DRIVER_MIN_ADDR:
                    int rawMinimumTemperature = message.Data[0];
                    SingleDiagnosticsValues.Add(new SingleDiagnosticsValue()
                    {
                        DisplayName = DiagnosticsTextResource.MinimumRecordedDriverTemperature,
                        DisplayUnit = DiagnosticsTextResource.Unit.DegreesCelsius,
                        DriverValue = rawMinimumTemperature != RegisterMap.rm(88) ? rawMinimumTemperature - RegisterMap.rm(87) : (int?)null
                    });
                    break;

                case LAMP_ON_CYCLES_ADDR:
                    int lampOnCyclesLow = (message.Data[0] << 8) | message.Data[1];
                    int lampOnCyclesHigh = (message.Data[2] << 8) | message.Data[3];
                    // The first byte pair is the low word and the second pair the high word, each
                    // big-endian: bytes 00 01 00 02 give low 1 and high 2, and 2 << 16 | 1 =
                    // 131073.
                    int lampOnCyclesValue = lampOnCyclesHigh << 16 | lampOnCyclesLow;
                    SingleDiagnosticsValues.Add(new SingleDiagnosticsValue()
                    {
                        DisplayName = DiagnosticsTextResource.LampOnCyclesCount,
                        DriverValue = lampOnCyclesValue
                    });
                    break;

                default:
                    // Other addresses, including those that V2 reads, are parsed by the base
                    // handler.
                    base.HandleSingleValuesData(message);
                    break;
                }
            }
        }
    }
}
