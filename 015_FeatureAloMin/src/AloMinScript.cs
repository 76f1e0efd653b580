using System;
using System.Data;
using CommLayerInterface;
using FeatureGenerics;
using FeatureGenerics.Scripts;
using NetworkLayout;
using FeatureAloMin.Resources;
using Utility;

/// <summary>
/// Script to be used when writing and reading data of the AloMin.
/// </summary>
internal abstract class AloMinScript : FeatureScript
{
    /// <summary>
    /// Creates a new script used to access AloMin data.
    /// </summary>
    protected AloMinScript(CommLayer.ICommunicationManager commManager) : base(commManager)
    {
        // Every value table is created up front so the clearing and row adding below never hit a
        // missing key.
        DataTable AloMinValue = new DataTable(FeatureSet.AloMin.FeatureId);
        AloMinValue.Columns.Add(FeatureSet.AloMin.AloMinValue, typeof(int));
        FeatureData.Add(FeatureSet.AloMin.AloMinValue, AloMinValue);

    }

    #region Public interface

    /// <summary>
    /// Enqueues an action for reading the data for AloMin Value from the device.
    /// </summary>
    /// <param name="node">The nework node the action applies to.</param>
    internal void QueueNodeApply(NetworkNode node)
    {
        // Stale rows are cleared before queuing so the data read back holds only this read's
        // value.
        FeatureData[FeatureSet.AloMin.AloMinValue].Clear();

        QueueAction(() => ReadNodeValue(node),
            FeatureSet.AloMin.AloMinValue,
            ReadWriteStatus.Loading,
            node);
    }

    /// <summary>
    /// Enqueues an action for writing the data for AloMin Value to the device..
    /// </summary>
    /// <param name="value">The data value to write.</param>
    /// <param name="node">The nework node the action applies to.</param>
    internal void QueueNodeValue(int value, NetworkNode node)
    {
        // Both bounds are inclusive: 0 and the configured maximum are accepted. The range is
        // checked before anything is queued, so a bad value throws without clearing data or
        // touching the device.
        if (value < 0 || value > FeatureResources.GetInt32(Features.aloMinMaxValue))
        {
            throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, FeatureSet.AloMin.FeatureId, FeatureSet.AloMin.AloMinValue));
        }

        // Cleared on write as well, so no earlier read result is mistaken for data after this
        // write.
        FeatureData[FeatureSet.AloMin.AloMinValue].Clear();

        QueueAction(() => ApplyNodeValue(value, node),
            FeatureSet.AloMin.AloMinValue,
            ReadWriteStatus.Writing,
            node);
    }

    /// <summary>
    /// Reads the AloMin value from the given network node.
    /// </summary>
    /// <param name="node">The nework node the action applies to.</param>
    protected abstract void ReadNodeValue(NetworkNode node);

    /// <summary>
    /// Writes the AloMin value to the given network node.
    /// </summary>
    /// <param name="value">The data value to write.</param>
    /// <param name="node">The nework node the action applies to.</param>
    protected abstract void ApplyNodeValue(int value, NetworkNode node);

    /// <summary>
    /// This method adds data from the message to the corresponding feature object.
    /// </summary>
    /// <param name="message">The message holding the feature data.</param>
    protected abstract void HandleMessage(CommunicationMessage message);

    /// <summary>
    /// Adds data to the <see cref="FeatureScript.FeatureData"/> dictionary
    /// for value of AloMin.
    /// </summary>
    /// <param name="value">The data value.</param>
    protected void AddValueRow(int value)
    {
        // Derived scripts call this from message handling; the handler reads only the first row,
        // so one row per read is expected.
        FeatureData[FeatureSet.AloMin.AloMinValue].Rows.Add(value);
    }


    #endregion
}
