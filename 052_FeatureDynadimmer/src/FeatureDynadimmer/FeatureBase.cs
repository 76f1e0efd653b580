/*
 * Keeps a one-column boolean table for the override setting, stored in FeatureData under the
 * override key. The two queue methods clear that table and hand a node-specific read or write to
 * QueueAction. A completed read comes back through OnOverrideReadCompleted, which turns one reply
 * byte into a bool and appends it as a row.
 */
using CommLayer;
using CommLayerInterface;
using DeviceLayerInterface;
using NetworkLayout;
using System.Data;
using Utility;

namespace FeatureDynadimmer
{
    internal class FeatureBase : DynadimFeature
    {
        /// <summary>
        /// The table is registered here, so the queue methods and AddOverrideRow can look it up by
        /// key.
        /// </summary>
        internal FeatureBase(ICommunicationManager commManager) : base(commManager)
        {

            var dt = new DataTable(FeatureSet.Dynadim.Override);
            
            dt.Columns.Add(FeatureSet.Dynadim.Override, typeof(bool));

            FeatureData.Add(FeatureSet.Dynadim.Override, dt);
        }

        internal void QueueOverrideRead(NetworkNode node)
        {
            // Clearing first means callers see an empty table until the queued read's callback
            // adds a fresh row.
            FeatureData[FeatureSet.Dynadim.Override].Clear();

            QueueAction(() => RequestOverrideRead(node), FeatureSet.Dynadim.Override, (ReadWriteStatus)ConstantSource.vc(2), node);
        }

        internal virtual void QueueOverrideWrite(bool overrideEnabled, NetworkNode node)
        {
            FeatureData[FeatureSet.Dynadim.Override].Clear();

            QueueAction(() => WriteOverrideCommand(overrideEnabled, node), FeatureSet.Dynadim.Override, (ReadWriteStatus)ConstantSource.vc(3), node);
        }

        protected virtual void OnOverrideReadCompleted(CommunicationMessage message)
        {
            // Any byte other than the compared constant yields false.
            var overrideEnabled = message.Data[ConstantSource.vc(1)] == ConstantSource.vc(1);

            AddOverrideRow(overrideEnabled);
        }

        protected virtual void RequestOverrideRead(NetworkNode node)
        {
            ReadMemoryBank(
                networkAddress: (ushort)ConstantSource.vc(99),
                memoryBank: (byte)ConstantSource.vc(31),
                numBytesUsed: (byte)ConstantSource.vc(0),
                callback: OnOverrideReadCompleted,
                node: node);
        }

        protected virtual void WriteOverrideCommand(bool overrideEnabled, NetworkNode node)
        {
            var byte_queue = new byte[ConstantSource.vc(0)];

            // True makes the expression 1 == 0x01, selecting vc(1); false selects vc(0).
            byte_queue[ConstantSource.vc(1)] = (byte)(
                (overrideEnabled ? 1 : 0) == 0x01 ? ConstantSource.vc(1) : ConstantSource.vc(0));

            WriteCommandEntry(
                (ushort)ConstantSource.vc(100),
                (byte)ConstantSource.vc(109),
                byte_queue,
                node,
                ConstantSource.vc(0) != 0);
        }

        protected void AddOverrideRow(bool overrideEnabled)
        {
            var row = new object[ConstantSource.vc(0)];
            // DataRowCollection.Add maps array elements to columns by position.
            row[ConstantSource.vc(1)] = overrideEnabled;

            FeatureData[FeatureSet.Dynadim.Override].Rows.Add(row);
        }
    }
}
