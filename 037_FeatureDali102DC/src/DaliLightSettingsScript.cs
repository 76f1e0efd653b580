/*
 * Defines an abstract feature script that keeps one settings table per channel and routes read and
 * write requests for those tables through the base class's QueueAction. The constructor builds
 * both table schemas and registers each in FeatureData under the same key that names the table.
 * Later code uses that key to find the table, and QueueAction receives it too. Read requests empty
 * the matching table before queuing, while write requests queue the caller's byte array as given.
 * Derived classes supply the four abstract operations, which run only when QueueAction invokes the
 * queued delegate.
 */
using System.Data;
using CommLayerInterface;
using FeatureGenerics.Scripts;
using Utility;

/// <summary>
/// Abstract because the table schemas and the request wrappers are shared here, while the actual
/// reading and writing of each channel is left to subclasses.
/// </summary>
abstract class DaliLightSettingsScript : FeatureScript
{
    #region Feature Constructor
    /// <summary>
    /// The commManager is passed straight to the base constructor. The body only defines the two
    /// tables and adds them to FeatureData.
    /// </summary>
    protected DaliLightSettingsScript(CommLayer.ICommunicationManager commManager): base(commManager)
    {
        #region Variable Declarations
        // These are locals, not fields, so once the constructor returns the tables can be reached
        // only through FeatureData.
        DataTable _tableDali102DC7_1_ChannelOneSettings; 
        DataTable _tableDali102DC7_1_ChannelTwoSettings; 
        #endregion
        #region Global Data Variable Definitions

        #region DataTable Definition
        //Channel One Settings
        _tableDali102DC7_1_ChannelOneSettings = new DataTable(FeatureSet.Dali102DC.ChannelOneSettings);
        // Columns are added in a fixed order: levels, fade settings, address, mode, groups, then
        // scenes. Code that reads columns by position depends on this order.
        _tableDali102DC7_1_ChannelOneSettings.Columns.Add(FeatureSet.Dali102DC.PowerOnLevel_1, typeof(byte));
        _tableDali102DC7_1_ChannelOneSettings.Columns.Add(FeatureSet.Dali102DC.SystemFailureLevel_1, typeof(byte));
        _tableDali102DC7_1_ChannelOneSettings.Columns.Add(FeatureSet.Dali102DC.MinLevel_1, typeof(byte));
        _tableDali102DC7_1_ChannelOneSettings.Columns.Add(FeatureSet.Dali102DC.MaxLevel_1, typeof(byte));
        _tableDali102DC7_1_ChannelOneSettings.Columns.Add(FeatureSet.Dali102DC.FadeRate_1, typeof(byte));
        _tableDali102DC7_1_ChannelOneSettings.Columns.Add(FeatureSet.Dali102DC.FadeTime_1, typeof(byte));
        _tableDali102DC7_1_ChannelOneSettings.Columns.Add(FeatureSet.Dali102DC.ExtendedFadeTimeBase_1, typeof(byte));
        _tableDali102DC7_1_ChannelOneSettings.Columns.Add(FeatureSet.Dali102DC.ExtendedFadeTimeMultiplier_1, typeof(byte));
        _tableDali102DC7_1_ChannelOneSettings.Columns.Add(FeatureSet.Dali102DC.ShortAddress_1, typeof(byte));
        _tableDali102DC7_1_ChannelOneSettings.Columns.Add(FeatureSet.Dali102DC.OperatingMode_1, typeof(byte));
        // GearGroups is the only ushort column. Every other column is a byte, so a value above
        // 255, such as 0x0101, fits only here.
        _tableDali102DC7_1_ChannelOneSettings.Columns.Add(FeatureSet.Dali102DC.GearGroups_1, typeof(ushort));
        // There are sixteen scene columns, Scene0 through Scene15, one byte each.
        _tableDali102DC7_1_ChannelOneSettings.Columns.Add(FeatureSet.Dali102DC.Scene0_1, typeof(byte));
        _tableDali102DC7_1_ChannelOneSettings.Columns.Add(FeatureSet.Dali102DC.Scene1_1, typeof(byte));
        _tableDali102DC7_1_ChannelOneSettings.Columns.Add(FeatureSet.Dali102DC.Scene2_1, typeof(byte));
        _tableDali102DC7_1_ChannelOneSettings.Columns.Add(FeatureSet.Dali102DC.Scene3_1, typeof(byte));
        _tableDali102DC7_1_ChannelOneSettings.Columns.Add(FeatureSet.Dali102DC.Scene4_1, typeof(byte));
        _tableDali102DC7_1_ChannelOneSettings.Columns.Add(FeatureSet.Dali102DC.Scene5_1, typeof(byte));
        _tableDali102DC7_1_ChannelOneSettings.Columns.Add(FeatureSet.Dali102DC.Scene6_1, typeof(byte));
        _tableDali102DC7_1_ChannelOneSettings.Columns.Add(FeatureSet.Dali102DC.Scene7_1, typeof(byte));
        _tableDali102DC7_1_ChannelOneSettings.Columns.Add(FeatureSet.Dali102DC.Scene8_1, typeof(byte));
        _tableDali102DC7_1_ChannelOneSettings.Columns.Add(FeatureSet.Dali102DC.Scene9_1, typeof(byte));
        _tableDali102DC7_1_ChannelOneSettings.Columns.Add(FeatureSet.Dali102DC.Scene10_1, typeof(byte));
        _tableDali102DC7_1_ChannelOneSettings.Columns.Add(FeatureSet.Dali102DC.Scene11_1, typeof(byte));
        _tableDali102DC7_1_ChannelOneSettings.Columns.Add(FeatureSet.Dali102DC.Scene12_1, typeof(byte));
        _tableDali102DC7_1_ChannelOneSettings.Columns.Add(FeatureSet.Dali102DC.Scene13_1, typeof(byte));
        _tableDali102DC7_1_ChannelOneSettings.Columns.Add(FeatureSet.Dali102DC.Scene14_1, typeof(byte));
        _tableDali102DC7_1_ChannelOneSettings.Columns.Add(FeatureSet.Dali102DC.Scene15_1, typeof(byte));
        // The table is registered under the same constant used as its TableName, so the lookups in
        // RequestChannelOneRead resolve to this instance.
        this.FeatureData.Add(FeatureSet.Dali102DC.ChannelOneSettings, _tableDali102DC7_1_ChannelOneSettings);
        
          
        //Channel Two Settings
        _tableDali102DC7_1_ChannelTwoSettings = new DataTable(FeatureSet.Dali102DC.ChannelTwoSettings);
        // Same schema as channel one, column for column and type for type, with the _2 names. A
        // change to one table's layout should be mirrored in the other.
        _tableDali102DC7_1_ChannelTwoSettings.Columns.Add(FeatureSet.Dali102DC.PowerOnLevel_2, typeof(byte));
        _tableDali102DC7_1_ChannelTwoSettings.Columns.Add(FeatureSet.Dali102DC.SystemFailureLevel_2, typeof(byte));
        _tableDali102DC7_1_ChannelTwoSettings.Columns.Add(FeatureSet.Dali102DC.MinLevel_2, typeof(byte));
        _tableDali102DC7_1_ChannelTwoSettings.Columns.Add(FeatureSet.Dali102DC.MaxLevel_2, typeof(byte));
        _tableDali102DC7_1_ChannelTwoSettings.Columns.Add(FeatureSet.Dali102DC.FadeRate_2, typeof(byte));
        _tableDali102DC7_1_ChannelTwoSettings.Columns.Add(FeatureSet.Dali102DC.FadeTime_2, typeof(byte));
        _tableDali102DC7_1_ChannelTwoSettings.Columns.Add(FeatureSet.Dali102DC.ExtendedFadeTimeBase_2, typeof(byte));
        _tableDali102DC7_1_ChannelTwoSettings.Columns.Add(FeatureSet.Dali102DC.ExtendedFadeTimeMultiplier_2, typeof(byte));
        _tableDali102DC7_1_ChannelTwoSettings.Columns.Add(FeatureSet.Dali102DC.ShortAddress_2, typeof(byte));
        _tableDali102DC7_1_ChannelTwoSettings.Columns.Add(FeatureSet.Dali102DC.OperatingMode_2, typeof(byte));
        _tableDali102DC7_1_ChannelTwoSettings.Columns.Add(FeatureSet.Dali102DC.GearGroups_2, typeof(ushort));
        _tableDali102DC7_1_ChannelTwoSettings.Columns.Add(FeatureSet.Dali102DC.Scene0_2, typeof(byte));
        _tableDali102DC7_1_ChannelTwoSettings.Columns.Add(FeatureSet.Dali102DC.Scene1_2, typeof(byte));
        _tableDali102DC7_1_ChannelTwoSettings.Columns.Add(FeatureSet.Dali102DC.Scene2_2, typeof(byte));
        _tableDali102DC7_1_ChannelTwoSettings.Columns.Add(FeatureSet.Dali102DC.Scene3_2, typeof(byte));
        _tableDali102DC7_1_ChannelTwoSettings.Columns.Add(FeatureSet.Dali102DC.Scene4_2, typeof(byte));
        _tableDali102DC7_1_ChannelTwoSettings.Columns.Add(FeatureSet.Dali102DC.Scene5_2, typeof(byte));
        _tableDali102DC7_1_ChannelTwoSettings.Columns.Add(FeatureSet.Dali102DC.Scene6_2, typeof(byte));
        _tableDali102DC7_1_ChannelTwoSettings.Columns.Add(FeatureSet.Dali102DC.Scene7_2, typeof(byte));
        _tableDali102DC7_1_ChannelTwoSettings.Columns.Add(FeatureSet.Dali102DC.Scene8_2, typeof(byte));
        _tableDali102DC7_1_ChannelTwoSettings.Columns.Add(FeatureSet.Dali102DC.Scene9_2, typeof(byte));
        _tableDali102DC7_1_ChannelTwoSettings.Columns.Add(FeatureSet.Dali102DC.Scene10_2, typeof(byte));
        _tableDali102DC7_1_ChannelTwoSettings.Columns.Add(FeatureSet.Dali102DC.Scene11_2, typeof(byte));
        _tableDali102DC7_1_ChannelTwoSettings.Columns.Add(FeatureSet.Dali102DC.Scene12_2, typeof(byte));
        _tableDali102DC7_1_ChannelTwoSettings.Columns.Add(FeatureSet.Dali102DC.Scene13_2, typeof(byte));
        _tableDali102DC7_1_ChannelTwoSettings.Columns.Add(FeatureSet.Dali102DC.Scene14_2, typeof(byte));
        _tableDali102DC7_1_ChannelTwoSettings.Columns.Add(FeatureSet.Dali102DC.Scene15_2, typeof(byte));
        this.FeatureData.Add(FeatureSet.Dali102DC.ChannelTwoSettings, _tableDali102DC7_1_ChannelTwoSettings);
        
        #endregion

        #endregion
    }
    #endregion
    
