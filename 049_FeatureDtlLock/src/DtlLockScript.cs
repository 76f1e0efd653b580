using CommLayer;
using CommLayerInterface;
using FeatureGenerics.Scripts;
using NetworkLayout;
using System.Data;
using Utility;

/// <summary>
/// Base for scripts that read and write the lock flag; subclasses supply the device access through
/// ReadValue and ApplyLockValue.
/// </summary>
internal abstract class DtlLockScript : FeatureScript
{
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="commManager"></param>
    internal DtlLockScript(ICommunicationManager commManager) : base(commManager)
    {
        // The table and its single column share the Enabled key, so lookups by that key find both
        // the table and the column.
        var dtlLockInformation = new DataTable(FeatureSet.DtlLock.Enabled);

        dtlLockInformation.Columns.Add(FeatureSet.DtlLock.Enabled, typeof(bool));

        FeatureData.Add(FeatureSet.DtlLock.Enabled, dtlLockInformation);
    }

    /// <summary>
    /// Clears the feature values and reads them again from the node
    /// </summary>
    /// <param name="node"></param>
    internal void ClearLockState(NetworkNode node)
    {
        // Clearing first means that while the queued read is pending or after it fails, the table
        // holds no rows rather than a stale state.
        FeatureData[FeatureSet.DtlLock.Enabled].Clear();

        QueueAction(() => ReadValue(node), FeatureSet.DtlLock.Enabled, ReadWriteStatus.Read, node);
    }

    /// <summary>
    /// Sets the DTL Lock
    /// </summary>
    /// <param name="enabled"></param>
    /// <param name="node"></param>
    internal void SetLockState(bool enabled, NetworkNode node)
    {
        // The flag is sent as a byte, so true becomes 1 and false becomes 0.
        QueueAction(() => ApplyLockValue((byte)(enabled ? 1 : 0), node),
            FeatureSet.DtlLock.Enabled, ReadWriteStatus.Write, node);
    }

    /// <summary>
    /// Reads the value
    /// </summary>
    /// <param name="node"></param>
    protected abstract void ReadValue(NetworkNode node);

    /// <summary>
    /// Sets the value
    /// </summary>
    /// <param name="value"></param>
    /// <param name="node"></param>
    protected abstract void ApplyLockValue(byte value, NetworkNode node);
}
