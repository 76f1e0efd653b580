/*
 * Exposes a touch-and-dim enabled flag on a network node through queued reads and writes, keeping
 * results in a one-column DataTable held in FeatureData. Queue methods clear the table and then
 * queue an action. A read fetches one byte, and the response handler appends it as a bool row.
 * Writes, including the inherited level and toggle-limit writes, unlock a memory bank, write one
 * byte and lock it again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using CommLayerInterface;
using CommLayer;
using Utility;
using NetworkLayout;

internal class TouchAndDimController : IgnoreToggleLimitsFeature
{
    private const byte ENABLED_ADDR = 6;

    public TouchAndDimController(ICommunicationManager commManager)
        : base(commManager)
    {
        DataTable touchAndDim = new DataTable(FeatureSet.TouchAndDim.IgnoreToggleLimits);

        // The single bool column is what AppendEnabledRow fills, so its one-element row array must
        // keep matching this schema.
        touchAndDim.Columns.Add(FeatureSet.TouchAndDim.Enabled, typeof(bool));

        FeatureData.Add(FeatureSet.TouchAndDim.Enabled, touchAndDim);
    }

    #region Queue Functions
    internal void QueueReadEnabled(NetworkNode node)
    {
        // Clearing before queueing means the table holds only rows from the latest read; a queued
        // write leaves it empty, since no write path appends a row.
        FeatureData[FeatureSet.TouchAndDim.Enabled].Clear();
        QueueAction(() => ReadEnabledState(node), FeatureSet.TouchAndDim.Enabled, ReadWriteStatus.Read, node);
    }

    internal void QueueWriteEnabled(bool enabled, NetworkNode node)
    {
        FeatureData[FeatureSet.TouchAndDim.Enabled].Clear();
        QueueAction(() => WriteEnabledState(enabled, node), FeatureSet.TouchAndDim.Enabled, ReadWriteStatus.Write, node);
    }
    #endregion

    #region Implementation Functions
    protected void ReadEnabledState(NetworkNode node)
    {
        ReadMemoryBank((ushort)ProtocolConstants.nk(8), (byte)ProtocolConstants.nk(13), (byte)ProtocolConstants.nk(1), HandleReadResponse, node);
    }

    protected void WriteEnabledState(bool enabled, NetworkNode node)
    {
        // The write only sits between unlock and lock on the same bank; keeping this order around
        // every WriteMemoryBank call applies to the other write methods too.
        UnlockMemoryBank((ushort)ProtocolConstants.nk(8), node);
        byte[] data = new byte[ProtocolConstants.nk(1)];
        // Convert.ToByte on a bool gives 1 for true and 0 for false.
        data[ProtocolConstants.nk(0)] = Convert.ToByte(enabled);
        WriteMemoryBank((ushort)ProtocolConstants.nk(8), (byte)ProtocolConstants.nk(13), data, node);
        LockMemoryBank((ushort)ProtocolConstants.nk(8), node);
    }
    #endregion

    #region Action Functions
    protected override void OnWriteLevel(int brownOutLevel, NetworkNode node)
    {
        UnlockMemoryBank((ushort)ProtocolConstants.nk(8), node);
        byte[] data = new byte[ProtocolConstants.nk(1)];
        // Convert.ToByte throws OverflowException if the level is below 0 or above 255, for
        // example 300.
        data[ProtocolConstants.nk(0)] = Convert.ToByte(brownOutLevel);
        WriteMemoryBank((ushort)ProtocolConstants.nk(8), (byte)ProtocolConstants.nk(4), data, node);
        LockMemoryBank((ushort)ProtocolConstants.nk(8), node);
    }

    /// <inheritdoc />
    protected override void OnWriteIgnoreToggleLimits(bool ignoreToggleLimits, NetworkNode node)
    {
        UnlockMemoryBank((ushort)ProtocolConstants.nk(8), node);
        byte[] data = new byte[ProtocolConstants.nk(1)];
        data[ProtocolConstants.nk(0)] = Convert.ToByte(ignoreToggleLimits);
        WriteMemoryBank((ushort)ProtocolConstants.nk(8), (byte)ProtocolConstants.nk(11), data, node);
        LockMemoryBank((ushort)ProtocolConstants.nk(8), node);
    }
    #endregion

    #region Receive Functions
    /// <summary>
    /// Pass the message data into the model object as it is gotten from the device
    /// </summary>
    protected void HandleReadResponse(CommunicationMessage message)
    {
        // Convert.ToBoolean on a byte treats any nonzero value as true, so a byte of 2 is stored
        // as enabled.
        AppendEnabledRow(Convert.ToBoolean(message.Data[ProtocolConstants.nk(0)]));
    }

    /// <summary>
    /// Add an enabled setting to the table
    /// </summary>
    protected void AppendEnabledRow(bool enabled)
    {
        object[] values = new object[ProtocolConstants.nk(1)];
        values[ProtocolConstants.nk(0)] = enabled;
        FeatureData[FeatureSet.TouchAndDim.Enabled].Rows.Add(values);
    }
    #endregion
}
