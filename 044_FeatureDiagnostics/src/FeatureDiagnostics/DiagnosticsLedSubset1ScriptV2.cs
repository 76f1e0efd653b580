using CommLayer;
using CommLayerInterface;
using NetworkLayout;

namespace FeatureDiagnostics
{
    /// <summary>
    /// DiagnosticsLedSubset1ScriptV2 is the diagnostics script for the TLC5971 based
    /// LED modules using the second layout of the diagnostics memory bank.
    /// </summary>
    public class DiagnosticsLedSubset1ScriptV2 : DiagnosticsLedSubset1ScriptV1
    {
        //Generic constants
        private const ushort DIAGNOSTICS_MB = 0x2600;               // Memory bank

        //Absolute temperature relevant data addresses in memory bank
        private const byte ABS_TEMP_DRIVER_MAX_ADDR = 0x0E;
        /// <summary>
        /// These private constants hide the base ones of the same name inside this class only. The
        /// base handler keeps matching its own first-layout addresses.
        /// </summary>
        private const byte ABS_TEMP_DRIVER_MIN_ADDR = 0x0F;
        private const byte ABS_TEMP_MODULE_MAX_ADDR = 0x10;
        private const byte ABS_TEMP_MODULE_MIN_ADDR = 0x12;

        //Diagnostic relevant data addresses in memory bank - Single values
        private const byte OVERVOLTAGE_COUNT_ADDR = 0x14;
        /// <summary>
        /// The lamp-on cycle counter exists only in this layout. It sits at the address the first
        /// layout used for the overvoltage count.
        /// </summary>
        private const byte LAMP_ON_CYCLES_ADDR = 0x16;
        /// <summary>
        /// Offset subtracted from the raw driver temperature byte. A raw 80 gives 25 °C, and the
        /// full byte range 0..255 maps to -55..200 °C.
        /// </summary>
        private const int DRIVER_TEMPERATURE_CALCULATION = 55;

        /// <summary>
        /// Initializes a new instance of the <see cref="DiagnosticsLedSubset1ScriptV2"/> class.
        /// Uses the base-constructor to set all fields regarding measurement context data
        /// </summary>
        /// <param name="commManager"> The communication manager instance, to pass the device layer access to base constructor</param>
        public DiagnosticsLedSubset1ScriptV2(ICommunicationManager commManager) : base(commManager)
        {
        }

        /// <summary>
        /// Read all time independent diagnostic values from device, including the lamp on cycles.
        /// </summary>
        /// <param name="node"> Network node object which is connected and whose Diagnostics memory bank shall be read.</param>
        protected override void ReadSingleValues(NetworkNode node)
        {
            // The base list calls the virtual read methods, so the overrides below supply this
            // layout's addresses. The lamp-on cycles read is queued after all the base reads.
            base.ReadSingleValues(node);
            ReadLampOnCycles(node);
        }

        protected override void ReadDriverMaxTemperature(NetworkNode node)
        {
            // The driver temperatures are read with PAIRED_VALUE_ADDR_OFFSET instead of
            // REQUEST_MSG_BYTE_LENGTH, like the time values. The handler decodes only data byte 3.
            ReadMemoryBank(DIAGNOSTICS_MB, ABS_TEMP_DRIVER_MAX_ADDR, PAIRED_VALUE_ADDR_OFFSET, HandleSingleValuesData, node);
        }
        protected override void ReadDriverMinTemperature(NetworkNode node)
        {
            ReadMemoryBank(DIAGNOSTICS_MB, ABS_TEMP_DRIVER_MIN_ADDR, PAIRED_VALUE_ADDR_OFFSET, HandleSingleValuesData, node);
        }

        protected override void ReadModuleMaxTemperature(NetworkNode node)
        {
            // Module temperatures keep the 16-bit NTC encoding and the shared helpers. Only their
            // addresses moved.
            ReadMemoryBank(DIAGNOSTICS_MB, ABS_TEMP_MODULE_MAX_ADDR, REQUEST_MSG_BYTE_LENGTH, HandleSingleValuesData, node);
        }
        protected override void ReadModuleMinTemperature(NetworkNode node)
        {
            ReadMemoryBank(DIAGNOSTICS_MB, ABS_TEMP_MODULE_MIN_ADDR, REQUEST_MSG_BYTE_LENGTH, HandleSingleValuesData, node);
        }

