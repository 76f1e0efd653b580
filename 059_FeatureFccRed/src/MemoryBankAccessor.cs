/*
 * Registers one single-column byte DataTable per FccRed value in FeatureData, then queues read and
 * write actions for a node's Values characteristic through QueueAction. Derived scripts supply the
 * callbacks that run for a read or a write and handle node connection messages. A read request
 * first empties all five tables so results from an earlier request don't mix with the new one. The
 * constructor must add every table before either method runs, because both index FeatureData by
 * the same FeatureSet keys.
 */
using System.Data;
using CommLayer;
using CommLayerInterface;
using FeatureGenerics.Scripts;
using NetworkLayout;
using Utility;

/// <summary>
///     FccRed feature script.It will define functions to send commands to the node
/// </summary>
internal abstract class MemoryBankAccessor : FeatureScript
{
    #region Methods

    /// <summary>
    /// Runs as the callback of the queued READ action for the node.
    /// </summary>
    protected abstract void OnReceiveFrtExecutionState(NetworkNode node);

    /// <summary>
    /// Runs as the callback of the queued WRITE action, with the bytes passed to
    /// OnReceiveValuesFromNode.
    /// </summary>
    protected abstract void WriteValuesToBank(byte[] values, NetworkNode node);

    protected abstract void HandleNodesConnected(CommunicationMessage message);

    #region Protected Methods

    /// <summary>
    ///     Initializes the characteristics used in the script.
    /// </summary>
    /// <param name="commManager">Communication Manager</param>
    protected MemoryBankAccessor(ICommunicationManager commManager) : base(commManager)
    {
        // Each table's name, its single column and its FeatureData key all use the same FeatureSet
        // constant, and OnSendingValuesRequestToNodes looks the tables up by these keys.
        var fRTExecutionStateDataTable
            = new DataTable(FeatureSet.FccRed.FRTExecutionState);
        fRTExecutionStateDataTable.Columns.Add(
            FeatureSet.FccRed.FRTExecutionState,
            typeof(byte)
        );

        FeatureData.Add(FeatureSet.FccRed.FRTExecutionState, fRTExecutionStateDataTable);

        var FRTTestIdDataTable = new DataTable(FeatureSet.FccRed.FRTTestId);
        FRTTestIdDataTable.Columns.Add(FeatureSet.FccRed.FRTTestId, typeof(byte));
        FeatureData.Add(FeatureSet.FccRed.FRTTestId, FRTTestIdDataTable);

        var wirelessInterfaceDataTable
            = new DataTable(FeatureSet.FccRed.WirelessInterface);
        wirelessInterfaceDataTable.Columns.Add(
            FeatureSet.FccRed.WirelessInterface,
            typeof(byte)
        );
        FeatureData.Add(
            FeatureSet.FccRed.WirelessInterface,
            wirelessInterfaceDataTable
        );

        var channelDataTable = new DataTable(FeatureSet.FccRed.Channel);
        channelDataTable.Columns.Add(FeatureSet.FccRed.Channel, typeof(byte));
        FeatureData.Add(FeatureSet.FccRed.Channel, channelDataTable);

        var lightLevelDataTable = new DataTable(FeatureSet.FccRed.LightLevel);
        lightLevelDataTable.Columns.Add(FeatureSet.FccRed.LightLevel, typeof(byte));
        FeatureData.Add(FeatureSet.FccRed.LightLevel, lightLevelDataTable);
    }

    /// <summary>
    ///     Clears the feature data and queues a read request of the values for the node.
    /// </summary>
    internal void OnSendingValuesRequestToNodes(NetworkNode node)
    {
        // DataTable.Clear removes rows but keeps the column, so each table can be refilled without
        // being defined again.
        FeatureData[FeatureSet.FccRed.WirelessInterface].Clear();
        FeatureData[FeatureSet.FccRed.Channel].Clear();
        FeatureData[FeatureSet.FccRed.LightLevel].Clear();
        FeatureData[FeatureSet.FccRed.FRTTestId].Clear();
        FeatureData[FeatureSet.FccRed.FRTExecutionState].Clear();
        // The lambda captures the node, so the callback runs for the node that made the request
        // even if other requests are queued after it.
        QueueAction(
            () => OnReceiveFrtExecutionState(node),
            FeatureSet.FccRed.Values,
            ReadWriteStatus.READ,
            node
        );
    }

    /// <summary>
    ///     Call the Set Methods
    /// </summary>
    /// <param name="values">Values to write to the node</param>
    /// <param name="node">current Node Id</param>
    internal void OnReceiveValuesFromNode(byte[] values, NetworkNode node)
    {
        // The lambda holds a reference to the array rather than a copy, so any change made to
        // values before the action runs is what gets written.
        QueueAction(
            () => WriteValuesToBank(values, node),
            FeatureSet.FccRed.Values,
            ReadWriteStatus.WRITE,
            node
        );
    }

    #endregion Protected Methods

    #endregion Methods
}
