/*
 * Abstract four-channel feature script whose constructor registers, in the inherited FeatureData
 * map, one single-Byte-column DataTable per channel for fast fade time and for dimming curve, plus
 * one settings table per channel. Its public read and write methods never transfer data
 * themselves: each queues a lambda through QueueAction that later runs one abstract hook, which a
 * subclass implements. All queued actions carry FeatureSet.Dali207MC.Values as their key and
 * differ only in the status passed, reading or after writing.
 */
using CommLayer;
using CommLayerInterface;
using FeatureGenerics.Scripts;
using NetworkLayout;
using System;
using System.Data;
using Utility;

namespace FeatureDali207MC
{
    /// <summary>
    /// Subclasses supply the hooks below, and callers use only the public methods, so every device
    /// access goes through the base-class queue.
    /// </summary>
    public abstract class Dali207MCScript : FeatureScript
    {
        /// <summary>
        /// These hooks run later, when the queued action executes, not when ReadValues or a Write
        /// method is called; each receives the node captured at queue time.
        /// </summary>
        protected abstract void ReadValuesData(NetworkNode node);
        protected abstract void ReadChannelValuesData(NetworkNode node);
        protected abstract void WriteValuesData(byte[] values, NetworkNode node);
        protected abstract void WriteSecondChannelValuesData(byte[] values, NetworkNode node);
        protected abstract void WriteThirdChannelValuesData(byte[] values, NetworkNode node);
        protected abstract void WriteFourthChannelValuesData(byte[] values, NetworkNode node);
        /// <summary>
        /// Every table here uses the same FeatureSet string as table name, column name and
        /// FeatureData key, so a lookup by key reaches a table whose single column has that same
        /// name.
        /// </summary>
        public Dali207MCScript(ICommunicationManager commManager)
            : base(commManager)
        {
            DataTable dataTable;

            //CHANNEL1
            dataTable = new DataTable(FeatureSet.Dali207MC.Channel1FastFadeTimeMC);
            // One Byte column means each stored value must fit 0 to 255; DataTable rejects a row
            // value that cannot convert to Byte.
            dataTable.Columns.Add(FeatureSet.Dali207MC.Channel1FastFadeTimeMC, typeof(Byte));
            FeatureData.Add(FeatureSet.Dali207MC.Channel1FastFadeTimeMC, dataTable);

            dataTable = new DataTable(FeatureSet.Dali207MC.Channel1DimmingCurveMC);
            dataTable.Columns.Add(FeatureSet.Dali207MC.Channel1DimmingCurveMC, typeof(Byte));
            FeatureData.Add(FeatureSet.Dali207MC.Channel1DimmingCurveMC, dataTable);

            //CHANNEL2
            dataTable = new DataTable(FeatureSet.Dali207MC.Channel2FastFadeTimeMC);
            dataTable.Columns.Add(FeatureSet.Dali207MC.Channel2FastFadeTimeMC, typeof(Byte));
            FeatureData.Add(FeatureSet.Dali207MC.Channel2FastFadeTimeMC, dataTable);

            dataTable = new DataTable(FeatureSet.Dali207MC.Channel2DimmingCurveMC);
            dataTable.Columns.Add(FeatureSet.Dali207MC.Channel2DimmingCurveMC, typeof(Byte));
            FeatureData.Add(FeatureSet.Dali207MC.Channel2DimmingCurveMC, dataTable);

            //CHANNEL3
            dataTable = new DataTable(FeatureSet.Dali207MC.Channel3FastFadeTimeMC);
            dataTable.Columns.Add(FeatureSet.Dali207MC.Channel3FastFadeTimeMC, typeof(Byte));
            FeatureData.Add(FeatureSet.Dali207MC.Channel3FastFadeTimeMC, dataTable);

            dataTable = new DataTable(FeatureSet.Dali207MC.Channel3DimmingCurveMC);
            dataTable.Columns.Add(FeatureSet.Dali207MC.Channel3DimmingCurveMC, typeof(Byte));
            FeatureData.Add(FeatureSet.Dali207MC.Channel3DimmingCurveMC, dataTable);

            //CHANNEL4
            dataTable = new DataTable(FeatureSet.Dali207MC.Channel4FastFadeTimeMC);
            dataTable.Columns.Add(FeatureSet.Dali207MC.Channel4FastFadeTimeMC, typeof(Byte));
            FeatureData.Add(FeatureSet.Dali207MC.Channel4FastFadeTimeMC, dataTable);

            dataTable = new DataTable(FeatureSet.Dali207MC.Channel4DimmingCurveMC);
            dataTable.Columns.Add(FeatureSet.Dali207MC.Channel4DimmingCurveMC, typeof(Byte));
            FeatureData.Add(FeatureSet.Dali207MC.Channel4DimmingCurveMC, dataTable);

            // The four settings tables follow the same one-Byte-column pattern as the fade and
            // curve tables above.
            DataTable ChannelOneSettings = new DataTable(FeatureSet.Dali207MC.ChannelOneSettingsMC);
            ChannelOneSettings.Columns.Add(FeatureSet.Dali207MC.ChannelOneSettingsMC, typeof(Byte));
            FeatureData.Add(FeatureSet.Dali207MC.ChannelOneSettingsMC, ChannelOneSettings);

            DataTable ChannelTwoSettings = new DataTable(FeatureSet.Dali207MC.ChannelTwoSettingsMC);
            ChannelTwoSettings.Columns.Add(FeatureSet.Dali207MC.ChannelTwoSettingsMC, typeof(Byte));
            FeatureData.Add(FeatureSet.Dali207MC.ChannelTwoSettingsMC, ChannelTwoSettings);

            DataTable ChannelThreeSettings = new DataTable(FeatureSet.Dali207MC.ChannelThreeSettingsMC);
            ChannelThreeSettings.Columns.Add(FeatureSet.Dali207MC.ChannelThreeSettingsMC, typeof(Byte));
            FeatureData.Add(FeatureSet.Dali207MC.ChannelThreeSettingsMC, ChannelThreeSettings);

            DataTable ChannelFourSettings = new DataTable(FeatureSet.Dali207MC.ChannelFourSettingsMC);
            ChannelFourSettings.Columns.Add(FeatureSet.Dali207MC.ChannelFourSettingsMC, typeof(Byte));
            FeatureData.Add(FeatureSet.Dali207MC.ChannelFourSettingsMC, ChannelFourSettings);
        }
        public void ReadValues(NetworkNode node)
        {
            //CHANNEL1
            FeatureData[FeatureSet.Dali207MC.Channel1FastFadeTimeMC].Clear();
            // DataTable.Clear removes the rows but keeps the column, so the queued read refills an
            // empty table of the same shape. Only the eight fade-time and dimming-curve tables are
            // cleared here; rows in the four settings tables stay across reads.
            FeatureData[FeatureSet.Dali207MC.Channel1DimmingCurveMC].Clear();

            //CHANNEL2
            FeatureData[FeatureSet.Dali207MC.Channel2FastFadeTimeMC].Clear();
            FeatureData[FeatureSet.Dali207MC.Channel2DimmingCurveMC].Clear();

            //CHANNEL3
            FeatureData[FeatureSet.Dali207MC.Channel3FastFadeTimeMC].Clear();
            FeatureData[FeatureSet.Dali207MC.Channel3DimmingCurveMC].Clear();

            //CHANNEL4
            FeatureData[FeatureSet.Dali207MC.Channel4FastFadeTimeMC].Clear();
            FeatureData[FeatureSet.Dali207MC.Channel4DimmingCurveMC].Clear();

            // Clearing happens at once, but the read itself is queued, so until the action runs
            // these tables stay empty. The onSuccessfulReading status is passed along with the
            // Values key.
            QueueAction(() => ReadValuesData(node), FeatureSet.Dali207MC.Values, CommLayerInterface.ReadWriteStatus.onSuccessfulReading,node);
        }
        public void WriteValues(byte[] values, NetworkNode node)
        {
             // The lambda captures the caller's array reference, not a copy, so changes made to
             // values before the queued action runs reach WriteValuesData.
             QueueAction(() => WriteValuesData(values, node), FeatureSet.Dali207MC.Values, CommLayerInterface.ReadWriteStatus.AfterWriting, node);
        }

        public void WriteChannelValues(byte[] values, NetworkNode node)
        {
            // Despite its general name, this method queues the second-channel hook, and it uses
            // the same Values key and AfterWriting status as every other write.
            QueueAction(() => WriteSecondChannelValuesData(values, node), FeatureSet.Dali207MC.Values, CommLayerInterface.ReadWriteStatus.AfterWriting, node);
        }
        public void Write3rdChannelValues(byte[] values, NetworkNode node)
        {
            QueueAction(() => WriteThirdChannelValuesData(values, node), FeatureSet.Dali207MC.Values, CommLayerInterface.ReadWriteStatus.AfterWriting, node);
        }
        /// <summary>
        /// Same pattern for the fourth channel: the caller's array and node are captured and
        /// WriteFourthChannelValuesData runs when the queue reaches the action.
        /// </summary>
        public void Write4thChannelValues(byte[] values, NetworkNode node)
        {
            QueueAction(() => WriteFourthChannelValuesData(values, node), FeatureSet.Dali207MC.Values, CommLayerInterface.ReadWriteStatus.AfterWriting, node);
        }
    }
}
