/*
 * Keeps two single-column byte tables, fast fade time and dimming curve, in FeatureData under
 * matching keys. Reads and writes are each handed to QueueAction under the shared Values key.
 * Subclasses supply the actual device access.
 */
using CommLayer;
using CommLayerInterface;
using FeatureGenerics.Scripts;
using NetworkLayout;
using System;
using System.Data;
using Utility;

namespace FeatureDali207
{
    public abstract class Dali207Script : FeatureScript
    {
        public Dali207Script(ICommunicationManager commManager) : base(commManager)
        {
            // Table name and column name use the same key, so the table and its one column are
            // found by one constant.
            DataTable fastFadeTable = new DataTable(FeatureSet.Dali207.FastFadeTime);
            fastFadeTable.Columns.Add(FeatureSet.Dali207.FastFadeTime, typeof(Byte));

            DataTable dimmingCurveTable = new DataTable(FeatureSet.Dali207.DimmingCurve);
            dimmingCurveTable.Columns.Add(FeatureSet.Dali207.DimmingCurve, typeof(Byte));

            FeatureData.Add(FeatureSet.Dali207.FastFadeTime, fastFadeTable);
            FeatureData.Add(FeatureSet.Dali207.DimmingCurve, dimmingCurveTable);
        }

        public void ReadValues(NetworkNode node)
        {
            // Both tables are emptied before the read is handed on, so rows from an earlier read
            // are not left beside the new ones that the subclass callback adds.
            FeatureData[FeatureSet.Dali207.FastFadeTime].Clear();
            FeatureData[FeatureSet.Dali207.DimmingCurve].Clear();
            QueueAction(() => ReadValuesData(node), FeatureSet.Dali207.Values, ReadWriteStatus.Read, node);
        }
        protected abstract void ReadValuesData(NetworkNode node);

        public void WriteValues(byte[] values, NetworkNode node)
        {
            // No length check is made here; the array goes to WriteValuesData unchanged.
            QueueAction(() => WriteValuesData(values, node), FeatureSet.Dali207.Values, ReadWriteStatus.Write, node);
        }
        protected abstract void WriteValuesData(byte[] values, NetworkNode node);
    }
}
