/*
 * Base for the feature's scripts. The constructor registers a one-column byte table, which read
 * callbacks fill. The queue methods wrap the abstract read and write operations in actions tagged
 * with the ControlOutput name and a read or write status. Subclasses supply the actual memory
 * access.
 */
using System.Data;

using CommLayer;
using CommLayerInterface;
using DeviceLayerInterface;
using FeatureGenerics;
using FeatureGenerics.Scripts;
using NetworkLayout;
using Utility;

internal abstract class CodedMainsReceiverScriptBase : FeatureScript
{         
    protected abstract void ReadControlOutput(NetworkNode node);
    protected abstract void OnWriteNode(byte data, NetworkNode node);

    protected CodedMainsReceiverScriptBase(ICommunicationManager commManager)
       : base(commManager)
    {
        DataTable controlOutput = new DataTable(FeatureSet.CodedMainsReceiver.ControlOutput);
        controlOutput.Columns.Add(FeatureSet.CodedMainsReceiver.ControlOutput, typeof(byte));

        FeatureData.Add(FeatureSet.CodedMainsReceiver.ControlOutput, controlOutput);
    }

    internal void QueueReadNode(NetworkNode node)
    {
        // Leftover rows are removed first, so the data handler's row-0 lookup picks up this read
        // rather than an older one.
        FeatureData[FeatureSet.CodedMainsReceiver.ControlOutput].Clear();

        QueueAction(() => ReadControlOutput(node), FeatureSet.CodedMainsReceiver.ControlOutput, ReadWriteStatus.Read, node);
    }

    internal void QueueWriteNode(byte data, NetworkNode node)
    {
        // The byte and node are captured by the lambda when it is queued.
        QueueAction(() => OnWriteNode(data, node), FeatureSet.CodedMainsReceiver.ControlOutput, ReadWriteStatus.Write, node);
    }
}