    public void RequestChannelOneRead(NetworkLayout.NetworkNode node)
    {
        //Channel One Settings
        this.FeatureData[FeatureSet.Dali102DC.ChannelOneSettings].Clear();
        // The lambda captures node, and the table key and ReadWriteStatus.Reading go to
        // QueueAction beside it. When ReadChannelOne runs depends on QueueAction, not on this
        // method returning.
        QueueAction(() => { ReadChannelOne(node); }, FeatureSet.Dali102DC.ChannelOneSettings, ReadWriteStatus.Reading, node);
    }
    
    public void RequestChannelTwoRead(NetworkLayout.NetworkNode node)
    {
        //Channel Two Settings
        this.FeatureData[FeatureSet.Dali102DC.ChannelTwoSettings].Clear();
        QueueAction(() => { ReadChannelTwo(node); }, FeatureSet.Dali102DC.ChannelTwoSettings, ReadWriteStatus.Reading, node);
    }
    
    /// <summary>
    /// Unlike the read requests, writes leave the table's current rows in place. The lambda
    /// captures the array reference, not a copy, so any change the caller makes to values before
    /// the action runs is what gets written.
    /// </summary>
    internal void RequestChannelOneWrite(byte[] values, NetworkLayout.NetworkNode node)
    {   
        QueueAction(() => { WriteChannelOne(values, node); }, FeatureSet.Dali102DC.ChannelOneSettings, ReadWriteStatus.Writing, node);
    }
    
