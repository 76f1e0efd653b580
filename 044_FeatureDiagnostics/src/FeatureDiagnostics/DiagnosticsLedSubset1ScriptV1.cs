using System;
using System.Collections.Generic;
using CommLayer;
using CommLayerInterface;
using NetworkLayout;
using Utility;

namespace FeatureDiagnostics
{
    /// <summary>
    /// Diagnostics script for the TLC5971 based LED modules
    /// using the first layout of the diagnostics memory bank.
    /// </summary>
    public class DiagnosticsLedSubset1ScriptV1 : DiagnosticsScript
    {
        //Generic constants
        private const ushort DIAGNOSTICS_MB = 0x2600;               // Memory bank

        // Diagnostics relevant data addresses in memory bank - Time values
        private const byte SYSTEM_STARTS_ADDR = 0x04;
        private const byte SYSTEM_ON_TIME_ADDR = 0x06;
        private const byte LAMP_ON_TIME_ADDR = 0x0A;

        //Absolute temperature relevant data addresses in memory bank
        private const byte ABS_TEMP_DRIVER_MAX_ADDR = 0x0E;
        private const byte ABS_TEMP_DRIVER_MIN_ADDR = 0x10;
        private const byte ABS_TEMP_MODULE_MAX_ADDR = 0x12;
        private const byte ABS_TEMP_MODULE_MIN_ADDR = 0x14;

        //Diagnostic relevant data addresses in memory bank - Single values
        private const byte OVERVOLTAGE_COUNT_ADDR = 0x16;

        // message.Data holds the data bytes of the reply only: no header bytes before them.
        private const byte HEADER = 0;
        private const byte DATA_MSG_DATA_OFFSET = 0;

        /// <summary>
        /// Initializes a new instance of the <see cref="DiagnosticsLedSubset1ScriptV1"/> class.
        /// Uses the base-constructor to set all fields regarding measurement context data
        /// </summary>
        /// <param name="commManager"> The communication manager instance, to pass the device layer access to base constructor</param>
        public DiagnosticsLedSubset1ScriptV1(ICommunicationManager commManager) : base(commManager)
        {
        }

        /// <summary>
        /// Returns a generic list which contains all memory banks that are used by this script.
        /// Overwrites a virtual method in DiagnosticsScript and has to be present in a DeviceScript.
        /// This method is used in Measure to determine if device script is appropriate for connected device.
        /// </summary>
        /// <returns> A list containing the diagnostics memory bank.</returns>
        public override List<ushort> UsedMemoryBanks()
        {
            // Measure uses this list to decide whether the script fits the connected device, so it
            // must name the diagnostics bank the reads below target.
            return new List<ushort> { DIAGNOSTICS_MB };
        }

        /// <summary>
        /// Read all node specific diagnostic data from connected network node.
        /// Overrides base method. Queues all "Read-methods" of requested diagnostics
        /// of the DiagnosticsLed feature set.
        /// </summary>
        /// <param name="node"> Network node object which is connected and whose Diagnostics memory bank shall be read.</param>
        protected override void ReadSpecificDiagnostics(NetworkNode node)
        {
            // Each entry is deferred as a lambda so nothing is read here. QueueActions decides
            // when each read runs, and runs them against the DiagnosticsLed feature values.
            var tasks = new List<Action>
            {
                () => ReadNtcCharacteristics(node),
                () => ReadSingleValues(node),
                () => ReadTimeValues(node)
            };

            QueueActions(tasks, FeatureSet.DiagnosticsLed.Values, ReadWriteStatus.Read, node);
        }

        /// <summary>
        /// Reads time value diagnostics from device.
        /// </summary>
        /// <param name="node"> Network node object which is connected and whose Diagnostics memory bank shall be read.</param>
        protected void ReadTimeValues(NetworkNode node)
        {
            // Each on-time value is a 4-byte counter. The two reads share one handler, which tells
            // them apart by the message address.
            ReadMemoryBank(DIAGNOSTICS_MB, SYSTEM_ON_TIME_ADDR, PAIRED_VALUE_ADDR_OFFSET, HandleTimeValuesData, node);
            ReadMemoryBank(DIAGNOSTICS_MB, LAMP_ON_TIME_ADDR, PAIRED_VALUE_ADDR_OFFSET, HandleTimeValuesData, node);
        }

        /// <summary>
        /// Read all time independent diagnostic values from device.
        /// </summary>
        /// <param name="node"> Network node object which is connected and whose Diagnostics memory bank shall be read.</param>
        protected virtual void ReadSingleValues(NetworkNode node)
        {
            // Every call below is virtual. A derived layout can move an address or change the read
            // length by overriding a single method, without repeating this list.
            ReadSystemStarts(node);
            ReadDriverMaxTemperature(node);
            ReadDriverMinTemperature(node);
            ReadModuleMaxTemperature(node);
            ReadModuleMinTemperature(node);
            ReadOvervoltageCount(node);
        }

