/*
 * Sets up six single-column byte tables for two channels (fast fade time, dimming curve and
 * Dali207DC setting per channel) and offers read and write requests that hand device work to
 * subclass methods. Each table is registered in FeatureData under the same constant that names the
 * table and its only column, so one key finds both. The public methods never touch the device
 * themselves; each wraps an abstract method in a lambda and passes it to QueueAction with an
 * operation key, a reading or writing status and the target node.
 */
using System.Data;
using FeatureGenerics.Scripts;
using CommLayer;
using NetworkLayout;
using CommLayerInterface;
using static Utility.FeatureSet;

namespace FeatureDali207DC
{
    public abstract class Dali207DCScript : FeatureScript
    {
        public Dali207DCScript(ICommunicationManager commManager)
            : base(commManager)

        {
            #region channel 1
            #region fast fade time

            // The table, its column and its FeatureData key all share one constant; the same
            // pattern repeats for each of the six settings below.
            DataTable channel1FastFadeTable = new DataTable(Dali207DC.Channel1FastFadeTime);
            channel1FastFadeTable.Columns.Add(Dali207DC.Channel1FastFadeTime, typeof(byte));
            FeatureData.Add(Dali207DC.Channel1FastFadeTime, channel1FastFadeTable);

            #endregion
            #region dimming curve

            DataTable channel1DimmingTable = new DataTable(Dali207DC.Channel1DimmingCurve);
            channel1DimmingTable.Columns.Add(Dali207DC.Channel1DimmingCurve, typeof(byte));
            FeatureData.Add(Dali207DC.Channel1DimmingCurve, channel1DimmingTable);

            #endregion
            #endregion
            #region channel 2
            #region fast fade time

            DataTable channel2FastFadeTable = new DataTable(Dali207DC.Channel2FastFadeTime);
            channel2FastFadeTable.Columns.Add(Dali207DC.Channel2FastFadeTime, typeof(byte));
            FeatureData.Add(Dali207DC.Channel2FastFadeTime, channel2FastFadeTable);

            #endregion
            #region dimming curve

            DataTable channel2DimmingTable = new DataTable(Dali207DC.Channel2DimmingCurve);
            channel2DimmingTable.Columns.Add(Dali207DC.Channel2DimmingCurve, typeof(byte));
            FeatureData.Add(Dali207DC.Channel2DimmingCurve, channel2DimmingTable);

            #endregion
            #endregion
            #region dali207dc
            #region channel 1

            DataTable channel1Dali207DCTable = new DataTable(Dali207DC.Channel1Dali207DC);
            channel1Dali207DCTable.Columns.Add(Dali207DC.Channel1Dali207DC, typeof(byte));
            FeatureData.Add(Dali207DC.Channel1Dali207DC, channel1Dali207DCTable);

            #endregion
            #region channel 2

            DataTable channel2Dali207DCTable = new DataTable(Dali207DC.Channel2Dali207DC);
            channel2Dali207DCTable.Columns.Add(Dali207DC.Channel2Dali207DC, typeof(byte));
            FeatureData.Add(Dali207DC.Channel2Dali207DC, channel2Dali207DCTable);

            #endregion
            #endregion
        }


        /// <summary>
        /// Empties the fast fade and dimming curve tables of both channels before queuing the read,
        /// so rows from an earlier read are not mixed with new ones; the two Dali207DC channel
        /// tables are left as they are.
        /// </summary>
        public void ReadValues(NetworkNode node)
        {
            FeatureData[Dali207DC.Channel1FastFadeTime].Clear();
            FeatureData[Dali207DC.Channel1DimmingCurve].Clear();
            FeatureData[Dali207DC.Channel2FastFadeTime].Clear();
            FeatureData[Dali207DC.Channel2DimmingCurve].Clear();

            // The lambda captures node, so ReadValuesData runs only when the queued action is
            // executed, not during this call.
            QueueAction(() => { ReadValuesData(node); }, Dali207DC.Values, ReadWriteStatus.Reading, node);

        }
        protected abstract void ReadValuesData(NetworkNode node);


        public void WriteValues(byte[] values, NetworkNode node)
        {
            QueueAction(() => WriteValuesData(values, node), Dali207DC.Values, ReadWriteStatus.Writing, node);
        }

        protected abstract void ReadChannelValuesData(NetworkNode node);


        /// <summary>
        /// Queued under the channel values key rather than the values key, and handed to
        /// WriteSecondChannelValuesData.
        /// </summary>
        public void WriteChannelValues(byte[] values, NetworkNode node)
        {
            QueueAction(() => WriteSecondChannelValuesData(values, node), Dali207DC.Dali207DCChannelValues, ReadWriteStatus.Writing, node);

        }

        protected abstract void WriteValuesData(byte[] values, NetworkNode node);
        protected abstract void WriteSecondChannelValuesData(byte[] values, NetworkNode node);

    }
}