    internal void RequestChannelTwoWrite(byte[] values, NetworkLayout.NetworkNode node)
    {   
        // Same as RequestChannelOneWrite but tagged with the channel two key, so the write is
        // attributed to ChannelTwoSettings.
        QueueAction(() => { WriteChannelTwo(values, node); }, FeatureSet.Dali102DC.ChannelTwoSettings, ReadWriteStatus.Writing, node);
    }

    #region Asynchronous Actions
    
    /// <summary>
    /// Invoked only from the delegate built in RequestChannelOneRead, after the channel one table
    /// has been cleared.
    /// </summary>
    protected abstract void ReadChannelOne(NetworkLayout.NetworkNode node);
    
    protected abstract void ReadChannelTwo(NetworkLayout.NetworkNode node);
    
    /// <summary>
    /// Receives the exact array passed to RequestChannelOneWrite. Its length and byte layout are
    /// not checked here, so the implementation must handle them.
    /// </summary>
    protected abstract void WriteChannelOne(byte[] values, NetworkLayout.NetworkNode node);
    
    /// <summary>
    /// Counterpart of WriteChannelOne for channel two, reached only through RequestChannelTwoWrite.
    /// </summary>
    protected abstract void WriteChannelTwo(byte[] values, NetworkLayout.NetworkNode node);
    
    #endregion
}