        protected override void ReadOvervoltageCount(NetworkNode node)
        {
            ReadMemoryBank(DIAGNOSTICS_MB, OVERVOLTAGE_COUNT_ADDR, REQUEST_MSG_BYTE_LENGTH, HandleSingleValuesData, node);
        }

        protected virtual void ReadLampOnCycles(NetworkNode node)
        {
            ReadMemoryBank(DIAGNOSTICS_MB, LAMP_ON_CYCLES_ADDR, REQUEST_MSG_BYTE_LENGTH, HandleSingleValuesData, node);
        }

        /// <summary>
        /// Handles single value diagnostic data coming in from the device.
        /// </summary>
        /// <param name="message">The response message coming from the device.</param>
        protected override void HandleSingleValuesData(CommunicationMessage message)
        {
            // This override is reached for every single-value read of this layout, including the
            // system start read issued by the base class.
            if (FeatureAvailable(message.Data))
            {
                // Case labels here are matched before the default. Addresses 0x10, 0x12 and 0x14
                // therefore get this layout's meaning, even though the base switch would read them
                // as driver minimum, module maximum and module minimum.
                switch (message.Addr)
                {
                    case ABS_TEMP_DRIVER_MAX_ADDR:      // Address: 0x0E; the highest reached driver temperature
                        // A single byte with a fixed offset replaces the first layout's NTC
                        // conversion. Neither DriverBeta nor DriverR is used.
                        int maxDriverTemp = message.Data[3] - DRIVER_TEMPERATURE_CALCULATION;

                        SingleDiagnosticsValues.Add(new SingleDiagnosticsValue
                        {
                            DisplayName = DiagnosticsTextResource.MaximumRecordedDriverTemperature,
                            DisplayUnit = DiagnosticsTextResource.Unit.DegreesCelsius,
                            DriverValue = maxDriverTemp
                        });
                        break;

                    case ABS_TEMP_DRIVER_MIN_ADDR:       // Address: 0x0F; the lowest reached driver temperature
                        // Same single-byte decode as the maximum value. Data[4] is ignored for
                        // both driver temperatures.
                        int minDriverTemp = message.Data[3] - DRIVER_TEMPERATURE_CALCULATION;

                        SingleDiagnosticsValues.Add(new SingleDiagnosticsValue
                        {
                            DisplayName = DiagnosticsTextResource.MinimumRecordedDriverTemperature,
                            DisplayUnit = DiagnosticsTextResource.Unit.DegreesCelsius,
                            DriverValue = minDriverTemp
                        });
                        break;

                    case ABS_TEMP_MODULE_MAX_ADDR:       // Address: 0x10; absolute max module temperature value
                        HandleSingleValuesDataModuleMaxTemperature(message);
                        break;

                    case ABS_TEMP_MODULE_MIN_ADDR:       // Address: 0x12; absolute min module temperature value
                        HandleSingleValuesDataModuleMinTemperature(message);
                        break;

                    case OVERVOLTAGE_COUNT_ADDR:         // Address: 0x14; counter value
                        SingleDiagnosticsValues.Add(new SingleDiagnosticsValue
                        {
                            DisplayName = DiagnosticsTextResource.MainsOvervoltageCount,
                            DriverValue = (message.Data[3] << 8) | message.Data[4]
                        });
                        // 16-bit big-endian count. For example, 0x00, 0x03 gives 3.
                        break;

                    // 16-bit big-endian count with the same encoding as the overvoltage counter.
                    case LAMP_ON_CYCLES_ADDR:           // Address: 0x16; counter value
                        SingleDiagnosticsValues.Add(new SingleDiagnosticsValue
                        {
                            DisplayName = DiagnosticsTextResource.LampOnCyclesCount,
                            DriverValue = (message.Data[3] << 8) | message.Data[4]
                        });
                        break;

                    default:
                        // Every second-layout address except 0x04 is handled above. So in practice
                        // only the system start counter and unknown addresses fall through. The
                        // base method checks FeatureAvailable again and ignores unknown addresses.
                        base.HandleSingleValuesData(message);
                        break;
                }
            }
        }
    }
}
