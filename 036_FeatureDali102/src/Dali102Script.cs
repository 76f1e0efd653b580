/*
 * Keeps one in-memory table per DALI-102 device setting and schedules device reads and writes of
 * those settings. The constructor adds 27 single-column tables to the inherited FeatureData
 * collection. ResetNodeData empties all of them and then queues a read, so the read refills tables
 * that hold no earlier rows. SetNodeValues queues a write of a raw byte array. Both methods only
 * wrap the abstract ReadNodeValues and WriteNodeValues in lambdas for QueueAction, under the same
 * Values key but with different statuses, so derived classes supply the actual device access.
 */
using System;
using System.Data;
using CommLayer;
using CommLayerInterface;
using FeatureGenerics.Scripts;
using NetworkLayout;
using Utility;


/// <summary>
/// The Script class of the feature panel.
/// Responsible for initializing the feature data and queueing the reads and writes of the device values.
/// </summary>
internal abstract class Dali102Script : FeatureScript
{
    #region Constructor

    /// <summary>
    /// Each table and its only column take the same FeatureSet.Dali102 key as their name, so one
    /// string finds both. The count is 11 named settings plus Scene0 through Scene15, which gives
    /// 27 tables. A new setting must also be cleared in ResetNodeData, or its rows would survive a
    /// reset.
    /// </summary>
    protected Dali102Script(ICommunicationManager commManager)
        : base(commManager)
    {
        //Initialize the FeatureDataTable
        FeatureData.Add(FeatureSet.Dali102.PowerOnLevel, new DataTable(FeatureSet.Dali102.PowerOnLevel) { Columns = { { FeatureSet.Dali102.PowerOnLevel, typeof(byte) } } });
        // The level, fade and address settings here are each held as a single byte, so a column
        // accepts only values from 0 to 255.
        FeatureData.Add(FeatureSet.Dali102.SystemFailureLevel, new DataTable(FeatureSet.Dali102.SystemFailureLevel) { Columns = { { FeatureSet.Dali102.SystemFailureLevel, typeof(byte) } } });
        FeatureData.Add(FeatureSet.Dali102.MinLevel, new DataTable(FeatureSet.Dali102.MinLevel) { Columns = { { FeatureSet.Dali102.MinLevel, typeof(byte) } } });
        FeatureData.Add(FeatureSet.Dali102.MaxLevel, new DataTable(FeatureSet.Dali102.MaxLevel) { Columns = { { FeatureSet.Dali102.MaxLevel, typeof(byte) } } });
        FeatureData.Add(FeatureSet.Dali102.FadeRate, new DataTable(FeatureSet.Dali102.FadeRate) { Columns = { { FeatureSet.Dali102.FadeRate, typeof(byte) } } });
        FeatureData.Add(FeatureSet.Dali102.FadeTime, new DataTable(FeatureSet.Dali102.FadeTime) { Columns = { { FeatureSet.Dali102.FadeTime, typeof(byte) } } });
        FeatureData.Add(FeatureSet.Dali102.ExtendedFadeTimeBase, new DataTable(FeatureSet.Dali102.ExtendedFadeTimeBase) { Columns = { { FeatureSet.Dali102.ExtendedFadeTimeBase, typeof(byte) } } });
        FeatureData.Add(FeatureSet.Dali102.ExtendedFadeTimeMultiplier, new DataTable(FeatureSet.Dali102.ExtendedFadeTimeMultiplier) { Columns = { { FeatureSet.Dali102.ExtendedFadeTimeMultiplier, typeof(byte) } } });
        FeatureData.Add(FeatureSet.Dali102.ShortAddress, new DataTable(FeatureSet.Dali102.ShortAddress) { Columns = { { FeatureSet.Dali102.ShortAddress, typeof(byte) } } });
        FeatureData.Add(FeatureSet.Dali102.OperatingMode, new DataTable(FeatureSet.Dali102.OperatingMode) { Columns = { { FeatureSet.Dali102.OperatingMode, typeof(byte) } } });
        // GearGroups is the only column typed UInt16, so it holds 16 bits. Every other table
        // stores a byte.
        FeatureData.Add(FeatureSet.Dali102.GearGroups, new DataTable(FeatureSet.Dali102.GearGroups) { Columns = { { FeatureSet.Dali102.GearGroups, typeof(UInt16) } } });
        // Scene0 to Scene15 are sixteen separate tables rather than one table with sixteen rows,
        // and each one is looked up by its own key.
        FeatureData.Add(FeatureSet.Dali102.Scene0, new DataTable(FeatureSet.Dali102.Scene0) { Columns = { { FeatureSet.Dali102.Scene0, typeof(byte) } } });
        FeatureData.Add(FeatureSet.Dali102.Scene1, new DataTable(FeatureSet.Dali102.Scene1) { Columns = { { FeatureSet.Dali102.Scene1, typeof(byte) } } });
        FeatureData.Add(FeatureSet.Dali102.Scene2, new DataTable(FeatureSet.Dali102.Scene2) { Columns = { { FeatureSet.Dali102.Scene2, typeof(byte) } } });
        FeatureData.Add(FeatureSet.Dali102.Scene3, new DataTable(FeatureSet.Dali102.Scene3) { Columns = { { FeatureSet.Dali102.Scene3, typeof(byte) } } });
        FeatureData.Add(FeatureSet.Dali102.Scene4, new DataTable(FeatureSet.Dali102.Scene4) { Columns = { { FeatureSet.Dali102.Scene4, typeof(byte) } } });
        FeatureData.Add(FeatureSet.Dali102.Scene5, new DataTable(FeatureSet.Dali102.Scene5) { Columns = { { FeatureSet.Dali102.Scene5, typeof(byte) } } });
        FeatureData.Add(FeatureSet.Dali102.Scene6, new DataTable(FeatureSet.Dali102.Scene6) { Columns = { { FeatureSet.Dali102.Scene6, typeof(byte) } } });
        FeatureData.Add(FeatureSet.Dali102.Scene7, new DataTable(FeatureSet.Dali102.Scene7) { Columns = { { FeatureSet.Dali102.Scene7, typeof(byte) } } });
        FeatureData.Add(FeatureSet.Dali102.Scene8, new DataTable(FeatureSet.Dali102.Scene8) { Columns = { { FeatureSet.Dali102.Scene8, typeof(byte) } } });
        FeatureData.Add(FeatureSet.Dali102.Scene9, new DataTable(FeatureSet.Dali102.Scene9) { Columns = { { FeatureSet.Dali102.Scene9, typeof(byte) } } });
        FeatureData.Add(FeatureSet.Dali102.Scene10, new DataTable(FeatureSet.Dali102.Scene10) { Columns = { { FeatureSet.Dali102.Scene10, typeof(byte) } } });
        FeatureData.Add(FeatureSet.Dali102.Scene11, new DataTable(FeatureSet.Dali102.Scene11) { Columns = { { FeatureSet.Dali102.Scene11, typeof(byte) } } });
        FeatureData.Add(FeatureSet.Dali102.Scene12, new DataTable(FeatureSet.Dali102.Scene12) { Columns = { { FeatureSet.Dali102.Scene12, typeof(byte) } } });
        FeatureData.Add(FeatureSet.Dali102.Scene13, new DataTable(FeatureSet.Dali102.Scene13) { Columns = { { FeatureSet.Dali102.Scene13, typeof(byte) } } });
        FeatureData.Add(FeatureSet.Dali102.Scene14, new DataTable(FeatureSet.Dali102.Scene14) { Columns = { { FeatureSet.Dali102.Scene14, typeof(byte) } } });
        FeatureData.Add(FeatureSet.Dali102.Scene15, new DataTable(FeatureSet.Dali102.Scene15) { Columns = { { FeatureSet.Dali102.Scene15, typeof(byte) } } });

    }
    #endregion

