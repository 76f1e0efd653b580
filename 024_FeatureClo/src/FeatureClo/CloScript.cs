using CommLayer;
using CommLayerInterface;
using FeatureGenerics.Scripts;
using NetworkLayout;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Utility;

namespace FeatureClo
{
    /// <summary>
    /// Base for the constant light output feature. It owns two tables, a single enabled flag and a
    /// schedule of time and dim-level rows, and leaves device access to subclasses.
    /// </summary>
    public abstract class CloScript : FeatureScript
    {
        /// <summary>
        /// Upper bound on the number of scenes WriteValues accepts, and the exact length every
        /// written schedule is padded to.
        /// </summary>
        private const int MAX_NUMBER_OF_SCENES = 16;

        protected abstract void ReadEnabledData(NetworkNode node);
        protected abstract void ReadValuesData(NetworkNode node);

        protected abstract void WriteEnabledData(bool enabled, NetworkNode node);
        protected abstract void WriteValuesData(List<CloScene> scenes, NetworkNode node);

        protected abstract void HandleEnabledData(CommunicationMessage message);
        protected abstract void HandleValuesData(CommunicationMessage message);

        protected CloScript(ICommunicationManager commManager) : base(commManager)
        {
            // Table and column names come from FeatureSet.Clo so that readers of FeatureData can
            // look up the tables by the same keys.
            DataTable enabledDataTable = new DataTable(FeatureSet.Clo.Enabled);
            enabledDataTable.Columns.Add(FeatureSet.Clo.Enabled, typeof(bool));
            FeatureData.Add(FeatureSet.Clo.Enabled, enabledDataTable);

            // Each schedule row holds one scene: its time and its dim level, both as int.
            DataTable valuesDataTable = new DataTable(FeatureSet.Clo.Values);
            valuesDataTable.Columns.Add(FeatureSet.Clo.TargetDimTime, typeof(int));
            valuesDataTable.Columns.Add(FeatureSet.Clo.TargetDimLevel, typeof(int));
            FeatureData.Add(FeatureSet.Clo.Values, valuesDataTable);
        }

        /// <summary>
        /// Asynchronously read the enabled settings of the selected device
        /// </summary>
        /// <param name="node">Device to read the enabled settings from</param>
        public void ReadEnabled(NetworkNode node)
        {
            // Clear feature data
            FeatureData[FeatureSet.Clo.Enabled].Clear();

            // Queue up the work to do and let the thread pool decide how to complete it.
            QueueAction(() => ReadEnabledData(node), FeatureSet.Clo.Enabled, ReadWriteStatus.FeatureRead, node);
        }

        /// <summary>
        /// Asynchronously write a new enabled setting to the selected device
        /// </summary>
        /// <param name="enabled">Enabled value to write</param>
        /// <param name="node">Device to write the enabled value to</param>
        public void WriteEnabled(bool enabled, NetworkNode node)
        {
            // Clear feature data
            FeatureData[FeatureSet.Clo.Enabled].Rows.Clear();

            // Queue up the work to do and let the thread pool decide how to complete it.
            QueueAction(() => WriteEnabledData(enabled, node), FeatureSet.Clo.Enabled, ReadWriteStatus.FeatureWrite, node);
        }

        /// <summary>
        /// Asynchronously read the schedule (values) of the selected device
        /// </summary>
        /// <param name="node">Device to read the values from</param>
        public void ReadValues(NetworkNode node)
        {
            // Clear feature data
            FeatureData[FeatureSet.Clo.Values].Clear();

            // Queue up the work to do and let the thread pool decide how to complete it.
            QueueAction(() => ReadValuesData(node), FeatureSet.Clo.Values, ReadWriteStatus.FeatureRead, node);
        }

        /// <summary>
        /// Asynchronously write a new schedule to the selected device
        /// </summary>
        /// <param name="scenes">List of time and brightness scenes to write</param>
        /// <param name="node">Device to write the schedule to</param>
        public void WriteValues(List<CloScene> scenes, NetworkNode node)
        {
            // Check arguments for null
            if (scenes == null)
            {
                throw new ArgumentNullException(nameof(scenes));
            }
            // An empty list is rejected here rather than later, because PadScenesList takes the
            // last scene with Last(), which throws on an empty list.
            if (!scenes.Any())
            {
                throw new ArgumentException(Strings.CloNotEnoughScenes);
            }
            // The limit applies to the list as given, before duplicates are removed.
            if (scenes.Count > MAX_NUMBER_OF_SCENES)
            {
                throw new ArgumentException(string.Format(Strings.CloTooManyScenes, MAX_NUMBER_OF_SCENES));
            }

            // Duplicates are removed before padding, so the padding fills every slot they freed.
            // For example, 5 scenes with one duplicate become 4 and are then padded with 12 copies
            // of the fourth scene, giving 16.
            List<CloScene> newScenes = CloUtility.RemoveDuplicateScenes(scenes);
            // The padded list, not the caller's list, is captured by the queued write. The
            // caller's list is never modified.
            PadScenesList(newScenes);

            // Clear feature data
            FeatureData[FeatureSet.Clo.Values].Clear();

            // Queue up the work to do and let the thread pool decide how to complete it.
            QueueAction(() => WriteValuesData(newScenes, node), FeatureSet.Clo.Values, ReadWriteStatus.FeatureWrite, node);
        }

        /// <summary>
        /// A de-block wrapper for storing schedule values
        /// </summary>
        /// <param name="scenes">List of times and dim levels to store</param>
        protected void StoreValuesData(List<CloScene> scenes)
        {
            // A written schedule is padded with repeats of its last scene, so duplicates are
            // removed again here to keep the table to distinct scenes.
            foreach (CloScene scene in CloUtility.RemoveDuplicateScenes(scenes))
            {
                // The column order is time, then dim level, matching the constructor.
                FeatureData[FeatureSet.Clo.Values].Rows.Add(scene.Time, scene.DimLevel);
            }
        }

        /// <summary>
        /// A de-block wrapper for storing enabled value
        /// </summary>
        /// <param name="enabled">Enabled value to store</param>
        protected void StoreEnabledData(bool enabled)
        {
            FeatureData[FeatureSet.Clo.Enabled].Rows.Add(enabled);
        }

        /// <summary>
        /// Pad a list of scenes with duplicates of the last scene to fill it to MAX_NUMBER_OF_SCENES
        /// </summary>
        /// <param name="scenes">List of scenes</param>
        private void PadScenesList(List<CloScene> scenes)
        {
            // This requires a non-empty list, which WriteValues guarantees. Each pad is a new
            // CloScene rather than a shared reference to the last one.
            CloScene scene = scenes.Last();
            while (scenes.Count < MAX_NUMBER_OF_SCENES)
            {
                // The loop does nothing if the list already holds 16 or more scenes.
                scenes.Add(new CloScene(scene.Time, scene.DimLevel));
            }
        }
    }
}
