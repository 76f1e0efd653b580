/*
 * Maps the Dali207DC feature onto device memory banks. Reads fetch fixed byte ranges and hand the
 * reply to a callback that appends one row per parameter table in FeatureData. Writes wrap a raw
 * byte write in an unlock and relock of the feature bank.
 */
using System.Collections.Generic;
using NetworkLayout;
using CommLayerInterface;
using CommLayer;
using static Utility.FeatureSet;

namespace FeatureDali207DC
{
    public class Dali207DCScriptV1 : Dali207DCScript
    {
        const ushort FEATURE_MB = 49417;
        const byte FIRST_ADDRESS = 4;
        const byte FIRST_CHANNEL_NUMBER_OF_BYTES = 2;
        const byte NUMBER_OF_BYTES = 4;
        const byte SECOND_CHANNEL_WRITE_ADDRESS = 6;
        const byte SECOND_CHANNEL_NUMBER_OF_BYTES = 2;
        const ushort CHANNEL_FEATURE_MB = 49410;
        const byte CHANNEL_FIRST_ADDRESS = 4;
        const byte CHANNEL_NUMBER_OF_BYTES = 2;

        public Dali207DCScriptV1(ICommunicationManager commManager) : base(commManager) { }

        public override List<ushort> UsedMemoryBanks()
        {
            return new List<ushort> { FEATURE_MB };
        }

        protected override void ReadValuesData(NetworkNode node)
        {
            // Four bytes from address 4 arrive as channel 1 fade time, channel 1 curve, channel 2
            // fade time and channel 2 curve, so addresses 4 to 7 hold those values.
            this.ReadMemoryBank(FEATURE_MB, FIRST_ADDRESS, NUMBER_OF_BYTES, this.ReadValuesDataCallback, node);
        }

        protected override void ReadChannelValuesData(NetworkNode node)
        {
            this.ReadMemoryBank(CHANNEL_FEATURE_MB, CHANNEL_FIRST_ADDRESS, CHANNEL_NUMBER_OF_BYTES, this.ReadChannelValuesDataCallback, node);
        }

        protected override void WriteValuesData(byte[] values, NetworkNode node)
        {
            // Unlock, write, lock in this order keeps the bank writable only for this write and
            // leaves it locked afterwards.
            this.UnlockMemoryBank(FEATURE_MB, node);

            this.WriteMemoryBank(FEATURE_MB, FIRST_ADDRESS, values, node);

            this.LockMemoryBank(FEATURE_MB, node);
        }

        protected override void WriteSecondChannelValuesData(byte[] values, NetworkNode node)
        {
            this.UnlockMemoryBank(FEATURE_MB, node);

            // Address 6 is where the read layout puts channel 2 fade time, so a two-byte array
            // lands on channel 2 fade time and curve at 6 and 7.
            this.WriteMemoryBank(FEATURE_MB, SECOND_CHANNEL_WRITE_ADDRESS, values, node);

            this.LockMemoryBank(FEATURE_MB, node);
        }

        private void ReadValuesDataCallback(CommunicationMessage message)
        {
            // Indexes up to Data[3], so the reply must carry all four requested bytes. Each call
            // appends a row rather than replacing one.
            this.FeatureData[Dali207DC.Channel1FastFadeTime].Rows.Add(new object[] { message.Data[0] });
            this.FeatureData[Dali207DC.Channel1DimmingCurve].Rows.Add(new object[] { message.Data[1] });
            this.FeatureData[Dali207DC.Channel2FastFadeTime].Rows.Add(new object[] { message.Data[2] });
            this.FeatureData[Dali207DC.Channel2DimmingCurve].Rows.Add(new object[] { message.Data[3] });
        }

        private void ReadChannelValuesDataCallback(CommunicationMessage message)
        {
            this.FeatureData[Dali207DC.Channel1Dali207DC].Rows.Add(new object[] { message.Data[0] });
            this.FeatureData[Dali207DC.Channel2Dali207DC].Rows.Add(new object[] { message.Data[1] });
        }
    }
}