    #region FeatureScriptBase memebers

    /// <summary>
    /// Reads the values of the device node.
    /// </summary>
    /// <param name="node">This is the device node which is being read</param>
    protected abstract void ReadNodeValues(NetworkNode node);

    /// <summary>
    /// Writes the values to the device node.
    /// </summary>
    /// <param name="values">This is the Raw Data of the values</param>
    /// <param name="node">This is the device node which is being written</param>
    protected abstract void WriteNodeValues(byte[] values, NetworkNode node);

    ///<summary>
    ///Clears the feature data and queues the read of the current values from device for feature.
    ///</summary>
    ///<param name="node">This is the device node for which command is being generated</param>
    internal void ResetNodeData(NetworkNode node)
    {

        //Clear all the previous dataTable and Initialize it.
        FeatureData[FeatureSet.Dali102.GearGroups].Clear();

        // DataTable.Clear removes rows but keeps columns, so the schema built in the constructor
        // survives each reset. This list covers all 27 keys, GearGroups included, just above. A
        // key left out here would keep rows from an earlier read next to the new ones.
        FeatureData[FeatureSet.Dali102.ShortAddress].Clear();
        FeatureData[FeatureSet.Dali102.OperatingMode].Clear();
        FeatureData[FeatureSet.Dali102.PowerOnLevel].Clear();
        FeatureData[FeatureSet.Dali102.SystemFailureLevel].Clear();
        FeatureData[FeatureSet.Dali102.MinLevel].Clear();
        FeatureData[FeatureSet.Dali102.MaxLevel].Clear();
        FeatureData[FeatureSet.Dali102.FadeRate].Clear();
        FeatureData[FeatureSet.Dali102.FadeTime].Clear();
        FeatureData[FeatureSet.Dali102.ExtendedFadeTimeBase].Clear();
        FeatureData[FeatureSet.Dali102.ExtendedFadeTimeMultiplier].Clear();
        FeatureData[FeatureSet.Dali102.Scene0].Clear();
        FeatureData[FeatureSet.Dali102.Scene1].Clear();
        FeatureData[FeatureSet.Dali102.Scene2].Clear();
        FeatureData[FeatureSet.Dali102.Scene3].Clear();
        FeatureData[FeatureSet.Dali102.Scene4].Clear();
        FeatureData[FeatureSet.Dali102.Scene5].Clear();
        FeatureData[FeatureSet.Dali102.Scene6].Clear();
        FeatureData[FeatureSet.Dali102.Scene7].Clear();
        FeatureData[FeatureSet.Dali102.Scene8].Clear();
        FeatureData[FeatureSet.Dali102.Scene9].Clear();
        FeatureData[FeatureSet.Dali102.Scene10].Clear();
        FeatureData[FeatureSet.Dali102.Scene11].Clear();
        FeatureData[FeatureSet.Dali102.Scene12].Clear();
        FeatureData[FeatureSet.Dali102.Scene13].Clear();
        FeatureData[FeatureSet.Dali102.Scene14].Clear();
        FeatureData[FeatureSet.Dali102.Scene15].Clear();

        // The clearing runs before the read is queued, so nothing in this method can wipe rows
        // that the read adds. The lambda captures node, so ReadNodeValues gets the same node that
        // was passed here. The action is tagged ReadWriteStatus.Initialize, while SetNodeValues
        // uses Refresh under the same Values key.
        QueueAction(() => ReadNodeValues(node), FeatureSet.Dali102.Values, ReadWriteStatus.Initialize, node);
    }

    ///<summary>
    ///Queues the write of the raw values to the device.
    ///</summary>
    ///<param name="values">This is the Raw Data of the values</param>
    ///<param name="node">This is the device node for which the values are written</param>
    internal void SetNodeValues(byte[] values, NetworkNode node)
    {
        // The lambda keeps a reference to the caller's array, not a copy. If a caller changes the
        // array before the queued action runs, WriteNodeValues receives the changed bytes. The
        // tables are not cleared here, unlike in ResetNodeData.
        QueueAction(() => WriteNodeValues(values, node), FeatureSet.Dali102.Values, ReadWriteStatus.Refresh, node);
    }

    #endregion

}
