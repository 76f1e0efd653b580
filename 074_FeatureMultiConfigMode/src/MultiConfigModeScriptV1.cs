/*
 * Version 1 mapping of the feature onto node memory. The configuration mode is one byte at address
 * 0x04 of bank 0xA100. The flags are two bytes at address 0x15 of bank 0x4F00. Writes go only to
 * bank 0xA100, wrapped in unlock and lock calls. The read callbacks append one row to the tables
 * the base class created. The flag callback splits the first byte into eight 0/1 values and takes
 * bit 0 of the second byte as the ninth.
 */
using System;
using System.Collections.Generic;
using CommLayer;
using CommLayerInterface;
using NetworkLayout;
using Utility;

namespace FeatureMultiConfigMode
{
    public class MultiConfigModeScriptV1 : MultiConfigModeScript
    {
        private const ushort FEATURE_MB = 0xA100;
        private const byte FIRST_ADDRESS = 0x04;
        private const byte NUMBER_OF_BYTES = 0x01;

        private const ushort PROPERTY_MB = 0x4F00;
        private const byte PROPERY_FIRST_ADDRESS = 0x15;
        private const byte PROPERTY_NUMBER_OF_BYTES = 0x02;

        public MultiConfigModeScriptV1(ICommunicationManager commManager) : base(commManager) { }
        /// <summary>
        /// Lists only FEATURE_MB; PROPERTY_MB, which ReadConfiguraionValuesData also reads, is not
        /// included.
        /// </summary>
        public override List<UInt16> UsedMemoryBanks()
        {
            return new List<UInt16>() { FEATURE_MB };
        }

        protected override void ReadValuesData(NetworkNode node)
        {
            ReadMemoryBank(FEATURE_MB, FIRST_ADDRESS, NUMBER_OF_BYTES, ReadComplete, node);
        }

        protected override void ReadConfiguraionValuesData(NetworkNode node)
        {
            ReadMemoryBank(PROPERTY_MB, PROPERY_FIRST_ADDRESS, PROPERTY_NUMBER_OF_BYTES, ReadConfiugrationComplete, node);
        }

        /// <summary>
        /// The bank is unlocked before the write and locked again after it; values are written
        /// starting at FIRST_ADDRESS.
        /// </summary>
        protected override void WriteValuesData(byte[] values, NetworkNode node)
        {
            UnlockMemoryBank(FEATURE_MB, node);
            WriteMemoryBank(FEATURE_MB, FIRST_ADDRESS, values, node);
            LockMemoryBank(FEATURE_MB, node);
        }

        /// <summary>
        /// Stores the single mode byte read from address 0x04 as one row in the ConfigurationMode
        /// table.
        /// </summary>
        private void ReadComplete(CommunicationMessage message)
        {
            FeatureData[FeatureSet.MultiConfigMode.ConfigurationMode].Rows.Add(
                new object[]
                {
                    message.Data[0]
                });
        }

        private void ReadConfiugrationComplete(CommunicationMessage message)
        {
            // Convert.ToString(b, 2) drops leading zeros, so PadLeft forces 8 characters. That
            // makes index 0 bit 7 and index 7 bit 0. Example: 0x05 gives "101", padded to
            // "00000101".
            var binary = Convert.ToString(message.Data[0], 2).PadLeft(8, '0');

            var array = new string[binary.Length];
            var index = 0;
            // The padded string holds only '0' and '1', so every character is copied and index
            // ends at 8; the default branch is never taken for this input.
            foreach (var character in binary)
            {
                switch (character)
                {
                    case '0':
                    case '1':
                        array[index] = character.ToString();
                        index += 1;
                        break;
                    default:
                        continue;
                }
            }
            // Bit 0 maps to OneOf207 through bit 3 to FourOf207, bits 4 and 5 to the two 209TC
            // flags, bit 6 to RGBWAF and bit 7 to RGBWAFPlusXY. Continuing 0x05: OneOf207 = 1,
            // ThreeOf207 = 1, all others 0.
            byte config0of207 = byte.Parse(array[7]);
            byte config1of207 = byte.Parse(array[6]);
            byte config2of207 = byte.Parse(array[5]);
            byte config3of207 = byte.Parse(array[4]);
            byte config0of209tc = byte.Parse(array[3]);
            byte config1of209tc = byte.Parse(array[2]);
            byte config0of209rgbwaf = byte.Parse(array[1]);
            byte config0of209rgbwafPlusXY = byte.Parse(array[0]);

            // Each flag table gets exactly one 0/1 row per completed read, since
            // ReadConfigurationValues cleared them before queuing.
            FeatureData[FeatureSet.MultiConfigMode.OneOf207].Rows.Add(
                new object[]
                {
                    config0of207
                });
            FeatureData[FeatureSet.MultiConfigMode.TwoOf207].Rows.Add(
                new object[]
                {
                    config1of207
                });
            FeatureData[FeatureSet.MultiConfigMode.ThreeOf207].Rows.Add(
                new object[]
                {
                    config2of207
                });
            FeatureData[FeatureSet.MultiConfigMode.FourOf207].Rows.Add(
                new object[]
                {
                    config3of207
                });
            FeatureData[FeatureSet.MultiConfigMode.OneOf209TC].Rows.Add(
                new object[]
                {
                    config0of209tc
                });
            FeatureData[FeatureSet.MultiConfigMode.TwoOf209TC].Rows.Add(
                new object[]
                {
                    config1of209tc
                });
            FeatureData[FeatureSet.MultiConfigMode.OneOf209RGBWAF].Rows.Add(
                new object[]
                {
                    config0of209rgbwaf
                });
            FeatureData[FeatureSet.MultiConfigMode.OneOf209RGBWAFPlusXY].Rows.Add(
                new object[]
                {
                    config0of209rgbwafPlusXY
                });

            // message.Data must hold at least two bytes here; the second byte goes through the
            // same padding and split as the first.
            var binary1 = Convert.ToString(message.Data[1], 2).PadLeft(8, '0');

            var array1 = new string[binary1.Length];
            var index1 = 0;
            foreach (var character in binary1)
            {
                switch (character)
                {
                    case '0':
                    case '1':
                        array1[index1] = character.ToString();
                        index1 += 1;
                        break;
                    default:
                        continue;
                }
            }

            // Only bit 0 of the second byte is used and higher bits are ignored; for example 0x03
            // gives "00000011", so the value is 1.
            byte config0of207total = byte.Parse(array1[7]);

            FeatureData[FeatureSet.MultiConfigMode.OneOf207PlusOneOf209TC].Rows.Add(
                new object[]
                {
                    config0of207total
                });
        }
    }
}
