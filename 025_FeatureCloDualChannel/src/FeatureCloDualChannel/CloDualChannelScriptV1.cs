/*
 * Reads and writes a two-channel dimming feature in memory bank 0xC104 of a network node, with the
 * on/off flag at address 0x04 and the values block starting at 0x05. Each read passes a handler
 * that parses the reply into FeatureData rows. Each write builds a byte buffer and sends it
 * between an unlock and a lock of the bank. The values block has the length ConfigValues.ld(10),
 * whatever channel count is passed in. It holds an active-channel count byte, then time and
 * dim-level pairs for channel one, then channel two.
 */
using CommLayer;
using CommLayerInterface;
using FeatureClo;
using NetworkLayout;
using System;
using System.Collections.Generic;
using Utility;

namespace FeatureCloDualChannel
{ 
    public class CloDualChannelScriptV1 : CloDualChannelScript
    { 
        private const ushort FEATURE_MB = 0xC104;
        private const byte ENABLED_ADDR = 0x04;
        private const byte DIM_VALUES_ADDR = 0x05;
        private const byte NUMBER_MAX_CHANNELS = 0x02;

        public CloDualChannelScriptV1(ICommunicationManager commManager)
            : base(commManager) { }

        public override List<ushort> UsedMemoryBanks()
        { 
            return new List<ushort>
            {
                FEATURE_MB,
            };
        }

        protected override void ReadEnabledData(NetworkNode node)
        {
            ReadMemoryBank(FEATURE_MB,
                ENABLED_ADDR, 
                0x01, 
                HandleEnabledData, 
                node);
        }

        protected override void WriteEnabledData(bool enabled, NetworkNode node)
        { 
            var data = new byte[0x01];
            var powerOn = enabled ? 0x01 : 0x00;
            data[0x00] = (byte)powerOn;

            // The bank is unlocked only around this single write and locked again straight after
            // it.
            UnlockMemoryBank(FEATURE_MB, node);
            WriteMemoryBank(FEATURE_MB, ENABLED_ADDR, data, node);
            LockMemoryBank(FEATURE_MB, node);
        }

        protected override void ReadValuesData(NetworkNode node, int numberOfChannels)
        {
            var count = (byte)ConfigValues.ld(10);

            ReadMemoryBank(FEATURE_MB,
                DIM_VALUES_ADDR, 
                count, 
                HandleValuesData, 
                node);
        }

        protected override void WriteValuesData(int numberOfActiveChannels, 
            List<List<CloScene>> channels, 
            int numberOfChannels, 
            NetworkLayout.NetworkNode node)
        { 
            var count = (byte)ConfigValues.ld(10);

            var bytes = new byte[count];
            var writeAddressStart = 0x01;
            bytes[0x00] = (byte)numberOfActiveChannels;

            // Writes the scene lists of channels[0] and then channels[1], two bytes per scene, so
            // the list needs at least two entries. All pairs must fit in the bytes after the
            // header, or the write throws.
            for (var i = 0x00; i < NUMBER_MAX_CHANNELS; i++)
            {
                var channel = channels[i];

                foreach (var group in channel)
                {
                    bytes[writeAddressStart] = Convert.ToByte(group.Time);
                    bytes[writeAddressStart + 0x01] = Convert
                        .ToByte(group.DimLevel);

                    writeAddressStart += 0x02;
                }
            }

            UnlockMemoryBank(FEATURE_MB, node);
            WriteMemoryBank(FEATURE_MB, DIM_VALUES_ADDR, bytes, node);
            LockMemoryBank(FEATURE_MB, node);
        }


        protected override void HandleEnabledData(CommunicationMessage message)
        { 
            // Any byte other than exactly 0x01 yields false.
            var enabled = message.Data[0x00] == 0x01;

            FeatureData[FeatureSet.CloDualChannel.Enabled].Rows.Add(enabled);
        }

        protected override void HandleValuesData(CommunicationMessage message)
        { 
            var start = message.Data[0x00];

            var dictionary = new Dictionary<int, string>
            {
                { 0x00, FeatureSet.CloDualChannel.ChannelOneSettings },
                { ConfigValues.ld(8), FeatureSet.CloDualChannel.ChannelTwoSettings },
            };

            var tableName = FeatureSet.CloDualChannel.ChannelOneSettings;

            // Steps through pairs from offset 1 and switches to channel two once the offset equals
            // ConfigValues.ld(8). Each pair becomes one row of time and dim level, so the reply
            // must be one header byte plus whole pairs.
            for (var id = 0x01; id < message.Data.Length; id += 0x02)
            {
                if (dictionary.ContainsKey(id))
                {
                    tableName = dictionary[id];
                }

                FeatureData[tableName].Rows.Add(message.Data[id], message.Data[id + 0x01]);
            }
        }
    }
}
