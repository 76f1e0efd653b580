/*
 * Abstract base for step-dimming scripts. The constructor registers one single-column DataTable
 * per setting in FeatureData. Each table, its key and its column share one FeatureSet.StepDimming
 * name. The internal read and write methods never talk to the node themselves: each wraps a call
 * to an abstract hook, which a subclass supplies, in a delegate and hands it to QueueAction with a
 * feature key, a read/write status and the node. The read methods clear their tables before
 * queueing, so stale rows from an earlier read are gone before the hook runs.
 */
using System.Collections.Generic;
using Utility;

internal abstract class StepDimmingScript : FeatureGenerics.Scripts.FeatureScript
{
    protected StepDimmingScript( CommLayer.ICommunicationManager commManager )
        : base( commManager )
    {
        var _EnabledData = new System.Data.DataTable( FeatureSet.StepDimming.Enabled );
        var _ModeData = new System.Data.DataTable( FeatureSet.StepDimming.Mode );
        var _BiLevelActiveDimLevelData = new System.Data.DataTable( FeatureSet.StepDimming.BiLevelActiveDimLevel );
        var _TriLevelLine1ActiveDimLevelData = new System.Data.DataTable( FeatureSet.StepDimming.TriLevelLine1ActiveDimLevel );
        var _TriLevelLine2ActiveDimLevelData = new System.Data.DataTable( FeatureSet.StepDimming.TriLevelLine2ActiveDimLevel );

        // Enabled holds a bool. Mode and the three dim levels hold bytes, matching the byte values
        // WriteValues receives.
        _EnabledData.Columns.Add( FeatureSet.StepDimming.Enabled, typeof( bool ) );
        _ModeData.Columns.Add( FeatureSet.StepDimming.Mode, typeof( byte ) );
        _BiLevelActiveDimLevelData.Columns.Add( FeatureSet.StepDimming.BiLevelActiveDimLevel, typeof( byte ) );
        _TriLevelLine1ActiveDimLevelData.Columns.Add( FeatureSet.StepDimming.TriLevelLine1ActiveDimLevel, typeof( byte ) );
        _TriLevelLine2ActiveDimLevelData.Columns.Add( FeatureSet.StepDimming.TriLevelLine2ActiveDimLevel, typeof( byte ) );

        FeatureData.Add( FeatureSet.StepDimming.Enabled, _EnabledData );
        FeatureData.Add( FeatureSet.StepDimming.Mode, _ModeData );
        FeatureData.Add( FeatureSet.StepDimming.BiLevelActiveDimLevel, _BiLevelActiveDimLevelData );
        FeatureData.Add( FeatureSet.StepDimming.TriLevelLine1ActiveDimLevel, _TriLevelLine1ActiveDimLevelData );
        FeatureData.Add( FeatureSet.StepDimming.TriLevelLine2ActiveDimLevel, _TriLevelLine2ActiveDimLevelData );
    }

    /// <summary>
    /// Subclasses implement these hooks. They run only inside the delegates passed to QueueAction,
    /// never directly from this class.
    /// </summary>
    protected abstract void ReadEnabledValue( NetworkLayout.NetworkNode node );

    protected abstract void ApplyEnabled( bool enabled, NetworkLayout.NetworkNode node );

    protected abstract void ReadValues( NetworkLayout.NetworkNode node );

    protected abstract void WriteValues( System.Collections.Generic.Dictionary<string, byte> values, NetworkLayout.NetworkNode node );

    internal void ReadEnabled( NetworkLayout.NetworkNode node )
    {
        // The clearing happens now, on the caller's thread, while the read itself runs later
        // through QueueAction.
        FeatureData[FeatureSet.StepDimming.Enabled].Clear();
        QueueAction( delegate
        {
            ReadEnabledValue( node );
        }, FeatureSet.StepDimming.Enabled, CommLayerInterface.ReadWriteStatus.Read, node );
    }

    internal void WriteEnabled( bool enabled, NetworkLayout.NetworkNode node )
    {
        QueueAction( delegate
        {
            ApplyEnabled( enabled, node );
        }, FeatureSet.StepDimming.Enabled, CommLayerInterface.ReadWriteStatus.Write, node );
    }

    internal void ReadDimLevels( NetworkLayout.NetworkNode node )
    {
        // All four tables are cleared but queued under the single Values key, so one ReadValues
        // call covers Mode and every dim level.
        FeatureData[FeatureSet.StepDimming.Mode].Clear();
        FeatureData[FeatureSet.StepDimming.BiLevelActiveDimLevel].Clear();
        FeatureData[FeatureSet.StepDimming.TriLevelLine1ActiveDimLevel].Clear();
        FeatureData[FeatureSet.StepDimming.TriLevelLine2ActiveDimLevel].Clear();
        QueueAction( delegate
        {
            ReadValues( node );
        }, FeatureSet.StepDimming.Values, CommLayerInterface.ReadWriteStatus.Read, node );
    }

    internal void WriteDimLevels( System.Collections.Generic.Dictionary<string, byte> values, NetworkLayout.NetworkNode node )
    {
        // The values dictionary is captured by the delegate as is. Any change the caller makes to
        // it before the queued action runs is seen by WriteValues.
        QueueAction( delegate
        {
            WriteValues( values, node );
        }, FeatureSet.StepDimming.Values, CommLayerInterface.ReadWriteStatus.Write, node );
    }
}
