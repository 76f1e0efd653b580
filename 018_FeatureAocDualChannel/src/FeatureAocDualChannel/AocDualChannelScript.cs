/*
 * Wraps the AOC dual-channel read and write requests for a network node. Each public method
 * empties the DataTables it concerns in FeatureData, then hands QueueAction a lambda that calls an
 * abstract transfer method, along with the feature key and a ReadWriteStatus. Derived classes
 * supply the actual transfers and the handlers for incoming Enabled and Values messages. The
 * constructor creates the three tables those methods clear, so it fixes which FeatureData keys
 * they can index.
 */
using CommLayer;
using CommLayerInterface;
using NetworkLayout;
using System.Data;
using Utility;
using FeatureGenerics.Scripts;

namespace FeatureAocDualChannel
{
    /// <summary>
    /// This is the concrete definition of the script, this contains all the methods to write and read data to a specific NetworkNode
    /// </summary>
    public abstract class AocDualChannelScript : FeatureScript
    {
        public void ReadEnabled(NetworkNode node)
        {
            FeatureData[FeatureSet.AocDualChannel.Enabled].Clear();
           // Reads are queued with ReadWriteStatus.Completed, while the writes below use
           // Notification.
           QueueAction(()=> ReadEnabledData(node), FeatureSet.AocDualChannel.Enabled, ReadWriteStatus.Completed, node);
        }

        public void WriteEnabled(bool enabled, NetworkNode node)
        {
            FeatureData[FeatureSet.AocDualChannel.Enabled].Clear();
            QueueAction(() => WriteEnabledData(enabled, node), FeatureSet.AocDualChannel.Enabled, ReadWriteStatus.Notification, node);
        }

        public void ReadValues(NetworkNode node)
        {
            FeatureData[FeatureSet.AocDualChannel.NumberOfActiveChannels].Clear();
            FeatureData[FeatureSet.AocDualChannel.Channels].Clear();
            // One Values action covers both the channel count and the channel currents, so both
            // tables are cleared while the action is queued under the single Values key.
            QueueAction(()=> ReadValuesData(node), FeatureSet.AocDualChannel.Values, ReadWriteStatus.Completed, node);
        }

        public void WriteValues(byte[] values, NetworkNode node)
        {
            FeatureData[FeatureSet.AocDualChannel.NumberOfActiveChannels].Clear();
            FeatureData[FeatureSet.AocDualChannel.Channels].Clear();
            // The byte array is passed unchanged to WriteValuesData; its layout is left to the
            // derived class.
            QueueAction(()=>WriteValuesData(values, node), FeatureSet.AocDualChannel.Values, ReadWriteStatus.Notification, node);
        }

        protected abstract void ReadEnabledData(NetworkNode node);
        protected abstract void WriteEnabledData(bool enabled, NetworkNode node);

        protected abstract void ReadValuesData(NetworkNode node);
        protected abstract void WriteValuesData(byte[] values, NetworkNode node);

        /// <summary>
        /// These are the counterparts for incoming messages, one per feature key, implemented by
        /// each derived class.
        /// </summary>
        protected abstract void HandleEnabledData(CommunicationMessage message);
        protected abstract void HandleValuesData(CommunicationMessage message);

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="commManager"></param>
       protected AocDualChannelScript(ICommunicationManager commManager) : base(commManager)
        {
            // Each table is named and keyed by the same FeatureSet constant and holds one typed
            // column: bool for Enabled, int for the count.
            DataTable enabledTable = new DataTable(FeatureSet.AocDualChannel.Enabled);
            enabledTable.Columns.Add(FeatureSet.AocDualChannel.Enabled, typeof(bool));
            FeatureData.Add(FeatureSet.AocDualChannel.Enabled, enabledTable);

            DataTable numberTable = new DataTable(FeatureSet.AocDualChannel.NumberOfActiveChannels);
            numberTable.Columns.Add(FeatureSet.AocDualChannel.NumberOfActiveChannels, typeof(int));
            FeatureData.Add(FeatureSet.AocDualChannel.NumberOfActiveChannels, numberTable);

            DataTable channelsTable = new DataTable(FeatureSet.AocDualChannel.Channels);
            // The Channels table's single column is named Current, not Channels, so code reading
            // its rows must use that name.
            channelsTable.Columns.Add(FeatureSet.AocDualChannel.Current, typeof(int));
            FeatureData.Add(FeatureSet.AocDualChannel.Channels, channelsTable);
        }  
    }
}
