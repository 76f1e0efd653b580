/*
 * Shared base for amp-dim scripts. The constructor builds the values DataTable with four int
 * columns and registers it in FeatureData. Subclasses append decoded reads through AddValueRow and
 * implement the abstract read, write, refresh and set hooks.
 */
using CommLayer;
using CommLayerInterface;
using FeatureGenerics.Scripts;
using NetworkLayout;
using System.Data;
using DeviceLayerInterface;
using Utility;

internal abstract class AmpDimScriptBase : FeatureScript
{
    protected AmpDimScriptBase(ICommunicationManager commManager)
        : base(commManager)
    {
        DataTable valuesTable = new DataTable(FeatureSet.AmpDim.Values);

        valuesTable.Columns.Add(FeatureSet.AmpDim.StartVoltage, typeof(int));
        valuesTable.Columns.Add(FeatureSet.AmpDim.StopVoltage, typeof(int));
        valuesTable.Columns.Add(FeatureSet.AmpDim.StartLevel, typeof(int));
        valuesTable.Columns.Add(FeatureSet.AmpDim.StopLevel, typeof(int));          
        this.FeatureData.Add(FeatureSet.AmpDim.Values, valuesTable);
    }
    
    /// <summary>
    /// The array order must match the column order added in the constructor: start voltage, stop
    /// voltage, start level, stop level; each call appends one row and never replaces earlier ones.
    /// </summary>
    protected void AddValueRow(int startVoltage, int stopVoltage, int startlevel, int stopLevel)
    {
        DataRowCollection collection = FeatureData[FeatureSet.AmpDim.Values].Rows;
        collection.Add(new object[] {startVoltage,
                        stopVoltage, startlevel, stopLevel});
    }
    internal abstract void RefreshValues(NetworkNode node);
    internal abstract void SetValues(int startVoltage, int stopVoltage, int startlevel, int stopLevel, NetworkNode node);

    /// <summary>
    /// Expected to finish by passing decoded values to AddValueRow.
    /// </summary>
    protected abstract void ReadValues(NetworkNode node);
    protected abstract void WriteValues(int startVoltage, int stopVoltage, int startlevel, int stopLevel, NetworkNode node);
}
