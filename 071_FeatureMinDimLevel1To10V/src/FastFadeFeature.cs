using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CommLayer;
using Utility;
using NetworkLayout;
using Utility.ByteConvertors;
using Utility.Extensions;
using CommLayerInterface;
using Utility.ObjectContainers;


/// <summary>
/// Holds fast-fade results in a two-column table and queues memory-bank reads and writes for a
/// node.
/// </summary>
internal class FastFadeFeature : DimToOffFeature
{
    public FastFadeFeature(ICommunicationManager commManager)
        : base(commManager)
    {

        // The table is stored under the same name it is given, and every read, write and store
        // call finds it by that key.
        DataTable fastFadeValues = new DataTable(FeatureSet.MinDimLevelOneToTenVolt.FastFadeValues);
        fastFadeValues.Columns.Add(FeatureSet.MinDimLevelOneToTenVolt.EnabledFastFade, typeof(bool));
        fastFadeValues.Columns.Add(FeatureSet.MinDimLevelOneToTenVolt.EnabledDimtoOffthreshold, typeof(Int32));
        base.FeatureData.Add(FeatureSet.MinDimLevelOneToTenVolt.FastFadeValues, fastFadeValues);

    }

    internal void ReadFastFadeTable(NetworkNode node)
    {
        //Clears the previous results from Fast Fade Datatable
        base.FeatureData[FeatureSet.MinDimLevelOneToTenVolt.FastFadeValues].Clear();

        //Queue the read request
        base.QueueAction(() => RequestFastFadeRead(node), FeatureSet.MinDimLevelOneToTenVolt.FastFadeValues, ReadWriteStatus.Sent, node);
    }

    /// <summary>
    /// Clearing here leaves no rows from an earlier read in the table while the write is pending.
    /// </summary>
    internal void WriteFastFadeTable(byte[] values, NetworkNode node)
    {
        //Clears the previous results from Fast Fade Datatable
        base.FeatureData[FeatureSet.MinDimLevelOneToTenVolt.FastFadeValues].Clear();

        //Queue the write request
        base.QueueAction(() => SaveFastFadeTable(values, node), FeatureSet.MinDimLevelOneToTenVolt.FastFadeValues, ReadWriteStatus.Write, node);
    }

    /// <summary>
    /// StoreReadResult runs as the callback for each completed read.
    /// </summary>
    protected void RequestFastFadeRead(NetworkNode node)
    {
        // Reads the memory bank from the specified meter. The read requests will be queued and when all the read requests are completed
        // on behalf of a meter, a callback method is called.
        ReadMemoryBank((ushort)PortAddress.MetersPortAddress.Profile2Number, (byte)Utility.Layout.MemoryBank1.MemoryBankResetbyNemaEnable, (byte)Utility.Layout.MemoryBank1.MemoryBankTypeOneEightyTwoVoltOutDim, StoreReadResult, node);
    }

    /// <summary>
    /// Unlock, write and lock run in this order so the write falls inside the unlocked window and
    /// the bank ends up locked again.
    /// </summary>
    protected void SaveFastFadeTable(byte[] values, NetworkNode node)
    {
        //unlock memory bank
        UnlockMemoryBank((ushort)PortAddress.MetersPortAddress.Profile2Number, node);

        //write the values to the memory bank
        WriteMemoryBank((ushort)PortAddress.MetersPortAddress.Profile2Number, (byte)Utility.Layout.MemoryBank1.MemoryBankResetbyNemaEnable, values, node);

        //lock memory bank
        LockMemoryBank((ushort)PortAddress.MetersPortAddress.Profile2Number, node);
    }

    protected void StoreReadResult(CommunicationMessage message)
    {
        //Gets the rows of the Fast Fade Datatable
        DataRowCollection rowCollection = base.FeatureData[FeatureSet.MinDimLevelOneToTenVolt.FastFadeValues].Rows;

        // Each completed read adds one row, with array positions matched to columns in the order
        // the constructor added them. Needs at least two bytes in message.Data.
        var values = new object[] { (message.Data[1] == Resources.ZeroVolt), message.Data[0] };

        // Fills the data row with values
        rowCollection.Add(values);

    }
}
