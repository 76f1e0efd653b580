using System.Data;
using CommLayer;
using CommLayerInterface;
using FeatureGenerics.Scripts;
using NetworkLayout;
using Utility;

/// <summary>
/// Base of the bridge load specification scripts: a FeatureScript
/// owning the PowerLimit (int) and MinimumLampDetectionDimLevel (byte) tables that a Values read fills and
/// the data handler reads back; subclasses say where the values live.
/// </summary>
internal abstract class FeatureScript2 : FeatureScript
{
    protected FeatureScript2(ICommunicationManager commManager)
        : base(commManager)
    {
        AddTable(FeatureSet.SrBridgeLoadSpecification.PowerLimit, typeof(int));
        AddTable(FeatureSet.SrBridgeLoadSpecification.MinimumLampDetectionDimLevel, typeof(byte));
    }

    protected void AddTable(string name, System.Type type)
    {
        DataTable table = new DataTable(name);
        table.Columns.Add(name, type);
        FeatureData.Add(name, table);
    }

    internal void GetValues(NetworkNode node)
    {
        FeatureData[FeatureSet.SrBridgeLoadSpecification.PowerLimit].Clear();
        FeatureData[FeatureSet.SrBridgeLoadSpecification.MinimumLampDetectionDimLevel].Clear();
        QueueAction(() => ReadLoadSpecification(node), FeatureSet.SrBridgeLoadSpecification.Values, ReadWriteStatus.Read, node);
    }

    internal void SetValues(byte[] data, NetworkNode node)
    {
        QueueAction(() => BuildNode(data, node), FeatureSet.SrBridgeLoadSpecification.Values, ReadWriteStatus.Write, node);
    }

    protected abstract void ReadLoadSpecification(NetworkNode node);

    protected abstract void BuildNode(byte[] data, NetworkNode node);
}
