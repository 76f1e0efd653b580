using CommLayer;
using CommLayerInterface;
using NetworkLayout;
using System;
using System.Collections.Generic;
using FeatureGenerics;
using Utility;

namespace FeatureAocDualChannel
{
    /// <summary>
    /// Script for retrieving and updating data from DualChannel smart antenna (version 1), which is using 
    /// dual channel in multi feed antenna.
    /// </summary>
    public class AocDualChannelScriptV1 : AocDualChannelScript
    {
        /// <summary>
        /// Memory bank address of feature data.
        /// </summary>
        private const UInt16 FEATURE_MB = 0xC103;

        /// <summary>
        /// Address in memory bank of the enabled flag.
        /// </summary>
        private const Byte ENABLED_ADDR = 0x04;

        /// <summary>
        /// Address in memory bank of the start for the channels data (all two bytes). 
        /// </summary>
        private const Byte CHANNELS_ADDR_START = 5;

        /// <summary>
        /// Maximum of channels of the smart antenna.
        /// </summary>
        private const Byte NUMBER_MAX_CHANNELS = 2;

        /// <summary>
        /// Shift of first byte in two byte composition.
        /// </summary>
        private const Int32 FIRST_BYTE_SHIFT = 8;

        public AocDualChannelScriptV1(ICommunicationManager commManager) : base(commManager)
        {
        }

        /// <inheritdoc cref="IScript"/>
        public override System.Collections.Generic.List<UInt16> UsedMemoryBanks()
        {
            // A single bank holds the flag and the channels in this version.
            return new List<UInt16>() { FEATURE_MB };
        }

        /// <summary>
        /// Reads enabled data from the feature memory bank.
        /// </summary>
        /// <param name="node">Subject node.</param>
        protected override void ReadEnabledData(NetworkNode node)
        {
            ReadMemoryBank(FEATURE_MB, ENABLED_ADDR, 1, HandleEnabledData, node);
        }

        /// <summary>
        /// Writes the Dual Channel mode data on the device memory bank.
        /// </summary>
        /// <param name="enabled">Dual channel mode enabled or not.</param>
        /// <param name="node">Subject node.</param>
        protected override void WriteEnabledData(bool enabled, NetworkNode node)
        {
            // unlock the memory bank so the mode can be written, write it, and lock it back
            byte modeValue = enabled ? (byte)0x01 : (byte)0x00;
            byte[] packet = new Byte[1] { modeValue };
            // Unlock, write and lock must stay in this order so the bank ends up locked after the
            // flag byte is written.
            UnlockMemoryBank(FEATURE_MB, node);
            // In this version the flag byte at 0x04 sits directly before the channel block, which
            // starts at 5.
            WriteMemoryBank(FEATURE_MB, ENABLED_ADDR, packet, node);
            LockMemoryBank(FEATURE_MB, node);
        }

        /// <summary>
        /// Reads all data provided by this feature from the memory banks in sequence.
        /// </summary>
        /// <param name="node">Subject node.</param>
        protected override void ReadValuesData(NetworkNode node)
        {
            // The first byte of the block is the active channel count, and each channel number
            // follows as two bytes.
            byte memoryPage = CHANNELS_ADDR_START;
            // number of active channels followed by two bytes per channel
            byte responseLength = 1 + 2 * NUMBER_MAX_CHANNELS;
            // Reads 1 + 2 * 2 = 5 bytes, covering the Data[0] to Data[4] used by HandleValuesData.
            ReadMemoryBank(FEATURE_MB, memoryPage, responseLength, HandleValuesData, node);
        }

        /// <summary>
        /// Writes all sent data provided by this feature for the memory banks, unlocking the memory bank before and locking it after.
        /// </summary>
        /// <param name="values">Values for the parameters provided by this feature.</param>
        /// <param name="node">Subject node.</param>
        protected override void WriteValuesData(byte[] values, NetworkNode node)
        {
            // unlock memory, write and lock again
            UnlockMemoryBank(FEATURE_MB, node);
            byte page = CHANNELS_ADDR_START;
            // The caller's bytes are written unchanged from address 5, so they must match the
            // layout that is read back.
            WriteMemoryBank(FEATURE_MB, page, values, node);
            // Locking again after the write leaves the bank locked between operations.
            LockMemoryBank(FEATURE_MB, node);
        }

        /// <summary>
        /// Handles the enabled data of the DualChannelMode.
        /// </summary>
        /// <param name="message">Subject message.</param>
        protected override void HandleEnabledData(CommunicationMessage message)
        {
            // Only 0x01 is read as enabled; every other value gives false.
            bool data = message.Data[0] == 0x01;
            FeatureData[Utility.FeatureSet.AocDualChannel.Enabled].Rows.Add(data);
        }

        /// <summary>
        /// Handles the values related data of this feature.
        /// </summary>
        /// <param name="message">Subject message.</param>
        protected override void HandleValuesData(CommunicationMessage message)
        {
            // first, get the number of active channels
            Int32 numChannelsActive = message.Data[0];
            // The active count is recorded without a range check.
            FeatureData[Utility.FeatureSet.AocDualChannel.NumberOfActiveChannels].Rows.Add(numChannelsActive);

            // second, get the channels numbers
            Int32 addrStart = 1;
            // get all bytes to shorts (iterating in two steps)
            // NOTE: must do iteration in steps of number of bytes per channel
            for (Int32 i = addrStart; i < NUMBER_MAX_CHANNELS * 2; i += 2)
            {
                // get short for each iteration with shift
                Int32 chNumber = (message.Data[i] << FIRST_BYTE_SHIFT) + message.Data[i + 1];
                // With i = 1 and i = 3, each channel is the high byte times 256 plus the low byte.
                // For example, 0x00 and 0x0A give 10. Two channel rows are added on every read.
                FeatureData[Utility.FeatureSet.AocDualChannel.Channels].Rows.Add(chNumber);
            }
        }
    }
}
