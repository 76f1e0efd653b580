/*
 * Reads and writes a node's enabled-feature bit masks and its password through memory banks. The
 * public read and write calls clear the stored enabled-features data at once and queue the real
 * work. On write, the queued encoder turns selected features into a bit mask through the index
 * groups and writes it. On read, the response bytes are decoded back into feature ids through the
 * same groups. Bank accesses are wrapped as unlock, access, lock, and a write with nothing
 * selected in the full list also zeroes the password bank.
 */
using CommLayerInterface;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using NetworkLayout;

namespace FeatureOwp
{
    public class OwpScriptV2 : OwpScript
    {
        /// <summary>
        /// Bank numbers, start addresses and byte lengths used for every access; both enabled banks
        /// are read and written starting at the same address.
        /// </summary>
        private const ushort ENABLED_MB = 0x2B00;
        private const ushort ENABLED_MULTICHANNEL_MB = 0xC106;
        private const byte ENABLED_ADDRESS = 0x04;
        private const byte ENABLED_DATA_LENGTH = 0x07;
        private const byte ENABLED_MULTICHANNEL_DATA_LENGTH = 0x01;
        private const ushort PWD_MB = 0x2C00;
        private const byte PWD_ADDRESS = 0x04;
        private const byte PWD_DATA_LENGTH = 0x04;

        /// <summary>
        /// Each group maps a set of bit positions to feature ids; encoding sets all of a group's
        /// bits, and decoding reports a group only when all of them are set.
        /// </summary>
        private readonly List<FeatureIndexGroup> enabledFeatureGroups = new List<FeatureIndexGroup>();
        private readonly List<FeatureIndexGroup> multiChannelFeatureGroups = new List<FeatureIndexGroup>();

        /// <summary>
        /// Bit count comes from the byte length: 7 bytes give 56 positions, so group indexes must
        /// lie in 0..55 or BitArray throws ArgumentOutOfRangeException.
        /// </summary>
        internal virtual byte EnabledBitCount => (byte)(EnabledDataLength * 8);
        internal virtual byte EnabledDataLength => ENABLED_DATA_LENGTH;

        public OwpScriptV2(CommLayer.ICommunicationManager commManager)
            : base(commManager)
        {
        }
        /// <summary>
        /// One byte by default, giving 8 bits, so multichannel group indexes must lie in 0..7.
        /// </summary>
        internal virtual byte MultiChannelBitCount => (byte)(MultiChannelDataLength * 8);
        internal virtual byte MultiChannelDataLength => ENABLED_MULTICHANNEL_DATA_LENGTH;

        /// <summary>
        /// The encoders and decoders reach the groups only through these virtual properties, so an
        /// override changes the write mapping and the read mapping together.
        /// </summary>
        internal virtual List<FeatureIndexGroup> EnabledFeatureGroups => enabledFeatureGroups;
        internal virtual List<FeatureIndexGroup> MultiChannelFeatureGroups => multiChannelFeatureGroups;

        public override List<ushort> UsedMemoryBanks()
        {
            return new List<ushort>{ENABLED_MB, PWD_MB};
        }

        public void ReadEnabledFeatures(NetworkNode node, List<OwpFeature> features = null)
        {
            // Cleared before the queued read runs, so the rows later stored by the handlers come
            // only from this read.
            FeatureData[Utility.FeatureSet.Owp.EnabledFeatures].Clear();

            QueueAction(() => { ReadEnabledFeaturesData(node, features); }, Utility.FeatureSet.Owp.EnabledFeatures,
                CommLayerInterface.ReadWriteStatus.ReadStarted, node);
        }

        public void WriteEnabledFeatures(List<OwpFeature> allFeatures, NetworkNode node)
        {
            List<OwpFeature> features;

            FeatureData[Utility.FeatureSet.Owp.EnabledFeatures].Clear();

            // Features whose trimmed, lower-cased id ends with either suffix are left out of the
            // encoded set, but the full list still decides whether anything is selected.
            var enabledFeatures = allFeatures.Where(f => f.FeatureId.Trim().ToLower().EndsWith(ScriptIdStrings.po(14055))
                                               || f.FeatureId.Trim().ToLower().EndsWith(ScriptIdStrings.po(14034))).ToList();
            features = allFeatures.Except(enabledFeatures).ToList();

            QueueAction(() => { EncodeEnabledFeatures(features, allFeatures, node); }, Utility.FeatureSet.Owp.EnabledFeatures, 
                CommLayerInterface.ReadWriteStatus.WriteStarted, node);
        }
        