        /// <summary>
        /// Reads system starts diagnostics from device
        /// and internally passes HandleSingleValuesData as message handler to base method ReadMemoryBank(...).
        /// </summary>
        /// <param name="node"> Network node object which is connected and whose Diagnostics memory bank shall be read.</param>
        protected void ReadSystemStarts(NetworkNode node)
        {
            // The system start counter is not overridden, so both layouts read it from the same
            // address, 0x04.
            ReadMemoryBank(DIAGNOSTICS_MB, SYSTEM_STARTS_ADDR, REQUEST_MSG_BYTE_LENGTH, HandleSingleValuesData, node);
        }

        /// <summary>
        /// Virtual so a later layout can change the address and read length of this value.
        /// </summary>
        protected virtual void ReadDriverMaxTemperature(NetworkNode node)
        {
            ReadMemoryBank(DIAGNOSTICS_MB, ABS_TEMP_DRIVER_MAX_ADDR, REQUEST_MSG_BYTE_LENGTH, HandleSingleValuesData, node);
        }

        protected virtual void ReadDriverMinTemperature(NetworkNode node)
        {
            ReadMemoryBank(DIAGNOSTICS_MB, ABS_TEMP_DRIVER_MIN_ADDR, REQUEST_MSG_BYTE_LENGTH, HandleSingleValuesData, node);
        }

        protected virtual void ReadModuleMaxTemperature(NetworkNode node)
        {
            ReadMemoryBank(DIAGNOSTICS_MB, ABS_TEMP_MODULE_MAX_ADDR, REQUEST_MSG_BYTE_LENGTH, HandleSingleValuesData, node);
        }

        protected virtual void ReadModuleMinTemperature(NetworkNode node)
        {
            ReadMemoryBank(DIAGNOSTICS_MB, ABS_TEMP_MODULE_MIN_ADDR, REQUEST_MSG_BYTE_LENGTH, HandleSingleValuesData, node);
        }

        protected virtual void ReadOvervoltageCount(NetworkNode node)
        {
            ReadMemoryBank(DIAGNOSTICS_MB, OVERVOLTAGE_COUNT_ADDR, REQUEST_MSG_BYTE_LENGTH, HandleSingleValuesData, node);
        }

        /// <summary>
        /// Handles single value diagnostic data coming in from the device.
        /// </summary>
        /// <param name="message">The response message coming from the device.</param>
        protected virtual void HandleSingleValuesData(CommunicationMessage message)
        {
            // If FeatureAvailable rejects the response data, nothing is added for this message.
            // The entry is then simply missing from the results, with no placeholder.
            if (FeatureAvailable(message.Data))
            {
                // The case labels are this class's constants. A derived class that passes a
                // message on to this method still gets it matched against the first layout's
                // addresses.
                switch (message.Addr)
                {
                    case SYSTEM_STARTS_ADDR:
                        // Address: 0x04; counter value
                        SingleDiagnosticsValues.Add(new SingleDiagnosticsValue
                        {
                            DisplayName = DiagnosticsTextResource.SystemStarts,
                            DriverValue = (message.Data[3] << 8) | message.Data[4]
                        });
                        break;

                    case ABS_TEMP_DRIVER_MAX_ADDR:
                        // Address: 0x0E; absolute max driver temperature value
                        int maximumRecordedDriverTemperatureNtc = message.Data[3] << 8 | message.Data[4];
                        SingleDiagnosticsValues.Add(new SingleDiagnosticsValue
                        {
                            DisplayName = DiagnosticsTextResource.MaximumRecordedDriverTemperature,
                            DisplayUnit = DiagnosticsTextResource.Unit.DegreesCelsius,
                            DriverValue = DiagnosticsUtility.ConvertResistanceToTemperature(maximumRecordedDriverTemperatureNtc, DriverBeta, DriverR)
                        });
                        break;

                    case ABS_TEMP_DRIVER_MIN_ADDR:
                        // Address: 0x10; absolute min driver temperature value
                        int minimumRecordedDriverTemperatureNtc = message.Data[3] << 8 | message.Data[4];
                        SingleDiagnosticsValues.Add(new SingleDiagnosticsValue
                        {
                            DisplayName = DiagnosticsTextResource.MinimumRecordedDriverTemperature,
                            DisplayUnit = DiagnosticsTextResource.Unit.DegreesCelsius,
                            DriverValue = DiagnosticsUtility.ConvertResistanceToTemperature(minimumRecordedDriverTemperatureNtc, DriverBeta, DriverR)
                        });
                        break;

                    case ABS_TEMP_MODULE_MAX_ADDR:
                        // Address: 0x12; absolute max module temperature value
                        HandleSingleValuesDataModuleMaxTemperature(message);
                        break;

                    case ABS_TEMP_MODULE_MIN_ADDR:
                        // Address: 0x14; absolute min module temperature value
                        HandleSingleValuesDataModuleMinTemperature(message);
                        break;

                    case OVERVOLTAGE_COUNT_ADDR:
                        // Address: 0x16; counter value
                        SingleDiagnosticsValues.Add(new SingleDiagnosticsValue
                        {
                            DisplayName = DiagnosticsTextResource.MainsOvervoltageCount,
                            DriverValue = (message.Data[3] << 8) | message.Data[4]
                        });
                        break;
                }
            }
        }

