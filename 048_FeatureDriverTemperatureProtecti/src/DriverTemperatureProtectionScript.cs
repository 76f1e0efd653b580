using System.Collections.Generic;
using System.Data;
using System;

using CommLayerInterface;
using NetworkLayout;
using CommLayer;
using FeatureGenerics.Scripts;
using Utility;

/// <summary>
/// Feature script for FeatureDriverTemperatureProtection
/// </summary>
internal abstract class DriverTemperatureProtectionScript : FeatureScript
{
    #region Data init

    /// <summary>
    /// Constructor of this class initializes the feature data and other members 
    /// which are required for the feature in STU
    /// </summary>
    /// <param name="commManager">Communication Manager</param>
    internal DriverTemperatureProtectionScript(ICommunicationManager commManager)
        : base(commManager)
    {
        #region Feature Data Table creation

        // Each setting gets its own table, and the table, its single column and its FeatureData
        // key share one name, so later lookups by that name find both the table and the column.
        DataTable enabled = new DataTable(FeatureSet.DriverTemperatureProtection.Enabled);
        enabled.Columns.Add(FeatureSet.DriverTemperatureProtection.Enabled, typeof(bool));
        this.FeatureData.Add(FeatureSet.DriverTemperatureProtection.Enabled, enabled);

        DataTable startDim = new DataTable(FeatureSet.DriverTemperatureProtection.StartDim);
        // The dimming settings and the temperature limits are stored as bytes, so each value must
        // fall within 0 to 255.
        startDim.Columns.Add(FeatureSet.DriverTemperatureProtection.StartDim, typeof(byte));
        this.FeatureData.Add(FeatureSet.DriverTemperatureProtection.StartDim, startDim);

        DataTable stopDim = new DataTable(FeatureSet.DriverTemperatureProtection.StopDim);
        stopDim.Columns.Add(FeatureSet.DriverTemperatureProtection.StopDim, typeof(byte));
        this.FeatureData.Add(FeatureSet.DriverTemperatureProtection.StopDim, stopDim);

        DataTable shutDown = new DataTable(FeatureSet.DriverTemperatureProtection.ShutDown);
        shutDown.Columns.Add(FeatureSet.DriverTemperatureProtection.ShutDown, typeof(byte));
        this.FeatureData.Add(FeatureSet.DriverTemperatureProtection.ShutDown, shutDown);

        DataTable dimLevel = new DataTable(FeatureSet.DriverTemperatureProtection.DimLevel);
        dimLevel.Columns.Add(FeatureSet.DriverTemperatureProtection.DimLevel, typeof(byte));
        this.FeatureData.Add(FeatureSet.DriverTemperatureProtection.DimLevel, dimLevel);

        DataTable tMaxStart = new DataTable(FeatureSet.DriverTemperatureProtection.TMaxStart);
        tMaxStart.Columns.Add(FeatureSet.DriverTemperatureProtection.TMaxStart, typeof(byte));
        this.FeatureData.Add(FeatureSet.DriverTemperatureProtection.TMaxStart, tMaxStart);

        DataTable tMaxStop = new DataTable(FeatureSet.DriverTemperatureProtection.TMaxStop);
        tMaxStop.Columns.Add(FeatureSet.DriverTemperatureProtection.TMaxStop, typeof(byte));
        this.FeatureData.Add(FeatureSet.DriverTemperatureProtection.TMaxStop, tMaxStop);

        DataTable tMaxShutdown = new DataTable(FeatureSet.DriverTemperatureProtection.TMaxShutdown);
        tMaxShutdown.Columns.Add(FeatureSet.DriverTemperatureProtection.TMaxShutdown, typeof(byte));
        this.FeatureData.Add(FeatureSet.DriverTemperatureProtection.TMaxShutdown, tMaxShutdown);

        #endregion
    }

    #endregion

    #region Setter methods

    /// <summary>
    /// Enqueues setting of the enabled state
    /// </summary>
    /// <param name="enabled">enabled to be set</param>
    /// <param name="node">Networknode</param>
    internal void SetEnabled(bool enabled, NetworkNode node)
    {
        // The lambda captures enabled and node, so the queued action writes the values given at
        // this call, not any later ones.
        System.Action methodAction = () => this.ApplyEnabled(enabled, node);
        // The request is queued under the Enabled key as a write, so the node is updated when the
        // queue runs this action, not during this call.
        this.QueueAction(methodAction, FeatureSet.DriverTemperatureProtection.Enabled, ReadWriteStatus.Write, node);
    }

