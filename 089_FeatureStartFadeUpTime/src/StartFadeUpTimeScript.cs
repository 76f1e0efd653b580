using FeatureGenerics;
using FeatureGenerics.Scripts;
using CommLayer;
using Utility;
using NetworkLayout;
using CommLayerInterface;
using System.Data;
using FeatureGenerics.ViewModel;
using System;

/// <summary>
/// Base script for reading and writing the start fade up time
/// </summary>
internal abstract class StartFadeUpTimeScript : FeatureGenerics.Scripts.FeatureScript
{
    /// <summary>
    /// Initializes a new instance of the StartFadeUpTimeScript class.
    /// </summary>
    /// <param name="commManager">The instance of CommunicationManager class</param>
    protected StartFadeUpTimeScript(ICommunicationManager commManager)
        : base(commManager)
    {
        // One table, named after the level key, with a single Int32 column; AddValueRow fills rows
        // in this layout.
        DataTable readMethodTable = new DataTable(FeatureSet.StartUpFadeTime.StartUpFadeTimeLevel);
        readMethodTable.Columns.Add(FeatureSet.StartUpFadeTime.StartUpFadeTimeLevel, typeof(Int32));

        FeatureData.Add(FeatureSet.StartUpFadeTime.StartUpFadeTimeLevel, readMethodTable);


    }
    /// <summary>
    /// Clears the table and queues the read ast with the network layer
    /// </summary>
    /// <param name="node">Node to read from</param>
    internal void ClearAndApplyNode(NetworkNode node)
    {
        // Earlier results are cleared before the read is queued, so the table only holds rows from
        // this read.
        FeatureData[FeatureSet.StartUpFadeTime.StartUpFadeTimeLevel].Clear();

        // The read runs later through the queue, under the read status for this node, not on the
        // calling thread.
        QueueAction(() =>
        {
            ReadCurrentAstImpl(node);
        }, FeatureSet.StartUpFadeTime.StartUpFadeTimeLevel, ReadWriteStatus.ReadAstStatus, node);
    }

    /// <summary>
    /// Reads the current ast values from the chip
    /// </summary>
    /// <param name="node">Node to read from</param>
    protected abstract void ReadCurrentAstImpl(NetworkNode node);
    /// <summary>
    /// Adds the ast value to the LUN StartUpFadeTimeLevel
    /// </summary>
    /// <param name="value">ast value to add</param>
    protected void AddValueRow(int value)
    {
        FeatureData[FeatureSet.StartUpFadeTime.StartUpFadeTimeLevel].Rows.Add(new object[] { value });
    }
    /// <summary>
    /// Message Handler
    /// </summary>
    /// <param name="message">Received Comm Layer message</param>
    protected abstract void HandleMessage(CommunicationMessage message);

    /// <summary>
    /// Queues the Write with the network layer
    /// </summary>
    /// <param name="astValue">Value to be set</param>
    /// <param name="node">Node to write to</param>
    internal void ClearAndApplyValue(int astValue, NetworkNode node)
    {
        // Checked before anything is cleared or queued, so a value out of range leaves the table
        // and the queue unchanged. The bound does not use the device limits in the view model.
        if (astValue > ValueTable.kz(3) || astValue < 0)
        {
            throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, "Channel", "ADSTest"));
        }
        // Cleared before the write is queued, as in ClearAndApplyNode.
        FeatureData[FeatureSet.StartUpFadeTime.StartUpFadeTimeLevel].Clear();

        // The astValue and node passed in are captured for the queued write.
        QueueAction(() =>
        {
            ApplyValueToNode(astValue, node);
        }, FeatureSet.StartUpFadeTime.StartUpFadeTimeLevel, ReadWriteStatus.WriteCmdStatus, node);
    }

    /// <summary>
    /// Writes the ast value to the chip
    /// </summary>
    /// <param name="value">value to write to</param>
    /// <param name="node">Node to write to</param>
    protected abstract void ApplyValueToNode(int value, NetworkNode node);
}
