using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CommLayerInterface;
using FeatureClo;
using FeatureGenerics.Scripts;
using NetworkLayout;
using Utility;
using ICommunicationManager = CommLayer.ICommunicationManager;

// ReSharper disable once CheckNamespace
namespace FeatureCloDualChannel
{
    /// <summary>
    /// Provides basic CLO Dual Channel script layer operations.
    /// </summary>
    public abstract class CloDualChannelScript : FeatureScript
    {
        #region Constants

        /// <summary>
        /// The number of scenes written for each channel.
        /// </summary>
        protected const int NUMBER_OF_SCENES = 16;

        #endregion

        #region Methods

        #region Virtual methods

        /// <summary>
        /// Reads the channel enabled data from device.
        /// </summary>
        /// <param name="node">The node</param>
        protected abstract void ReadEnabledData(NetworkNode node);

        /// <summary>
        /// Reads the channels values data from device.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="numberOfChannels">The number of channels.</param>
        protected abstract void ReadValuesData(NetworkNode node, int numberOfChannels);

        /// <summary>
        /// Write the enabled value for the specified node and feature.
        /// </summary>
        /// <param name="enabled">If set to <c>true</c> means that dual channel is enabled, otherwise dual channel not enabled</param>
        /// <param name="node">The network node.</param>
        protected abstract void WriteEnabledData(bool enabled, NetworkNode node);

        /// <summary>
        /// Writes the data for the specified channels.
        /// </summary>
        /// <param name="numberOfActiveChannels">The number of active channels.</param>
        /// <param name="channels">List of channels data.</param>
        /// <param name="numberOfChannels">The number of channels.</param>
        /// <param name="node">The network node.</param>
        protected abstract void WriteValuesData(int numberOfActiveChannels, List<List<CloScene>> channels, int numberOfChannels, NetworkNode node);

        /// <summary>
        /// Handles the channels enabled data received from the device.
        /// </summary>
        /// <param name="message">The communication message received from the device.</param>
        protected abstract void HandleEnabledData(CommunicationMessage message);

        /// <summary>
        /// Handles the channels values data received from the device.
        /// </summary>
        /// <param name="message">The communication message received from the device.</param>
        protected abstract void HandleValuesData(CommunicationMessage message);

        #endregion

        #region Non-virtual methods

        /// <summary>
        /// Initializes a new instance of the <see cref="CloDualChannelScript"/> class.
        /// </summary>
        /// <param name="commManager">The communication manager.</param>
        protected CloDualChannelScript(ICommunicationManager commManager)
            : base(commManager)
        {
            // Each table is stored under its own key in FeatureData, and the queue methods later
            // clear it by that same key.
            DataTable enabled = new DataTable(FeatureSet.CloDualChannel.Enabled);
            enabled.Columns.Add(FeatureSet.CloDualChannel.Enabled, typeof(bool));
            FeatureData.Add(FeatureSet.CloDualChannel.Enabled, enabled);

            // Both channel tables share one layout: a time column and a level column, each one
            // byte wide, in the order the device sends them and named as the data handler reads them.
            DataTable ch1Settings = new DataTable();
            ch1Settings.Columns.Add("Timestamp", typeof(byte));
            ch1Settings.Columns.Add("Value", typeof(byte));
            FeatureData.Add(FeatureSet.CloDualChannel.ChannelOneSettings, ch1Settings);

            DataTable ch2Settings = new DataTable();
            ch2Settings.Columns.Add("Timestamp", typeof(byte));
            ch2Settings.Columns.Add("Value", typeof(byte));
            FeatureData.Add(FeatureSet.CloDualChannel.ChannelTwoSettings, ch2Settings);
        }

        /// <summary>
        /// Reads the channel enabled data from device.
        /// </summary>
        /// <param name="node">The node.</param>
        internal void QueueEnabledRead(NetworkNode node)
        {
            // Old results are cleared before the read is queued, so stale data is not mixed with
            // what the device returns.
            FeatureData[FeatureSet.CloDualChannel.Enabled].Clear();
            QueueAction(() => ReadEnabledData(node), FeatureSet.Clo.Enabled, ReadWriteStatus.Read, node);
        }

        /// <summary>
        /// Write the enabled value for the specified node and feature.
        /// </summary>
        /// <param name="enabled">If set to <c>true</c>, dual channel is enabled, otherwise dual channel not enabled.</param>
        /// <param name="node">The network node.</param>
        internal void QueueEnabledWrite(bool enabled, NetworkNode node)
        {
            QueueAction(() => WriteEnabledData(enabled, node), FeatureSet.CloDualChannel.Enabled, ReadWriteStatus.Write, node);
        }

        /// <summary>
        /// Reads the channel 1 and channel 2 values.
        /// </summary>
        /// <param name="node">The node</param>
        /// <param name="numberOfChannels">The number of channels.</param>
        internal void QueueValuesRead(NetworkNode node, int numberOfChannels)
        {
            // Both channel tables are cleared because a single values read fills both channels.
            FeatureData[FeatureSet.CloDualChannel.ChannelOneSettings].Clear();
            FeatureData[FeatureSet.CloDualChannel.ChannelTwoSettings].Clear();
            // Channel 1 and Channel 2 values are stored together
            QueueAction(() => ReadValuesData(node, numberOfChannels), FeatureSet.CloDualChannel.Values, ReadWriteStatus.Read, node);
        }

        /// <summary>
        /// Writes the data for the specified channels.
        /// </summary>
        /// <param name="numberOfActiveChannels">The number of active channels.</param>
        /// <param name="channels">List of channels data.</param>
        /// <param name="numberOfChannels">The number of channels.</param>
        /// <param name="node">The network node.</param>
        internal void QueueValuesWrite(int numberOfActiveChannels, List<List<CloScene>> channels, int numberOfChannels, NetworkNode node)
        {
            // In order to make it easy we just write all channels together, additionally we need to make sure the scene sequence is 16
            List<CloScene> scenes;
            // New lists are built, so repairs are made on the de-duplicated copies and not on the
            // lists the caller passed in.
            List<List<CloScene>> newChannels = new List<List<CloScene>>();
            foreach (List<CloScene> channel in channels)
            {
                // Duplicates are removed before padding; padding first would add copies that are
                // then stripped, leaving fewer than sixteen scenes.
                scenes = CloUtility.RemoveDuplicateScenes(channel);
                Reconstruct(scenes);
                newChannels.Add(scenes);
            }

            // All channels are sent in a single queued write under the shared values key, matching
            // the single read.
            QueueAction(() => WriteValuesData(2, newChannels, numberOfChannels, node), FeatureSet.CloDualChannel.Values, ReadWriteStatus.Write, node);
        }

        /// <summary>
        /// Reconstructs the scenes by creating 16 scenes if the given scenes do not contain 16.
        /// </summary>
        /// <param name="scenes">The scenes.</param>
        private void Reconstruct(List<CloScene> scenes)
        {
            // An empty list has no last scene, and Last() throws InvalidOperationException, so
            // every channel needs at least one scene.
            CloScene lastScene = scenes.Last();
            // The device expects exactly sixteen steps per channel, so a short list is padded by
            // repeating the last scene, e.g. three scenes gain thirteen copies of the third; a
            // list of sixteen or more is left as it is.
            while (scenes.Count < NUMBER_OF_SCENES)
            {
                // Fresh copies are added, not the same instance, so each padded step is a separate
                // object with the last time and level.
                scenes.Add(new CloScene(lastScene.Time, lastScene.DimLevel));
            }
        }

        #endregion

        #endregion
    }
}