        public void WriteMultiChannelEnabledFeatures(List<OwpFeature> allFeatures, NetworkNode node)
        {
            FeatureData[Utility.FeatureSet.Owp.EnabledFeatures].Clear();
            
            // Only ids with these suffixes are encoded into the multichannel mask; the full list
            // is still passed on for the selection check that decides password zeroing.
            var multiChannelFeatures = allFeatures.Where(x => x.FeatureId.Trim().ToLower().EndsWith(ScriptIdStrings.po(14030))
                || x.FeatureId.Trim().ToLower().EndsWith(ScriptIdStrings.po(14009))).ToList();
    
            QueueAction(() => { EncodeMultiChannelFeatures(multiChannelFeatures, allFeatures, node); }, Utility.FeatureSet.Owp.EnabledFeatures, 
                CommLayerInterface.ReadWriteStatus.WriteStarted, node);
        }

        protected override void ReadPasswordData(NetworkNode node)
        {
            UnlockMemoryBank(PWD_MB, node);
            ReadMemoryBank(PWD_MB, PWD_ADDRESS, PWD_DATA_LENGTH, HandlePasswordData, node);
            LockMemoryBank(PWD_MB, node);
        }

        protected override void WritePasswordData(byte[] password, NetworkNode node, bool allowEnabledWrite)
        {
            // The allowEnabledWrite flag is not passed on; the base helper receives only the
            // password bank and its address.
            WritePasswordValues(password, node, PWD_MB, PWD_ADDRESS);
        }

        protected override void HandlePasswordData(CommunicationMessage message)
        {
            // The first four response bytes are copied in reverse order.
            var receivedPwdArr = new byte[4];
            receivedPwdArr[0x00] = message.Data[0x03];
            receivedPwdArr[0x01] = message.Data[0x02];
            receivedPwdArr[0x02] = message.Data[0x01];
            receivedPwdArr[0x03] = message.Data[0x00];

            // This is the same array, not a copy, so Reverse changes receivedPwdArr. On a
            // little-endian machine the two reversals cancel and ToUInt32 reads Data[0] as the
            // lowest byte: Data 01 02 03 04 gives 0x04030201.
            var convertedForMachine = receivedPwdArr;
            // Convert to big endian
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(convertedForMachine);
            }

            StorePasswordData(BitConverter.ToUInt32(convertedForMachine, 0));
        }

        protected void ReadEnabledFeaturesData(NetworkNode node, List<OwpFeature> features)
        {
            var enabledFeaturesMb = ENABLED_MB;
            var enabledAddress = ENABLED_ADDRESS;
            var enabledDataLength = EnabledDataLength;

            // The multichannel bank is read only when features is non-empty and at least one id
            // ends with one of these suffixes; with null or empty features only the main bank is
            // read.
            ReadMemoryBank(enabledFeaturesMb, enabledAddress, enabledDataLength, HandleEnabledFeaturesData, node);

            if (features != null && features.Count > 0
                                 && features.Any(x => x.FeatureId.Trim().ToLower().EndsWith(ScriptIdStrings.po(14005))
                                                      || x.FeatureId.Trim().ToLower().EndsWith(ScriptIdStrings.po(13984))))
            {
                ReadMemoryBank(ENABLED_MULTICHANNEL_MB, ENABLED_ADDRESS, MultiChannelDataLength, HandleEnabledMultiChannelFeaturesData, node);
            }
        }
        
        /// <summary>
        /// For each selected feature that belongs to a group, every index of that group is set;
        /// features with no group or not selected leave their bits clear. Example: a group {3, 10}
        /// gives data[0]=0x08 and data[1]=0x04, since CopyTo packs index 0 into the lowest bit of
        /// byte 0.
        /// </summary>
        private void EncodeEnabledFeatures(List<OwpFeature> enabledFeatures, List<OwpFeature> allFeatures, NetworkNode node)
        {
            var data = new byte[EnabledDataLength];
            var bitArray = new BitArray(EnabledBitCount);

            foreach (var enabledFeature in enabledFeatures)
            {
                // The group is found by exact, case-sensitive id, unlike the trimmed lower-case
                // suffix checks that chose the lists; if several groups hold the id, the first one
                // wins.
                var group = EnabledFeatureGroups.FirstOrDefault(f => f.FeatureIds.Contains(enabledFeature.FeatureId));
                if (group == null || !enabledFeature.Selected)
                    continue;

                var indexes = group.FeatureIndexes;
                for (int i = 0; i < indexes.Length; i += 0x01)
                {
                    var index = indexes[i];
                    bitArray[index] = true;
                }
            }

            bitArray.CopyTo(data, 0x00);

            // This passes false when no feature in the full list is selected, which makes the
            // write also zero the password bank.
            WriteEnabledFeaturesData(data, node, allFeatures.Any(x => x.Selected));
        }

