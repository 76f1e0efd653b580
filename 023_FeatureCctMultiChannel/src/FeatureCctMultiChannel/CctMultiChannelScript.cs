/*
 * Defines the shared shape of the CCT multi-channel feature: three in-memory tables registered in
 * FeatureData under fixed keys, plus public read and write entry points. Each entry point empties
 * those tables and then queues a call to an abstract hook. A subclass supplies the device access
 * and the parsing that refills the tables.
 */
using System;
using System.Data;
using CommLayer;
using CommLayerInterface;
using FeatureGenerics.Scripts;
using NetworkLayout;
using Utility;

namespace FeatureCctMultiChannel
{
    public abstract class CctMultiChannelScript : FeatureScript
    {
        /// <summary>
        /// Implemented by subclasses; ReadValues queues this as the read action for the node.
        /// </summary>
        protected abstract void ReadValuesData(NetworkNode node);
        protected abstract void WriteValuesData(Byte[] values, NetworkNode node);
        /// <summary>
        /// Callback shape for turning a read response into rows of the tables below; the base class
        /// never calls it itself.
        /// </summary>
        protected abstract void HandleValuesData(CommunicationMessage message);

        protected CctMultiChannelScript(ICommunicationManager commManager)
            : base(commManager)
        {
            // Holds one row of device defaults; rows are added positionally, so this column order
            // must match the argument order used when the parser adds a row.
            DataTable dataDefaultValues = new DataTable(FeatureSet.CctMultiChannel.DefaultValues);
            dataDefaultValues.Columns.Add(FeatureSet.CctMultiChannel.MinCctValue, typeof(Int32));
            dataDefaultValues.Columns.Add(FeatureSet.CctMultiChannel.MaxCctValue, typeof(Int32));
            dataDefaultValues.Columns.Add(FeatureSet.CctMultiChannel.CctValue, typeof(Int32));
            dataDefaultValues.Columns.Add(FeatureSet.CctMultiChannel.WarmEfficacy, typeof(Byte));
            dataDefaultValues.Columns.Add(FeatureSet.CctMultiChannel.ColdEfficacy, typeof(Byte));
            FeatureData.Add(FeatureSet.CctMultiChannel.DefaultValues, dataDefaultValues);
            // The table name, its FeatureData key and its single column all use the same
            // NumberOfCctCurves string.
            DataTable dataNumberOfCurves = new DataTable(FeatureSet.CctMultiChannel.NumberOfCctCurves);
            dataNumberOfCurves.Columns.Add(FeatureSet.CctMultiChannel.NumberOfCctCurves, typeof(Int32));
            FeatureData.Add(FeatureSet.CctMultiChannel.NumberOfCctCurves, dataNumberOfCurves);
            // One row per curve slot: a CCT value plus a warm byte and a cold byte.
            DataTable dataCurveRecords = new DataTable(FeatureSet.CctMultiChannel.CurveRecords);
            dataCurveRecords.Columns.Add(FeatureSet.CctMultiChannel.CurveValue, typeof(Int32));
            dataCurveRecords.Columns.Add(FeatureSet.CctMultiChannel.WarmPercentage, typeof(Byte));
            dataCurveRecords.Columns.Add(FeatureSet.CctMultiChannel.ColdPercentage, typeof(Byte));
            FeatureData.Add(FeatureSet.CctMultiChannel.CurveRecords, dataCurveRecords);
        }

        public void ReadValues(NetworkNode node)
        {
            // Clearing before queueing keeps rows from an earlier read apart from the rows added
            // when this read is parsed, because the parser only appends.
            FeatureData[FeatureSet.CctMultiChannel.NumberOfCctCurves].Clear();
            FeatureData[FeatureSet.CctMultiChannel.DefaultValues].Clear();
            FeatureData[FeatureSet.CctMultiChannel.CurveRecords].Clear();
            QueueAction(() => ReadValuesData(node), FeatureSet.CctMultiChannel.Values, ReadWriteStatus.Read, node);
        }

        public void WriteValues(Byte[] values, NetworkNode node)
        {
            // The tables are emptied on write too, and the write path adds no rows, so fresh
            // values come only from a later ReadValues.
            FeatureData[FeatureSet.CctMultiChannel.CurveRecords].Clear();
            FeatureData[FeatureSet.CctMultiChannel.NumberOfCctCurves].Clear();
            FeatureData[FeatureSet.CctMultiChannel.DefaultValues].Clear();
            QueueAction(() => WriteValuesData(values, node), FeatureSet.CctMultiChannel.Values, ReadWriteStatus.Write, node);
        }
    }
}
