/*
 * Reads LED driver diagnostics for a network node from memory bank 9984 and turns the replies into
 * display values. The read methods send requests, and each reply is passed to
 * HandleSingleValuesData or HandleBitValuesData as its callback. Those handlers pick the value by
 * the reply's start address and add it to the inherited SingleDiagnosticsValues or
 * BitDiagnosticsValues lists. Addresses this class does not handle go to the base class.
 */
using System;
using System.Collections;
using CommLayer;
using CommLayerInterface;
using DeviceLayerInterface;
using NetworkLayout;
using Utility;

namespace FeatureDiagnostics
{
    public class DiagnosticsLedSubset2ScriptV2 : DiagnosticsLedSubset2ScriptV1
    {
        private const UInt16 DIAGNOSTICS_MB = 9984;
        private const byte DRIVER_TEMPERATURE_ADDR = 8;
        private const byte MODULE_TEMPERATURE_ADDR = 9;
        private const byte MODULE_DIMLEVEL_ADDR = 11;
        private const byte DIAGNOSTIC_STATUS_ADDR = 12;
        /// <summary>
        /// Offset subtracted from the raw driver temperature byte, so a raw 80 becomes 25 °C.
        /// </summary>
        private const int DRIVER_TEMPERATURE_CALCULATION = 55;

        public DiagnosticsLedSubset2ScriptV2(ICommunicationManager commManager) : base(commManager) { }

        #region Read Methods
        /// <summary>
        /// Voltage and current use the inherited reads. The other three reads use this class's
        /// overrides against bank 9984, and each reply arrives separately in
        /// HandleSingleValuesData.
        /// </summary>
        protected override void ReadSingleValues(NetworkNode node)
        {
            //LEDModuleVoltage
            ReadLedVoltage(node);
            //LEDModuleCurrent
            ReadLedCurrent(node);
            //DriverTemperature
            ReadDriverTemperature(node);
            //LEDModuleTemperature
            ReadModuleTemperature(node);
            //LEDModuleDimLevel
            ReadModuleDimLevel(node);
        }
        #endregion
        protected override void ReadDriverTemperature(NetworkNode node)
        {
            ReadMemoryBank(DIAGNOSTICS_MB, DRIVER_TEMPERATURE_ADDR, 1, HandleSingleValuesData, node);
        }
        protected override void ReadModuleTemperature(NetworkNode node)
        {
            // Two bytes are read because the module temperature value is 16-bit.
            ReadMemoryBank(DIAGNOSTICS_MB, MODULE_TEMPERATURE_ADDR, 2, HandleSingleValuesData, node);
        }
        protected override void ReadModuleDimLevel(NetworkNode node)
        {
            ReadMemoryBank(DIAGNOSTICS_MB, MODULE_DIMLEVEL_ADDR, 1, HandleSingleValuesData, node);
        }
        #region Read Methods
        protected override void ReadBitValues(NetworkNode node)
        {
            //Diagnostics 
            ReadMemoryBank(DIAGNOSTICS_MB, DIAGNOSTIC_STATUS_ADDR, 2, HandleBitValuesData, node);
        }
        #endregion

        #region Handle Data Methods
        protected override void HandleSingleValuesData(CommunicationMessage message)
        {
            // Nothing is added when FeatureAvailable rejects the reply data.
            if (!FeatureAvailable(message.Data))
                return;

            long? driverTemperature;

            switch (message.Addr)
            {
                //LEDModuleTemperature
                case MODULE_TEMPERATURE_ADDR:
                    // Combines the bytes high byte first: 0x01, 0x2C gives 300. The result is
                    // passed as a resistance and converted to °C using LedModuleBeta and
                    // LedModuleR.
                    int ledModuleTemperature = message.Data[0] << 8 | message.Data[1];

                    SingleDiagnosticsValues.Add(new SingleDiagnosticsValue()
                    {
                        DisplayName = DiagnosticsTextResource.LedModuleTemperature,
                        DisplayUnit = DiagnosticsTextResource.Unit.DegreesCelsius,
                        DriverValue = DiagnosticsUtility.ConvertResistanceToTemperature(ledModuleTemperature, LedModuleBeta, LedModuleR)
                    });
                    break;

                //LEDModuleDimLevel
                case MODULE_DIMLEVEL_ADDR:
                    SingleDiagnosticsValues.Add(new SingleDiagnosticsValue()
                    {
                        DisplayName = DiagnosticsTextResource.LedModuleDimLevel,
                        DisplayUnit = DiagnosticsTextResource.Unit.Percent,
                        DriverValue = message.Data[0]
                    });
                    break;
             
                //DriverTemperature
                case DRIVER_TEMPERATURE_ADDR:
                    // A raw byte of 0 to 255 maps to -55 to 200 °C. Raw values below 55 give
                    // negative temperatures.
                    driverTemperature = message.Data[0] - DRIVER_TEMPERATURE_CALCULATION;
                    SingleDiagnosticsValues.Add(new SingleDiagnosticsValue()
                    {
                        DisplayName = DiagnosticsTextResource.DriverTemperature,
                        DisplayUnit = DiagnosticsTextResource.Unit.DegreesCelsius,
                        DriverValue = driverTemperature
                    });
                    break;
      
                // Any other address, such as voltage or current replies, is decoded by the base
                // class.
                default:
                    base.HandleSingleValuesData(message);
                    return;
            }      
        }
        protected override void HandleBitValuesData(CommunicationMessage message)
        {
         
            byte statusByte = 0;

            // The base class records its own bit values before this class checks FeatureAvailable,
            // so base entries can be added even when the check below stops this method.
            base.HandleBitValuesData(message);

            if (!FeatureAvailable(message.Data))
                return;

            statusByte = message.Data[0];

            byte[] statusArray = { statusByte };
            // BitArray index 0 is the least significant bit of the status byte, which holds the
            // light-reduction flag.
            BitArray statusBits = new BitArray(statusArray);

            BitDiagnosticsValues.Add(new BitDiagnosticsValue()
            {
                DisplayName = DiagnosticsTextResource.DriverLightReductionActive,
                DriverValue = statusBits[0]
            });
        }
        #endregion
    }
}
