/*
 * Sets up two feature tables: a one-byte curve-selection table and a table whose single column
 * holds a list of byte pairs. It then queues read and write actions against a node, leaving the
 * actual memory access to three abstract hooks that a subclass supplies. A read fills both tables.
 * A write sends either the single selection byte or a byte array for the curve list.
 */
using System;
using System.Collections.Generic;
using CommLayer;
using NetworkLayout;
using CommLayerInterface;
using System.Data;
using FeatureGenerics.Scripts;
using Utility;

internal abstract class CurveScriptBase : FeatureScript
{
    /// <summary>
    /// The implementation is expected to add rows to both tables created in the constructor.
    /// </summary>
    protected abstract void ReadCurves( NetworkNode node );
    protected abstract void WriteCurveByte( byte data, NetworkNode node );
    protected abstract void WriteCurveBytes( byte[] data, NetworkNode node );
	
	protected CurveScriptBase( ICommunicationManager commManager )
		: base( commManager )
	{
	    DataTable mbCurveSelection = new DataTable(FeatureSet.SrBridgeZtvOutput.ZtvCurveSelection);
		mbCurveSelection.Columns.Add(FeatureSet.SrBridgeZtvOutput.ZtvCurveSelection,typeof(byte));
		FeatureData.Add(FeatureSet.SrBridgeZtvOutput.ZtvCurveSelection, mbCurveSelection);
		
		DataTable mbUserSpecifiedCurves = new DataTable(FeatureSet.SrBridgeZtvOutput.UserSpecifiedCurves);
		mbUserSpecifiedCurves.Columns.Add(FeatureSet.SrBridgeZtvOutput.UserSpecifiedCurves,typeof(List<Tuple<byte,byte>>));
		FeatureData.Add(FeatureSet.SrBridgeZtvOutput.UserSpecifiedCurves, mbUserSpecifiedCurves);
	}
    
    internal void QueueRead( NetworkNode node )
    {
    	// Both tables are emptied before the read is queued, so the new response rows replace any
    	// earlier rows instead of being appended after them.
    	FeatureData[FeatureSet.SrBridgeZtvOutput.ZtvCurveSelection].Clear();
    	FeatureData[FeatureSet.SrBridgeZtvOutput.UserSpecifiedCurves].Clear();
    	QueueAction(()=>ReadCurves(node), FeatureSet.SrBridgeZtvOutput.Values, ReadWriteStatus.Read, node);
    }
    
    internal void QueueWriteByte( byte data, NetworkNode node )
	{
		QueueAction(()=>WriteCurveByte( data, node ), FeatureSet.SrBridgeZtvOutput.ZtvCurveSelection, ReadWriteStatus.Write, node);
    }
    
    internal void QueueWriteBytes( byte[] data, NetworkNode node )
	{
		QueueAction(()=>WriteCurveBytes( data, node ), FeatureSet.SrBridgeZtvOutput.UserSpecifiedCurves, ReadWriteStatus.Write, node);
    }
}
