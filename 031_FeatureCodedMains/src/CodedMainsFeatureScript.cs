/*
 * Defines an abstract coded-mains feature that keeps one single-column DataTable per setting in
 * the base FeatureData collection and routes every read or write through QueueAction. The
 * constructor registers the tables, keyed by the same CodedMains name used for both the table and
 * its one column. Refresh methods clear the affected tables and then queue a read, while the write
 * methods queue a write without touching the stored rows. Each queued lambda calls one of six
 * abstract methods that a device-specific subclass implements. QueueAction receives a setting key,
 * a ReadWriteStatus and the target node alongside each lambda.
 */
using System.Data;
using System.Collections.Generic;

using CommLayer;
using NetworkLayout;
using FeatureGenerics.Scripts;
using CommLayerInterface;
using static Utility.FeatureSet;

internal abstract class CodedMainsFeatureScript : FeatureScript
{
    #region Construction
    /// <summary>
    /// Registers nineteen tables: Enabled and Override hold bool, while FadeTime, FastFadeTime,
    /// FallbackDetectionTime, PowerOnLevel and Scene0 through Scene12 hold byte. No table is
    /// created for CodedMains.Values, the key used when queueing the combined value read and write.
    /// Adding a setting means adding its table here and its Clear call in RefreshValues.
    /// </summary>
    protected CodedMainsFeatureScript(ICommunicationManager commManager) : base(commManager)
    {
        // One variable is reused for every table; each assignment creates a new DataTable, so the
        // tables already added to FeatureData are not replaced.
        DataTable Output;

        Output = new DataTable(CodedMains.Enabled);
        Output.Columns.Add(CodedMains.Enabled, typeof(bool));
        FeatureData.Add(CodedMains.Enabled, Output);

        Output = new DataTable(CodedMains.Override);
        Output.Columns.Add(CodedMains.Override, typeof(bool));
        FeatureData.Add(CodedMains.Override, Output);

        Output = new DataTable(CodedMains.FadeTime);
        Output.Columns.Add(CodedMains.FadeTime, typeof(byte));
        FeatureData.Add(CodedMains.FadeTime, Output);

        Output = new DataTable(CodedMains.FastFadeTime);
        Output.Columns.Add(CodedMains.FastFadeTime, typeof(byte));
        FeatureData.Add(CodedMains.FastFadeTime, Output);

        Output = new DataTable(CodedMains.FallbackDetectionTime);
        Output.Columns.Add(CodedMains.FallbackDetectionTime, typeof(byte));
        FeatureData.Add(CodedMains.FallbackDetectionTime, Output);

        Output = new DataTable(CodedMains.PowerOnLevel);
        Output.Columns.Add(CodedMains.PowerOnLevel, typeof(byte));
        FeatureData.Add(CodedMains.PowerOnLevel, Output);

        Output = new DataTable(CodedMains.Scene0);
        Output.Columns.Add(CodedMains.Scene0, typeof(byte));
        FeatureData.Add(CodedMains.Scene0, Output);

        Output = new DataTable(CodedMains.Scene1);
        Output.Columns.Add(CodedMains.Scene1, typeof(byte));
        FeatureData.Add(CodedMains.Scene1, Output);

        Output = new DataTable(CodedMains.Scene2);
        Output.Columns.Add(CodedMains.Scene2, typeof(byte));
        FeatureData.Add(CodedMains.Scene2, Output);

        Output = new DataTable(CodedMains.Scene3);
        Output.Columns.Add(CodedMains.Scene3, typeof(byte));
        FeatureData.Add(CodedMains.Scene3, Output);

        Output = new DataTable(CodedMains.Scene4);
        Output.Columns.Add(CodedMains.Scene4, typeof(byte));
        FeatureData.Add(CodedMains.Scene4, Output);

        Output = new DataTable(CodedMains.Scene5);
        Output.Columns.Add(CodedMains.Scene5, typeof(byte));
        FeatureData.Add(CodedMains.Scene5, Output);

        Output = new DataTable(CodedMains.Scene6);
        Output.Columns.Add(CodedMains.Scene6, typeof(byte));
        FeatureData.Add(CodedMains.Scene6, Output);

        Output = new DataTable(CodedMains.Scene7);
        Output.Columns.Add(CodedMains.Scene7, typeof(byte));
        FeatureData.Add(CodedMains.Scene7, Output);

        Output = new DataTable(CodedMains.Scene8);
        Output.Columns.Add(CodedMains.Scene8, typeof(byte));
        FeatureData.Add(CodedMains.Scene8, Output);

        Output = new DataTable(CodedMains.Scene9);
        Output.Columns.Add(CodedMains.Scene9, typeof(byte));
        FeatureData.Add(CodedMains.Scene9, Output);

        Output = new DataTable(CodedMains.Scene10);
        Output.Columns.Add(CodedMains.Scene10, typeof(byte));
        FeatureData.Add(CodedMains.Scene10, Output);

        Output = new DataTable(CodedMains.Scene11);
        Output.Columns.Add(CodedMains.Scene11, typeof(byte));
        FeatureData.Add(CodedMains.Scene11, Output);

        Output = new DataTable(CodedMains.Scene12);
        Output.Columns.Add(CodedMains.Scene12, typeof(byte));
        FeatureData.Add(CodedMains.Scene12, Output);
    }
    #endregion
    #region Upstream sequence
    // Implementation accepts messages from communication manager and initiates appropriate actions
    internal void RefreshEnabledState(NetworkNode node)
    {
        // Clear drops the rows but keeps the bool column, so the table stays usable when it is
        // filled again.
        FeatureData[CodedMains.Enabled].Clear();
        // The lambda captures node, so the queued read targets the node passed to this call.
        QueueAction(() => ReadEnabledState(node),
                    CodedMains.Enabled,
                    ReadWriteStatus.Read,
                    node);
    }
    internal void QueueEnabledWrite(bool enabled, NetworkNode node)
    {
        // The stored Enabled row is not cleared here, so it keeps its old value until the next
        // RefreshEnabledState.
        QueueAction(() => WriteEnabledState(enabled, node),
                    CodedMains.Enabled,
                    ReadWriteStatus.Write,
                    node);
    }
    internal void RefreshOverrideState(NetworkNode node)
    {
        // Same pattern as RefreshEnabledState, applied to the Override table.
        FeatureData[CodedMains.Override].Clear();
        QueueAction(() => ReadOverrideState(node),
                    CodedMains.Override,
                    ReadWriteStatus.Read,
                    node);
    }
    internal void QueueOverrideWrite(bool isOverridden, NetworkNode node)
    {
        // As with the Enabled write, the Override table is left as it is.
        QueueAction(() => WriteOverrideState(isOverridden, node),
                    CodedMains.Override,
                    ReadWriteStatus.Write,
                    node);
    }
    /// <summary>
    /// Clears all seventeen byte tables but queues only one action, keyed as Values, so a single
    /// ReadValues call covers fade times, fallback detection time, power-on level and the thirteen
    /// scenes.
    /// </summary>
    internal void RefreshValues(NetworkNode node)
    {
        FeatureData[CodedMains.FadeTime].Clear();
        FeatureData[CodedMains.FastFadeTime].Clear();
        FeatureData[CodedMains.FallbackDetectionTime].Clear();
        FeatureData[CodedMains.PowerOnLevel].Clear();
        FeatureData[CodedMains.Scene0].Clear();
        FeatureData[CodedMains.Scene1].Clear();
        FeatureData[CodedMains.Scene2].Clear();
        FeatureData[CodedMains.Scene3].Clear();
        FeatureData[CodedMains.Scene4].Clear();
        FeatureData[CodedMains.Scene5].Clear();
        FeatureData[CodedMains.Scene6].Clear();
        FeatureData[CodedMains.Scene7].Clear();
        FeatureData[CodedMains.Scene8].Clear();
        FeatureData[CodedMains.Scene9].Clear();
        FeatureData[CodedMains.Scene10].Clear();
        FeatureData[CodedMains.Scene11].Clear();
        FeatureData[CodedMains.Scene12].Clear();
        QueueAction(() => ReadValues(node),
                    CodedMains.Values,
                    ReadWriteStatus.Read,
                    node);
    }
    internal void QueueValuesWrite(Dictionary<string, byte> values, NetworkNode node)
    {
        // The lambda holds a reference to the caller's dictionary, so WriteValues sees its
        // contents as they are when the lambda runs, not when it was queued.
        QueueAction(() => WriteValues(values, node),
                    CodedMains.Values,
                    ReadWriteStatus.Write,
                    node);
    }
    #endregion
    #region Downstream sequence
    // Method performs action that device must perform with device
    // Abstract method: device script must implement
    protected abstract void ReadEnabledState(NetworkNode node);
    /// <summary>
    /// Each abstract method matches one queued lambda: ReadEnabledState and WriteEnabledState for
    /// Enabled, the Override pair for Override, and ReadValues and WriteValues for the Values key.
    /// </summary>
    protected abstract void WriteEnabledState(bool enabled, NetworkNode node);
    protected abstract void ReadOverrideState(NetworkNode node);
    protected abstract void WriteOverrideState(bool isOverridden, NetworkNode node);
    protected abstract void ReadValues(NetworkNode node);
    protected abstract void WriteValues(Dictionary<string, byte> values, NetworkNode node);
    #endregion
}
