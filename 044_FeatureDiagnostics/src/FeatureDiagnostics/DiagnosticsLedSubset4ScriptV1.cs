/*
 * Reads a device's fault code history from a single memory bank and adds one diagnostics entry per
 * nonzero code. ReadSpecificDiagnostics queues ReadHistoryFaultCodesValues, which requests a
 * length of 16 from offset 4 of bank 0x2900 and passes HandleHistoryFaultCodes as the reply
 * callback. The handler then walks the returned bytes to build the entries.
 */
using CommLayerInterface;
using CommLayer;
using DeviceLayerInterface;
using NetworkLayout;
using System.Collections.Generic;
using Utility;

namespace FeatureDiagnostics
{
    /// <summary>
    /// Diagnostics feature script for Led Subset 4 devices.
    /// </summary>
    public class DiagnosticsLedSubset4ScriptV1 : DiagnosticsScript
    {
        /*Constants*/
        private const ushort DIAGNOSTICS_MB = 0x2900;
        private const byte HISTOGRAM_FAULT_CODES_ADDR = 0x4;

        /*Default Values*/
        private const byte FEATURE_NOT_AVAILABLE = 0x0;
        // Length of the fault code history read.
        private const byte METADATA_VERSION_SIZE = 16;

        public DiagnosticsLedSubset4ScriptV1(ICommunicationManager commManager) : base (commManager)
        {
        }

	    public override List<ushort> UsedMemoryBanks()
        {
            return new List<ushort> { DIAGNOSTICS_MB };
        }

        protected override void ReadSpecificDiagnostics(NetworkNode node)
        {
            QueueAction(() => ReadHistoryFaultCodesValues(node), Utility.FeatureSet.DiagnosticsLed.Values, ReadWriteStatus.HISTORY_FAULT_CODES, node);
        }

        protected void ReadHistoryFaultCodesValues(NetworkNode node)
        {
            ReadMemoryBank(DIAGNOSTICS_MB, HISTOGRAM_FAULT_CODES_ADDR, METADATA_VERSION_SIZE, HandleHistoryFaultCodes, node);
        }

        protected void HandleHistoryFaultCodes(CommunicationMessage message)
        {
            byte[] data = message.Data;
            // i indexes the reply and j is the displayed label number; both advance by the same
            // step, so the byte at index i is labeled DisplayFirstHistoryFaultCodeToRead plus i.
            for (int i = 0, j = DiagnosticsTextResource.DisplayFirstHistoryFaultCodeToRead; i < data.Length; i += DiagnosticsTextResource.HistoryFaultCodeMemoryJump, j += DiagnosticsTextResource.HistoryFaultCodeMemoryJump)
            {
                byte val = data[i];
                // A zero byte adds no entry but still uses up its label number, so the remaining
                // labels keep their positions.
                if (val != FEATURE_NOT_AVAILABLE)
                {
                    SingleDiagnosticsValues.Add(new SingleDiagnosticsValue { DisplayName = DiagnosticsTextResource.HistoryFaultCode, DisplayNameExt = j, DriverValue = val });
                }
            }
        }
    }
}
