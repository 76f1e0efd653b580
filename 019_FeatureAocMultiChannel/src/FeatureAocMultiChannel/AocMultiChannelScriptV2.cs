using System;
using System.Collections.Generic;
using CommLayer;
using CommLayerInterface;
using NetworkLayout;
using Utility;

namespace FeatureAocMultiChannel
{
    /// <summary>
    /// Layout for the firmware that keeps the feature in memory bank 0xC0C2, with the enable flag
    /// apart from the channel block.
    /// </summary>
    public class AocMultiChannelScriptV2 : AocMultiChannelScript
    { 
        private const UInt16 FEATURE_MB = 0xC0C2;

        private const byte ENABLED_ADDR = 0x22;
        private const byte CHANNELS_ADDR_START = 0x05;

        private const byte NUMBER_MIN_CHANNELS = 1;
        private const byte NUMBER_MAX_CHANNELS = 6;

        private const int FIRST_BYTE_SHIFT = 8;

        public AocMultiChannelScriptV2(ICommunicationManager commManager) : base(commManager)
        {
        }

        /// <summary>
        /// Only this bank is touched, so only it needs to be listed for unlock and lock.
        /// </summary>
        public override List<UInt16> UsedMemoryBanks()
        {
            return new List<UInt16> { FEATURE_MB };
        }

        /// <summary>
        /// Read the status of multi channel feature
        /// </summary>
        /// <param name="node">Destination node</param>
        protected override void ReadEnabledData(NetworkNode node)
        {
            base.ReadMemoryBank(FEATURE_MB, ENABLED_ADDR, 1, HandleEnabledData, node);
        }

        /// <summary>
        /// Write the status of multi channel feature
        /// </summary>
        /// <param name="enabled">Parameter</param>
        /// <param name="node">Destination node</param>
        protected override void WriteEnabledData(bool enabled, NetworkNode node)
        {
            // The flag is stored as one byte holding the FeatureStatus value.
            Byte value = (byte)(enabled ? FeatureStatus.Enabled : FeatureStatus.Disabled);
            byte[] values;

            // 1. Unlock
            base.UnlockMemoryBank(FEATURE_MB, node);
            // 2. Write
            values = new byte[1];
            values[0] = value;
            base.WriteMemoryBank(FEATURE_MB, ENABLED_ADDR, values, node);
            // 3. Lock
            base.LockMemoryBank(FEATURE_MB, node);
        }

        /// <summary>
        /// Read the channels of multi channel feature
        /// </summary>
        /// <param name="node">Destination node</param>
        protected override void ReadValuesData(NetworkNode node)
        {
            // The whole channel block is read in one request, count byte and all channel words
            // together.
            byte numberOfBytes = (byte)ChannelsNumberOfBytes.Total44Bits;

            base.ReadMemoryBank(FEATURE_MB, CHANNELS_ADDR_START, numberOfBytes, HandleValuesData, node);
        }

        /// <summary>
        /// Write the channels of multi channel feature
        /// </summary>
        /// <param name="values">Channels values</param>
        /// <param name="node">Destination node</param>
        protected override void WriteValuesData(byte[] values, NetworkNode node)
        {

            // 1. Unlock
            base.UnlockMemoryBank(FEATURE_MB, node);
            // 2. Write
            base.WriteMemoryBank(FEATURE_MB, CHANNELS_ADDR_START, values, node);
            // 3. Lock
            base.LockMemoryBank(FEATURE_MB, node);
        }

        /// <summary>
        /// Handle received data about status of multi channel feature
        /// </summary>
        /// <param name="message">Received message</param>
        protected override void HandleEnabledData(CommunicationMessage message)
        {
            // Any byte other than the Enabled value reads as disabled, not only the Disabled
            // value.
            bool value = (message.Data[0] == (byte)FeatureStatus.Enabled);

            FeatureData[FeatureSet.AocMultiChannel.Enabled].Rows.Add(value);
        }

        /// <summary>
        /// Handle received data about channels of multi channel feature
        /// </summary>
        /// <param name="message">Received message</param>
        protected override void HandleValuesData(CommunicationMessage message)
        {
            int value;
            // The count byte is stored as read; it is not checked against the channel limits and
            // does not limit the loop below.
            int numberOfChannels = message.Data[(int)ChannelsStartAddr.NumberOfChannels];
            FeatureData[FeatureSet.AocMultiChannel.NumberOfActiveChannels].Rows.Add(numberOfChannels);

            // Every channel slot in the block is decoded, active or not, two bytes per step, so
            // Channels always gets the same number of rows.
            for (int i = (int)ChannelsStartAddr.Ch1; i < (int)ChannelsNumberOfBytes.Total44Bits; i += sizeof(short))
            {
                // Big-endian, high byte first: bytes 0x01, 0x2C give 300.
                value = (message.Data[i] << FIRST_BYTE_SHIFT) + message.Data[i + 1];
                FeatureData[FeatureSet.AocMultiChannel.Channels].Rows.Add(value);
            }
        }
    }
}
