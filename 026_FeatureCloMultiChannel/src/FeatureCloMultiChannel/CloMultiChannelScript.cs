/*
 * Provides the shared base for multi-channel CLO feature scripts. The constructor registers result
 * tables in FeatureData for the enabled flag, the active channel count and six per-channel
 * settings tables. The internal Read and Write methods clear the relevant tables, then pass the
 * abstract device-specific operations to QueueAction with a reading or writing status and the
 * target node. Before a write is queued, each channel has its duplicate scenes removed and is
 * padded to NUMBER_OF_SCENES entries. Subclasses supply the actual data exchange and message
 * handling.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using CommLayer;
using CommLayerInterface;
using DeviceLayerInterface;
using FeatureClo;
using FeatureGenerics.Scripts;
using NetworkLayout;
using Utility;

namespace FeatureCloMultiChannel
{
    public abstract class CloMultiChannelScript
        : FeatureScript
    {
        #region Constructors

        protected CloMultiChannelScript(ICommunicationManager commManager)
            : base(commManager)
		{
			DataTable enabledTable =
				new DataTable(FeatureSet.CloMultiChannel.Enabled);
			enabledTable.Columns.Add(FeatureSet.CloMultiChannel.Enabled, typeof(bool));
			FeatureData.Add(FeatureSet.CloMultiChannel.Enabled, enabledTable);

			DataTable numberOfActiveChannelsTable =
				new DataTable(FeatureSet.CloMultiChannel.NumberOfActiveChannels);
			numberOfActiveChannelsTable.Columns.Add(FeatureSet.CloMultiChannel.NumberOfActiveChannels, typeof(int));
			FeatureData.Add(FeatureSet.CloMultiChannel.NumberOfActiveChannels, numberOfActiveChannelsTable);

			// Each of the six channel tables gets the same two byte columns, named through
			// ColumnNameTable.lb, and is stored under its own ChannelXSettings key.
			DataTable channelOne =
				new DataTable();
			channelOne.Columns.Add(ColumnNameTable.lb(38207), typeof(byte));
			channelOne.Columns.Add(ColumnNameTable.lb(38199), typeof(byte));
			FeatureData.Add(FeatureSet.CloMultiChannel.ChannelOneSettings, channelOne);

			DataTable channelTwo = new DataTable();
			channelTwo.Columns.Add(ColumnNameTable.lb(38207), typeof(byte));
			channelTwo.Columns.Add(ColumnNameTable.lb(38199), typeof(byte));
			FeatureData.Add(FeatureSet.CloMultiChannel.ChannelTwoSettings, channelTwo);

			DataTable channelThree = new DataTable();
			channelThree.Columns.Add(ColumnNameTable.lb(38207), typeof(byte));
			channelThree.Columns.Add(ColumnNameTable.lb(38199), typeof(byte));
			FeatureData.Add(FeatureSet.CloMultiChannel.ChannelThreeSettings, channelThree);

			DataTable channelFour = new DataTable();
			channelFour.Columns.Add(ColumnNameTable.lb(38207), typeof(byte));
			channelFour.Columns.Add(ColumnNameTable.lb(38199), typeof(byte));
			FeatureData.Add(FeatureSet.CloMultiChannel.ChannelFourSettings, channelFour);

			DataTable channelFive = new DataTable();
			channelFive.Columns.Add(ColumnNameTable.lb(38207), typeof(byte));
			channelFive.Columns.Add(ColumnNameTable.lb(38199), typeof(byte));
			FeatureData.Add(FeatureSet.CloMultiChannel.ChannelFiveSettings, channelFive);

			DataTable channelSix = new DataTable();
			channelSix.Columns.Add(ColumnNameTable.lb(38207), typeof(byte));
			channelSix.Columns.Add(ColumnNameTable.lb(38199), typeof(byte));
			FeatureData.Add(FeatureSet.CloMultiChannel.ChannelSixSettings, channelSix);
        }

        #endregion //Constructors

        #region Fields

        /// <summary>
        /// Count that every channel's scene list is padded up to before it is written.
        /// </summary>
        protected const int NUMBER_OF_SCENES = 16;

        #endregion //Fields

        #region Methods

        internal void ReadEnabled(NetworkNode node)
        {
			// Clearing before queueing means no row from an earlier read remains while the new
			// read is pending.
			FeatureData[FeatureSet.CloMultiChannel.Enabled].Clear();

			QueueAction(() => ReadEnabledData(node), FeatureSet.Clo.Enabled, ReadWriteStatus.Reading,
				node);
        }

        internal void WriteEnabled(bool enabled, NetworkNode node)
        {
			QueueAction(
				() => WriteEnabledData(enabled, node),
				FeatureSet.Clo.Enabled, ReadWriteStatus.Writing, node);
        }

        internal void ReadValues(NetworkNode node, int numberOfChannels)
        {
			// All seven value tables are cleared whatever numberOfChannels is, so no table keeps
			// rows from a previous read.
			FeatureData[FeatureSet.CloMultiChannel.NumberOfActiveChannels].Clear();
			FeatureData[FeatureSet.CloMultiChannel.ChannelOneSettings].Clear();
			FeatureData[FeatureSet.CloMultiChannel.ChannelTwoSettings].Clear();
			FeatureData[FeatureSet.CloMultiChannel.ChannelThreeSettings].Clear();
			FeatureData[FeatureSet.CloMultiChannel.ChannelFourSettings].Clear();
			FeatureData[FeatureSet.CloMultiChannel.ChannelFiveSettings].Clear();
			FeatureData[FeatureSet.CloMultiChannel.ChannelSixSettings].Clear();

			QueueAction(() => ReadValuesData(node, numberOfChannels),
				FeatureSet.CloMultiChannel.Values, ReadWriteStatus.Reading, node);
        }

        internal void WriteValues(int numberOfActiveChannels,
			List<List<CloScene>> channels, int numberOfChannels, NetworkNode node)
        {
			List<CloScene> scenes;
			// A new outer list is built, so the caller's list of channels is not itself modified.
			// The queued lambda captures this list and therefore writes the normalised channels.
			List<List<CloScene>> newChannels = new List<List<CloScene>>();

			foreach (List<CloScene> channel in channels)
			{
				// Duplicates are removed before padding, so padding is based on the deduplicated
				// scene count.
				scenes = CloUtility.RemoveDuplicateScenes(channel);
				EnsureSceneDataIsSettable(scenes);
				newChannels.Add(scenes);
			}

			QueueAction(
				() => WriteValuesData(numberOfActiveChannels,
				newChannels, numberOfChannels, node),
			FeatureSet.CloMultiChannel.Values, ReadWriteStatus.Writing, node);
        }

		/// <summary>
		/// Pads the list in place to NUMBER_OF_SCENES by repeating the last scene's Time and
		/// DimLevel. For example, a channel with 3 scenes gains 13 copies of its third scene. Lists
		/// already at 16 or more are left unchanged, and an empty list makes Last() throw
		/// InvalidOperationException.
		/// </summary>
		private void EnsureSceneDataIsSettable(List<CloScene> scenes)
		{
			CloScene lastScene = scenes.Last();

			while (scenes.Count < NUMBER_OF_SCENES)
			{
				scenes.Add(new CloScene(lastScene.Time, lastScene.DimLevel));
			}
		}

        #endregion //Methods

        #region Abstract Methods

        /// <summary>
        /// Subclasses implement these operations; the internal methods above only clear tables,
        /// normalise input and queue them.
        /// </summary>
        protected abstract void ReadEnabledData(NetworkNode node);
        protected abstract void ReadValuesData(NetworkNode node, int numberOfChannels);
        protected abstract void WriteEnabledData(bool enabled, NetworkNode node);
		protected abstract void WriteValuesData(int numberOfActiveChannels,
			List<List<CloScene>> channels, int numberOfChannels, NetworkNode node);
        protected abstract void HandleEnabledData(CommunicationMessage message);
        protected abstract void HandleValuesData(CommunicationMessage message);

        #endregion //Abstract Methods
    }
}
