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
    /// Script for retrieving and updating data from DualChannel smart antenna (version 2), which is using 
    /// dual channel in multi feed antenna.
    /// </summary>
    public class AocDualChannelScriptV2 : AocDualChannelScript
    {
        /// <summary>
        /// Memory bank address of feature data.
        /// </summary>
        private const UInt16 FEATURE_MB = 0xC103;

        /// <summary>
        /// Address in memory bank of the enabled flag.
        /// </summary>
        private const Byte ENABLED_ADDR = 0x22;

        /// <summary>
        /// Address in memory bank of the start for the channels data (all two bytes). 
        /// </summary>
        private const Byte CHANNELS_ADDR_START = 0x05;

        /// <summary>
        /// Minimum of channels of the smart antenna.
        /// </summary>
        private const Byte NUMBER_MIN_CHANNELS = 1;

        /// <summary>
        /// Maximum of channels of the smart antenna.
        /// </summary>
        private const Byte NUMBER_MAX_CHANNELS = 2;

        /// <summary>
        /// Shift of first byte in two byte composition.
        /// </summary>
        private const Int32 FIRST_BYTE_SHIFT = 8;

        public AocDualChannelScriptV2(ICommunicationManager commManager) : base(commManager)
        {
        }

        /// <inheritdoc cref="IScript"/>
        public override System.Collections.Generic.List<UInt16> UsedMemoryBanks()
        {
            // The only bank this version touches, for both the enabled flag and the channel block.
            return new List<UInt16>() { FEATURE_MB };
        }

        /// <summary>
        /// Reads enabled data from the feature memory bank.
        /// </summary>
        /// <param name="node">Subject node.</param>
        protected override void ReadEnabledData(NetworkNode node)
        {
            // In this version the flag sits at 0x22, after the channel block, so it is read
            // separately.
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
            // The unlock, write and lock calls must stay in this order. The write goes between
            // them, so the bank is locked again once the flag is stored.
            UnlockMemoryBank(FEATURE_MB, node);
            // Writes one byte at ENABLED_ADDR: 0x01 when enabled, 0x00 otherwise.
            WriteMemoryBank(FEATURE_MB, ENABLED_ADDR, packet, node);
            LockMemoryBank(FEATURE_MB, node);
        }

        /// <summary>
        /// Reads all data provided by this feature from the memory banks in sequence.
        /// </summary>
        /// <param name="node">Subject node.</param>
        protected override void ReadValuesData(NetworkNode node)
        {
            // The read starts at the channel block, whose first byte is the number of active
            // channels.
            byte memoryPage = CHANNELS_ADDR_START;
            // number of active channels followed by two bytes per channel
            byte responseLength = 1 + 2 * NUMBER_MAX_CHANNELS;
            // With two channels the read is 1 + 2 * 2 = 5 bytes, and HandleValuesData indexes
            // Data[0] to Data[4].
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
            // The values go to CHANNELS_ADDR_START as given, so they must follow the read layout:
            // the count byte, then a high and low byte per channel.
            WriteMemoryBank(FEATURE_MB, page, values, node);
            // Locking follows the write, keeping the bank locked between operations.
            LockMemoryBank(FEATURE_MB, node);
        }

        /// <summary>
        /// Handles the enabled data of the DualChannelMode.
        /// </summary>
        /// <param name="message">Subject message.</param>
        protected override void HandleEnabledData(CommunicationMessage message)
        {
            // Only exactly 0x01 counts as enabled; any other byte value reads back as false.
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
            // The count is stored as read, with no check against the channel range.
            FeatureData[Utility.FeatureSet.AocDualChannel.NumberOfActiveChannels].Rows.Add(numChannelsActive);

            // second, get the channels numbers
            Int32 addrStart = 1;
            // get all bytes to shorts (iterating in two steps)
            // NOTE: must do iteration in steps of number of bytes per channel
            for (Int32 i = addrStart; i < NUMBER_MAX_CHANNELS * 2; i += 2)
            {
                // get short for each iteration with shift
                Int32 chNumber = (message.Data[i] << FIRST_BYTE_SHIFT) + message.Data[i + 1];
                // The loop runs with i = 1 and i = 3, taking the high byte first. For example,
                // bytes 0x01 and 0x2C give (1 << 8) + 44 = 300. Both channel slots are always
                // added, whatever the active count.
                FeatureData[Utility.FeatureSet.AocDualChannel.Channels].Rows.Add(chNumber);
            }
        }
    }
}
