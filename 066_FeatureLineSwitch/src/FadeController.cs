#region Using

using System;
using System.Collections.Generic;
using System.Data;
using CommLayer;
using CommLayerInterface;
using FeatureGenerics;
using NetworkLayout;
using Utility;

#endregion

/// <summary>
/// Supports reading and configuring the fade settings of a line switch
/// </summary>
internal class FadeController : LineSwitchFeature
{
    private int _fadeOnTime;
    private int _switchOffDelayTime;
    private int _fadeOffTime;

    /// <summary>
    /// Registers a single table that every fade read adds its rows to, keyed by the same feature
    /// name used when queuing reads and writes.
    /// </summary>
    public FadeController(CommLayer.ICommunicationManager commManager)
        : base(commManager)
    {
        DataTable fadeValues = new DataTable(Utility.FeatureSet.LineSwitch.FadeValues);
        fadeValues.Columns.Add(StringLookup.of(34567), typeof(int));
        fadeValues.Columns.Add(StringLookup.of(34664), typeof(int));
        fadeValues.Columns.Add(StringLookup.of(34588), typeof(int));
        base.FeatureData.Add(Utility.FeatureSet.LineSwitch.FadeValues, fadeValues);
    }

    /// <summary>
    /// Gets a list of used memory banks
    /// </summary>
    /// <returns>List of memory banks</returns>
    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort> { (ushort)IntConstants.oi(9) };
    }

    /// <summary>
    /// Reads the fade values from the network node
    /// </summary>
    /// <param name="node">Network node to be queried</param>
    internal void RefreshFadeValues(NetworkLayout.NetworkNode node)
    {
        base.FeatureData[Utility.FeatureSet.LineSwitch.FadeValues].Clear();
        // The table is cleared before the read is queued, so readers see an empty table until the
        // last reply arrives and adds the row.
        base.QueueAction(() => ReadFadeMemory(node), Utility.FeatureSet.LineSwitch.FadeValues, CommLayerInterface.ReadWriteStatus.ReadUserMemoryNeedsRetry, node);
    }

    /// <summary>
    /// Writes the fade on time, switch off delay time, and fade off time to the network node
    /// </summary>
    /// <param name="fadeOnTime">Gradually increases light intensity over a specified amount of time</param>
    /// <param name="switchOffDelayTime">Starts the fade out after a specified amount of time</param>
    /// <param name="fadeOffTime">Gradually dims the light over a specified amount of time</param>
    /// <param name="node">Network node to be configured</param>
    internal void ApplyFadeValues(int fadeOnTime, int switchOffDelayTime, int fadeOffTime, NetworkLayout.NetworkNode node)
    {
        // All three values are checked before anything is queued, so an out-of-range argument
        // throws and nothing is written to the node.
        if (fadeOnTime < 0 || fadeOnTime > IntConstants.oi(19))
        {
            throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, StringLookup.of(34685), StringLookup.of(34632)));
        }
        if (switchOffDelayTime < 0 || switchOffDelayTime > IntConstants.oi(20))
        {
            throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, StringLookup.of(34625), StringLookup.of(34731)));
        }
        if (fadeOffTime < 0 || fadeOffTime > IntConstants.oi(19))
        {
            throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, StringLookup.of(34722), StringLookup.of(34632)));
        }

        base.QueueAction(() => SendFadeCommand(fadeOnTime, switchOffDelayTime, fadeOffTime, node), Utility.FeatureSet.LineSwitch.FadeValues, CommLayerInterface.ReadWriteStatus.WriteUserMemoryDoesNotNeedRetry, node);
    }

    /// <summary>
    /// Writes the fade on time, switch off delay time, and fade off time to the network node
    /// </summary>
    /// <param name="fadeOnTime">Gradually increases light intensity over a specified amount of time</param>
    /// <param name="switchOffDelayTime">Starts the fade out after a specified amount of time</param>
    /// <param name="fadeOffTime">Gradually dims the light over a specified amount of time</param>
    /// <param name="node">Network node to be configured</param>
    protected virtual void SendFadeCommand(int fadeOnTime, int switchOffDelayTime, int fadeOffTime, NetworkLayout.NetworkNode node)
    {
        // Values are truncated to bytes here, so the range checks in ApplyFadeValues are what keep
        // them from wrapping.
        byte[] writeData = new byte[IntConstants.oi(12)];
        writeData[0] = (byte)fadeOffTime;
        // The switch-off delay is sent as two bytes, high byte first; for example 300 becomes 0x01
        // then 0x2C.
        writeData[1] = (byte)(switchOffDelayTime >> 8);
        writeData[2] = (byte)switchOffDelayTime;
        writeData[3] = (byte)fadeOnTime;
        // This index may overlap the data bytes written above; the order of these assignments
        // decides which value is kept.
        writeData[IntConstants.oi(1)] = 1;
        base.WriteCommandEntry((ushort)IntConstants.oi(14), (byte)IntConstants.oi(21), writeData, node, true);
    }

    #region Read methods

    /// <summary>
    /// Reads all the fade values
    /// </summary>
    /// <param name="node"></param>
    private void ReadFadeMemory(NetworkLayout.NetworkNode node)
    {
        // Three separate reads of one, two and one bytes share a single callback that tells them
        // apart by address.
        base.ReadMemoryBank((ushort)IntConstants.oi(9), (byte)IntConstants.oi(22), 1, OnFadeValueReceived, node);
        base.ReadMemoryBank((ushort)IntConstants.oi(9), (byte)IntConstants.oi(23), 2, OnFadeValueReceived, node);
        base.ReadMemoryBank((ushort)IntConstants.oi(9), (byte)IntConstants.oi(24), 1, OnFadeValueReceived, node);
    }

    private void OnFadeValueReceived(CommLayerInterface.CommunicationMessage message)
    {
        // Replies are matched by address, not by arrival order.
        if (message.Addr == IntConstants.oi(22))
        {
            _fadeOnTime = message.Data[0];
        }
        else if (message.Addr == IntConstants.oi(23))
        {
            // Rebuilds the big-endian two-byte delay; for example 0x01, 0x2C gives 300.
            _switchOffDelayTime = (message.Data[0] << 8) + message.Data[1];
        }
        else if (message.Addr == IntConstants.oi(24))
        {
            // A row is added only when the fade-off reply arrives, so it holds whatever fade-on
            // and delay values are stored at that moment, which may be stale if those replies have
            // not come back yet.
            _fadeOffTime = message.Data[0];
            AddFadeValuesRow(_fadeOnTime, _switchOffDelayTime, _fadeOffTime);
        }
    }

    private void AddFadeValuesRow(int fadeOnTime, int switchOffDelayTime, int fadeOffTime)
    {
        base.FeatureData[Utility.FeatureSet.LineSwitch.FadeValues].Rows.Add(new object[] { fadeOnTime, switchOffDelayTime, fadeOffTime });
    }

    #endregion
}
