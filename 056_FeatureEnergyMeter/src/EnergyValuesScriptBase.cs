/*
 * Base for scripts that read the full set of energy values. The constructor builds one
 * twelve-column table in FeatureData. RequestValues empties that table and queues the subclass's
 * ReadValuesBank, which parses the reply into a row.
 */
using System.Data;
using CommLayer;
using CommLayerInterface;
using FeatureGenerics.Scripts;
using NetworkLayout;
using Utility;

internal abstract class EnergyValuesScriptBase : FeatureScript
{
  protected EnergyValuesScriptBase(ICommunicationManager commManager) : base(commManager)
  {
    {
      var energyValuesDataTable = new DataTable(FeatureSet.EnergyMeter.Values);
      // The table is registered before its columns are added. This works because FeatureData holds
      // the same table object.
      this.FeatureData.Add(FeatureSet.EnergyMeter.Values, energyValuesDataTable);
      // The order of these columns is the order in which a parsed object array fills a row.
      // Adding, removing or reordering one moves every later value into the wrong column.
      energyValuesDataTable.Columns.Add(FeatureSet.EnergyMeter.ActiveEnergy, typeof(ulong));
      energyValuesDataTable.Columns.Add(FeatureSet.EnergyMeter.ActiveEnergyResettable, typeof(ulong));
      // Unit codes are sbyte, unlike the ulong measurement columns.
      energyValuesDataTable.Columns.Add(FeatureSet.EnergyMeter.UnitForPower, typeof(sbyte));
      energyValuesDataTable.Columns.Add(FeatureSet.EnergyMeter.ActivePower, typeof(ulong));
      energyValuesDataTable.Columns.Add(FeatureSet.EnergyMeter.UnitForEnergy, typeof(sbyte));
      energyValuesDataTable.Columns.Add(FeatureSet.EnergyMeter.UnitForEnergyResettable, typeof(sbyte));
      energyValuesDataTable.Columns.Add(FeatureSet.EnergyMeter.ApparentEnergy, typeof(ulong));
      energyValuesDataTable.Columns.Add(FeatureSet.EnergyMeter.ApparentEnergyResettable, typeof(ulong));
      energyValuesDataTable.Columns.Add(FeatureSet.EnergyMeter.ApparentPower, typeof(ulong));
      energyValuesDataTable.Columns.Add(FeatureSet.EnergyMeter.ActiveEnergyLoadside, typeof(ulong));
      energyValuesDataTable.Columns.Add(FeatureSet.EnergyMeter.ActiveEnergyLoadsideResettable, typeof(ulong));
      energyValuesDataTable.Columns.Add(FeatureSet.EnergyMeter.ActivePowerLoadside, typeof(ulong));
    }
  }

  public void RequestValues(NetworkNode node)
  {
    {
      // Old rows are removed first, so after the queued read the table holds only its result.
      this.FeatureData[FeatureSet.EnergyMeter.Values].Clear();
      {
        this.QueueAction(() =>
        {
          ReadValuesBank(node);
        }, FeatureSet.EnergyMeter.Values, ReadWriteStatus.Any, node);
      }
    }
  }

  protected abstract void ReadValuesBank(NetworkNode node);

  protected abstract void ParseValuesMessage(CommunicationMessage message);
}
