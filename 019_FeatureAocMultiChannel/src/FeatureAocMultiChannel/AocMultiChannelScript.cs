/*
 * Base for AOC multi-channel scripts that queue read and write jobs for a network node and keep
 * their results in FeatureData tables. The constructor registers one table for the enabled flag,
 * one for the active-channel count and one for channel currents. Each public method clears the
 * tables its job will refill, then queues a closure over an abstract hook that does the
 * communication. Subclasses also supply handlers for incoming enabled and values messages.
 */
using CommLayer;
using CommLayerInterface;
using FeatureGenerics.Scripts;
using NetworkLayout;
using System.Data;

namespace FeatureAocMultiChannel
{
    public abstract class AocMultiChannelScript : FeatureScript
    {
        protected AocMultiChannelScript(ICommunicationManager commManager)
            : base(commManager)
        {
            // Each table is named and keyed by the same feature name and has a single typed
            // column; the channels table's only column is Current.
            DataTable dataTable = new DataTable(Utility.FeatureSet.AocMultiChannel.Enabled);
            dataTable.Columns.Add(Utility.FeatureSet.AocMultiChannel.Enabled, typeof(bool));
            base.FeatureData.Add(Utility.FeatureSet.AocMultiChannel.Enabled, dataTable);
            DataTable dataTable2 = new DataTable(Utility.FeatureSet.AocMultiChannel.NumberOfActiveChannels);
            dataTable2.Columns.Add(Utility.FeatureSet.AocMultiChannel.NumberOfActiveChannels, typeof(int));
            base.FeatureData.Add(Utility.FeatureSet.AocMultiChannel.NumberOfActiveChannels, dataTable2);
            DataTable dataTable3 = new DataTable(Utility.FeatureSet.AocMultiChannel.Channels);
            dataTable3.Columns.Add(Utility.FeatureSet.AocMultiChannel.Current, typeof(int));
            base.FeatureData.Add(Utility.FeatureSet.AocMultiChannel.Channels, dataTable3);
        }

        public void ReadEnabled(NetworkNode node)
        {
            base.FeatureData[Utility.FeatureSet.AocMultiChannel.Enabled].Clear();
            // Reads are queued with IsInprogress and writes with IsWaiting; the delegate captures
            // node, so the hook runs later with that node.
            base.QueueAction(delegate
            {
                ReadEnabledData(node);
            }, Utility.FeatureSet.AocMultiChannel.Enabled, ReadWriteStatus.IsInprogress, node);
        }

        public void WriteEnabled(bool enabled, NetworkNode node)
        {
            base.FeatureData[Utility.FeatureSet.AocMultiChannel.Enabled].Clear();
            base.QueueAction(delegate
            {
                WriteEnabledData(enabled, node);
            }, Utility.FeatureSet.AocMultiChannel.Enabled, ReadWriteStatus.IsWaiting, node);
        }

        public void ReadValues(NetworkNode node)
        {
            // A values job covers both the count and the channel currents, so both tables are
            // emptied; the job is queued under the Values key, which has no table of its own here.
            base.FeatureData[Utility.FeatureSet.AocMultiChannel.NumberOfActiveChannels].Clear();
            base.FeatureData[Utility.FeatureSet.AocMultiChannel.Channels].Clear();
            base.QueueAction(delegate
            {
                ReadValuesData(node);
            }, Utility.FeatureSet.AocMultiChannel.Values, ReadWriteStatus.IsInprogress, node);
        }

        public void WriteValues(byte[] values, NetworkNode node)
        {
            base.FeatureData[Utility.FeatureSet.AocMultiChannel.NumberOfActiveChannels].Clear();
            base.FeatureData[Utility.FeatureSet.AocMultiChannel.Channels].Clear();
            base.QueueAction(delegate
            {
                WriteValuesData(values, node);
            }, Utility.FeatureSet.AocMultiChannel.Values, ReadWriteStatus.IsWaiting, node);
        }

        protected abstract void ReadEnabledData(NetworkNode node);

        protected abstract void WriteEnabledData(bool enabled, NetworkNode node);

        protected abstract void ReadValuesData(NetworkNode node);

        protected abstract void WriteValuesData(byte[] values, NetworkNode node);

        protected abstract void HandleEnabledData(CommunicationMessage message);

        protected abstract void HandleValuesData(CommunicationMessage message);
    }
}