    /// <summary>
    /// Enqueues setting of the values
    /// </summary>
    /// <param name="values">dictionary of key and values pours</param>
    /// <param name="node">Networknode</param>
    internal void SetTemperatureValues(Dictionary<string, byte> values, NetworkNode node)
    {
        // The dictionary is captured by reference, so any change the caller makes to it before the
        // queued action runs will reach the node.
        System.Action methodAction = () => this.ApplyValueDictionary(values, node);
        // The write is queued under Values, not under one key per setting, so a single request
        // carries the whole dictionary.
        this.QueueAction(methodAction, FeatureSet.DriverTemperatureProtection.Values, ReadWriteStatus.Write, node);
    }

    #endregion

    #region Getter methods

    /// <summary>
    /// Enqueuegets the enabled
    /// </summary>
    /// <param name="node">Networknode</param>
    internal void ResetEnabled(NetworkNode node)
    {
        // The cached value is cleared now, before the read is queued, so until the read finishes
        // the table stays empty and old state is never shown.
        this.FeatureData[FeatureSet.DriverTemperatureProtection.Enabled].Clear();
        System.Action methodAction = () => this.ClearEnabledNode(node);
        this.QueueAction(methodAction, FeatureSet.DriverTemperatureProtection.Enabled, ReadWriteStatus.Read, node);
    }

    /// <summary>
    /// get values
    /// </summary>
    /// <param name="node">Networknode</param>
    internal void ResetDimSettings(NetworkNode node)
    {
        // Only the four dimming tables are cleared here; the temperature-limit tables keep their
        // values until ResetTemperatureLimits runs.
        this.FeatureData[FeatureSet.DriverTemperatureProtection.DimLevel].Clear();
        this.FeatureData[FeatureSet.DriverTemperatureProtection.ShutDown].Clear();
        this.FeatureData[FeatureSet.DriverTemperatureProtection.StartDim].Clear();
        this.FeatureData[FeatureSet.DriverTemperatureProtection.StopDim].Clear();
        System.Action methodAction = () => this.ApplyValuesToNode(node);
        // All four dimming settings share one read request under the Values key, the same key that
        // SetTemperatureValues writes under.
        this.QueueAction(methodAction, FeatureSet.DriverTemperatureProtection.Values, ReadWriteStatus.Read, node);
    }

    /// <summary>
    /// TemperarureValues
    /// </summary>
    /// <param name="node">Networknode</param>
    internal void ResetTemperatureLimits(NetworkNode node)
    {
        // The three limit tables are cleared together so that none of them keeps an old value
        // while the queued read is pending.
        this.FeatureData[FeatureSet.DriverTemperatureProtection.TMaxShutdown].Clear();
        this.FeatureData[FeatureSet.DriverTemperatureProtection.TMaxStart].Clear();
        this.FeatureData[FeatureSet.DriverTemperatureProtection.TMaxStop].Clear();
        System.Action methodAction = () => this.ApplyTemperatureValues(node);
        // Limits use their own TemperatureValues key, separate from Values, so a limit read is
        // queued apart from a dimming read.
        this.QueueAction(methodAction, FeatureSet.DriverTemperatureProtection.TemperatureValues, ReadWriteStatus.Read, node);
    }

    #endregion

    #region Abstract Methods

    /// <summary>
    /// Abstract methodforget enabled
    /// </summary>
    /// <param name="node">abstract networknode</param>
    protected abstract void ClearEnabledNode(NetworkNode node);

    /// <summary>
    /// set enabled
    /// </summary>
    /// <param name="enabled">enabled to be set</param>
    /// <param name="node">abstract networknode</param>
    protected abstract void ApplyEnabled(bool enabled, NetworkNode node);

    /// <summary>
    /// Getvalues
    /// </summary>
    /// <param name="node">abstract networknode</param>
    protected abstract void ApplyValuesToNode(NetworkNode node);

    /// <summary>
    /// Gettempraturevalues
    /// </summary>
    /// <param name="node">abstract networknode</param>
    protected abstract void ApplyTemperatureValues(NetworkNode node);

    /// <summary>
    /// set values
    /// </summary>
    /// <param name="values">set values into key and pair format</param>
    /// <param name="node">abstract network node</param>
    protected abstract void ApplyValueDictionary(Dictionary<string, byte> values, NetworkNode node);

    #endregion
}
