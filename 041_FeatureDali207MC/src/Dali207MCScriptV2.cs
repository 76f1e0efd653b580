/*
 * Reads and writes settings for four channels kept in one memory bank of a network node,
 * overriding the read and write hooks of the V1 script. Each read asks for eight bytes from
 * address 4 and gets the reply through a callback, which adds each byte it uses as a row in a
 * FeatureData table. Each write goes to the same bank at a channel's start address and sits
 * between an unlock call and a lock call on that bank.
 */
using CommLayer;
using CommLayerInterface;
using NetworkLayout;
using System.Collections.Generic;
using Utility;

namespace FeatureDali207MC
{
    public class Dali207MCScriptV2 : Dali207MCScriptV1
    {
        /// <summary>
        /// Every read and write below uses this bank, and it is the only entry that UsedMemoryBanks
        /// reports.
        /// </summary>
        private const ushort FEATURE_MB = 49419;

        /// <summary>
        /// The bank holds two bytes per channel from here, so channel n starts at 4 + 2*(n-1): 4,
        /// 6, 8 and 10, which match the write addresses below.
        /// </summary>
        private const byte FIRST_ADDRESS = 4;
        private const byte FIRST_CHANNEL_NUMBER_OF_BYTES = 2;

        /// <summary>
        /// Covers all four two-byte channels, bank addresses 4 through 11.
        /// </summary>
        private const byte NUMBER_OF_BYTES = 8;

        private const byte SECOND_CHANNEL_WRITE_ADDRESS = 6;
        private const byte SECOND_CHANNEL_NUMBER_OF_BYTES = 2;

        private const byte THIRD_CHANNEL_WRITE_ADDRESS = 8;
        private const byte THIRD_CHANNEL_NUMBER_OF_BYTES = 2;

        private const byte Fourth_CHANNEL_WRITE_ADDRESS = 10;
        private const byte Fourth_CHANNEL_NUMBER_OF_BYTES = 2;


        public Dali207MCScriptV2(ICommunicationManager commManager)
            : base(commManager)
        {
        }

        public override List<ushort> UsedMemoryBanks()
        {
            return new List<ushort> { FEATURE_MB };
        }

        protected override void ReadValuesData(NetworkNode node)
        {
            // The result comes through the callback, not a return value, and ReadValuesDataInner
            // fills the tables from the reply.
            ReadMemoryBank(FEATURE_MB, FIRST_ADDRESS, NUMBER_OF_BYTES, ReadValuesDataInner, node); //address 4, 5, 6, 7, 8, 9, 10, 11
        }

        protected override void ReadChannelValuesData(NetworkNode node)
        {
            // Reads the same eight-byte span as ReadValuesData, but this callback uses only the
            // first four bytes.
            ReadMemoryBank(FEATURE_MB, FIRST_ADDRESS, NUMBER_OF_BYTES, ReadChanelValuesDataInner, node); //address 4, 5, 6, 7, 8, 9, 10, 11
        }

        protected override void WriteValuesData(byte[] values, NetworkNode node)
        {
            // The unlock comes first and the lock last, so the write sits between them and the
            // bank is locked again after each write.
            UnlockMemoryBank(FEATURE_MB, node);
            // No byte count is passed, so the length of values sets how far the write reaches.
            // Eight bytes from address 4 would cover all four channels.
            WriteMemoryBank(FEATURE_MB, FIRST_ADDRESS, values, node);
            LockMemoryBank(FEATURE_MB, node);
        }

        protected override void WriteSecondChannelValuesData(byte[] values, NetworkNode node)
        {
            UnlockMemoryBank(FEATURE_MB, node);
            WriteMemoryBank(FEATURE_MB, SECOND_CHANNEL_WRITE_ADDRESS, values, node);
            LockMemoryBank(FEATURE_MB, node);
        }

        protected override void WriteThirdChannelValuesData(byte[] values, NetworkNode node)
        {
            UnlockMemoryBank(FEATURE_MB, node);
            WriteMemoryBank(FEATURE_MB, THIRD_CHANNEL_WRITE_ADDRESS, values, node);
            LockMemoryBank(FEATURE_MB, node);
        }

        protected override void WriteFourthChannelValuesData(byte[] values, NetworkNode node)
        {
            UnlockMemoryBank(FEATURE_MB, node);
            // Channel 4 starts at address 10, the last two bytes of the read span.
            WriteMemoryBank(FEATURE_MB, Fourth_CHANNEL_WRITE_ADDRESS, values, node);
            LockMemoryBank(FEATURE_MB, node);
        }

        /// <summary>
        /// Reply byte i comes from bank address 4 + i, so even indices are fast fade times and odd
        /// ones are dimming curves. For example, Data[3] at address 7 is channel 2's dimming curve.
        /// message.Data must hold at least eight bytes.
        /// </summary>
        private void ReadValuesDataInner(CommunicationMessage message)
        {
            FeatureData[FeatureSet.Dali207MC.Channel1FastFadeTimeMC].Rows.Add(message.Data[0]);
            FeatureData[FeatureSet.Dali207MC.Channel1DimmingCurveMC].Rows.Add(message.Data[1]);
            FeatureData[FeatureSet.Dali207MC.Channel2FastFadeTimeMC].Rows.Add(message.Data[2]);
            FeatureData[FeatureSet.Dali207MC.Channel2DimmingCurveMC].Rows.Add(message.Data[3]);
            FeatureData[FeatureSet.Dali207MC.Channel3FastFadeTimeMC].Rows.Add(message.Data[4]);
            FeatureData[FeatureSet.Dali207MC.Channel3DimmingCurveMC].Rows.Add(message.Data[5]);
            FeatureData[FeatureSet.Dali207MC.Channel4FastFadeTimeMC].Rows.Add(message.Data[6]);
            FeatureData[FeatureSet.Dali207MC.Channel4DimmingCurveMC].Rows.Add(message.Data[7]);
        }

        /// <summary>
        /// Uses only Data[0] to Data[3], bank addresses 4 to 7, one byte for each of the four
        /// channel settings tables.
        /// </summary>
        private void ReadChanelValuesDataInner(CommunicationMessage message)
        {
            FeatureData[FeatureSet.Dali207MC.ChannelOneSettingsMC].Rows.Add(message.Data[0]);
            FeatureData[FeatureSet.Dali207MC.ChannelTwoSettingsMC].Rows.Add(message.Data[1]);
            FeatureData[FeatureSet.Dali207MC.ChannelThreeSettingsMC].Rows.Add(message.Data[2]);
            FeatureData[FeatureSet.Dali207MC.ChannelFourSettingsMC].Rows.Add(message.Data[3]);
        }
    }
}