        /// <summary>
        /// Formats incoming message data to temperature value and adds it to local "SingleDiagnosticsValues" class instance
        /// aka maximum module temperature value
        /// </summary>
        /// <param name="message">The response message coming from the device.</param>
        protected void HandleSingleValuesDataModuleMaxTemperature(CommunicationMessage message)
        {
            // Module readings use LedModuleBeta and LedModuleR instead of the driver parameters,
            // because the NTC sits on the LED module.
            int maximumRecordedLedModuleTemperatureNtc = message.Data[3] << 8 | message.Data[4];
            SingleDiagnosticsValues.Add(new SingleDiagnosticsValue
            {
                DisplayName = DiagnosticsTextResource.MaximumRecordedLedModuleTemperature,
                DisplayUnit = DiagnosticsTextResource.Unit.DegreesCelsius,
                DriverValue = DiagnosticsUtility.ConvertResistanceToTemperature(
                maximumRecordedLedModuleTemperatureNtc,
                LedModuleBeta,
                LedModuleR)
            });
        }

        /// <summary>
        /// Formats incoming message data to temperature value and adds it to local "SingleDiagnosticsValues" class instance
        /// aka minimum module temperature value
        /// </summary>
        /// <param name="message">The response message coming from the device.</param>
        protected void HandleSingleValuesDataModuleMinTemperature(CommunicationMessage message)
        {
            // Mirrors the maximum helper. If the sensor constants change, both helpers must change
            // together.
            int minimumRecordedLedModuleTemperatureNtc = message.Data[3] << 8 | message.Data[4];
            SingleDiagnosticsValues.Add(new SingleDiagnosticsValue
            {
                DisplayName = DiagnosticsTextResource.MinimumRecordedLedModuleTemperature,
                DisplayUnit = DiagnosticsTextResource.Unit.DegreesCelsius,
                DriverValue = DiagnosticsUtility.ConvertResistanceToTemperature(
                minimumRecordedLedModuleTemperatureNtc,
                LedModuleBeta,
                LedModuleR)
            });
        }

        /// <summary>
        /// Handles Time diagnostic data coming in from the device.
        /// Addresses: 0x06 [and 0x0A]
        /// </summary>
        /// <param name="message">The response message coming from the device.</param>
        protected void HandleTimeValuesData(CommunicationMessage message)
        {
            // Only the two on-time addresses produce an entry. A response from any other address
            // is dropped without effect.
            switch (message.Addr)
            {
                case SYSTEM_ON_TIME_ADDR:          // Time diagnostics "SYSTEM_ON_TIME" - mainspower on
                    if (message.Addr == SYSTEM_ON_TIME_ADDR)
                    {
                        // Each byte is cast to uint before shifting. That keeps a top byte of 0x80
                        // or more from sign-extending through int. Bytes 00 01 00 00 give 65536
                        // ms. Unlike the single values, the offset here comes from HEADER plus
                        // DATA_MSG_DATA_OFFSET.
                        uint activeTime_ms = (uint)message.Data[HEADER + DATA_MSG_DATA_OFFSET] << 24 | (uint)message.Data[HEADER + DATA_MSG_DATA_OFFSET + 1] << 16 | (uint)message.Data[HEADER + DATA_MSG_DATA_OFFSET + 2] << 8 | message.Data[HEADER + DATA_MSG_DATA_OFFSET + 3];
                        TimeDiagnosticsValues.Add(new TimeDiagnosticsValue { DisplayName = DiagnosticsTextResource.SystemOnTime, DriverValue = activeTime_ms });
                    }

                    break;

                case LAMP_ON_TIME_ADDR:         // Time diagnostics "LAMP_ON_TIME" - lamp on
                    if (message.Addr == LAMP_ON_TIME_ADDR)
                    {
                        // Same 4-byte big-endian decode as the system on-time. The value is
                        // presented as module on-time.
                        uint onTime_ms = (uint)message.Data[HEADER + DATA_MSG_DATA_OFFSET] << 24 | (uint)message.Data[HEADER + DATA_MSG_DATA_OFFSET + 1] << 16 | (uint)message.Data[HEADER + DATA_MSG_DATA_OFFSET + 2] << 8 | message.Data[HEADER + DATA_MSG_DATA_OFFSET + 3];
                        TimeDiagnosticsValues.Add(new TimeDiagnosticsValue { DisplayName = DiagnosticsTextResource.ModuleOnTime, DriverValue = onTime_ms });
                    }

                    break;

                default:
                    break;
            }
        }
    }
}