        /// <summary>
        /// Uses the same encoding as EncodeEnabledFeatures, but with the one-byte multichannel
        /// groups and bank.
        /// </summary>
        private void EncodeMultiChannelFeatures(List<OwpFeature> enabledMultiChannelFeatures, List<OwpFeature> allFeatures, NetworkNode node)
        {
            var data = new byte[MultiChannelDataLength];
            var bitArray = new BitArray(MultiChannelBitCount);

            foreach (var enabledMultiChannelFeature in enabledMultiChannelFeatures)
            {
                var group = MultiChannelFeatureGroups.FirstOrDefault(f => f.FeatureIds.Contains(enabledMultiChannelFeature.FeatureId));
                if (group == null || !enabledMultiChannelFeature.Selected)
                    continue;

                var indexes = group.FeatureIndexes;
                for (int i = 0; i < indexes.Length; i += 0x01)
                {
                    var index = indexes[i];
                    bitArray[index] = true;
                }
            }

            bitArray.CopyTo(data, 0x00);

            WriteMultiChannelEnabledFeaturesData(data, node, allFeatures.Any(x => x.Selected));
        }
        
        private void HandleEnabledFeaturesData(CommunicationMessage message)
        {
            var enabledFeatures = new List<string>();

            // BitArray numbers the bits from the lowest bit of Data[0] upward; an index past the
            // end of Data's bits throws ArgumentOutOfRangeException.
            var bits = new BitArray(message.Data);
            foreach (var group in EnabledFeatureGroups)
            {
                // Starts true, so a group with no indexes counts as enabled; any clear bit among
                // its indexes turns it false.
                var containsFeatures = true;
                var indexes = group.FeatureIndexes;
                for (int i = 0; i < indexes.Length; i += 0x01)
                {
                    var index = indexes[i];
                    containsFeatures &= bits[index];

                }

                if (!containsFeatures)
                    continue;
                enabledFeatures.AddRange(group.FeatureIds);
            }

            StoreEnabledFeatures(enabledFeatures);
        }

        private void HandleEnabledMultiChannelFeaturesData(CommunicationMessage message)
        {
            // A failed read stores nothing, and a successful read with no fully set group adds no
            // row, so the main bank's row stands alone.
            if (message.Result == CommLayerInterface.Result.Success)
            {
                var enabledFeatures = new List<string>();

                var bits = new BitArray(message.Data);
                foreach (var group in MultiChannelFeatureGroups)
                {
                    var containsFeatures = true;
                    var indexes = group.FeatureIndexes;
                    for (int i = 0; i < indexes.Length; i += 0x01)
                    {
                        var index = indexes[i];
                        containsFeatures &= bits[index];
                    }

                    if (!containsFeatures) continue;
                    enabledFeatures.AddRange(group.FeatureIds);
                }

                if (enabledFeatures.Count > 0x00)
                {
                    StoreEnabledFeatures(enabledFeatures);
                }
            }
        }
        
        /// <summary>
        /// The enabled flag tells whether any feature in the full list was selected; when it is
        /// false, the password bank is overwritten with four zero bytes after the mask is written.
        /// </summary>
        private void WriteEnabledFeaturesData(byte[] enabledData, NetworkNode node, bool enabled)
        {
            UnlockMemoryBank(ENABLED_MB, node);
            WriteMemoryBank(ENABLED_MB, ENABLED_ADDRESS, enabledData, node);
            LockMemoryBank(ENABLED_MB, node);

            if (enabled)
                return;

            UnlockMemoryBank(PWD_MB, node);
            WriteMemoryBank(PWD_MB, PWD_ADDRESS, new byte[PWD_DATA_LENGTH], node);
            LockMemoryBank(PWD_MB, node);
        }
        
        /// <summary>
        /// Mirrors WriteEnabledFeaturesData for the multichannel bank, including the password
        /// zeroing when nothing is selected.
        /// </summary>
        private void WriteMultiChannelEnabledFeaturesData(byte[] enabledMultiChannelData, NetworkNode node, bool enabled)
        {
            UnlockMemoryBank(ENABLED_MULTICHANNEL_MB, node);
            WriteMemoryBank(ENABLED_MULTICHANNEL_MB, ENABLED_ADDRESS, enabledMultiChannelData, node);
            LockMemoryBank(ENABLED_MULTICHANNEL_MB, node);

            if (enabled)
                return;

            UnlockMemoryBank(PWD_MB, node);
            WriteMemoryBank(PWD_MB, PWD_ADDRESS, new byte[PWD_DATA_LENGTH], node);
            LockMemoryBank(PWD_MB, node);
        }

        private void StoreEnabledFeatures(List<string> features)
        {
            // Each decode adds one row holding its id list, so a read that decodes both banks can
            // leave two rows.
            FeatureData[Utility.FeatureSet.Owp.EnabledFeatures].Rows.Add(features);
        }

        /// <summary>
        /// Pairs bit positions with the feature ids they stand for; one group can name several ids,
        /// and all of them are reported together when its bits are set.
        /// </summary>
        internal class FeatureIndexGroup
        {
            internal FeatureIndexGroup(int[] indexes, string[] featureIds)
            {
                FeatureIndexes = indexes;
                FeatureIds = featureIds;
            }

            internal int[] FeatureIndexes { get; set; }

            internal string[] FeatureIds { get; set; }
        }
    }
}
