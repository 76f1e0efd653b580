/*
 * Base for scripts that read two energy counters, the consumed value and the consumed total. Each
 * counter has its own one-column ulong table in FeatureData, keyed by the counter name. A Request
 * method clears that table, then queues an action that calls the subclass's Execute method. The
 * subclass reports results through AddConsumedRow or AddConsumedTotalRow.
 */
using System.Data;
using CommLayer;
using CommLayerInterface;
using FeatureGenerics.Scripts;
using NetworkLayout;
using Utility;

internal abstract class EnergyMeterScriptBase2 : FeatureScript
{
  protected EnergyMeterScriptBase2(ICommunicationManager commManager) : base(commManager)
  {
    {
      var energyConsumedTotalDataTable = new DataTable(FeatureSet.EnergyMeter.EnergyConsumedTotal);
      energyConsumedTotalDataTable.Columns.Add(FeatureSet.EnergyMeter.EnergyConsumedTotal, typeof(ulong));
      this.FeatureData.Add(FeatureSet.EnergyMeter.EnergyConsumedTotal, energyConsumedTotalDataTable);
      var energyConsumedTable = new DataTable(FeatureSet.EnergyMeter.EnergyConsumed);
      energyConsumedTable.Columns.Add(FeatureSet.EnergyMeter.EnergyConsumed, typeof(ulong));
      this.FeatureData.Add(FeatureSet.EnergyMeter.EnergyConsumed, energyConsumedTable);
    }
  }

  internal void RequestConsumedRead(NetworkNode node)
  {
    {
      // Clearing before queuing means the table, once the action has run, holds only rows from
      // this read.
      this.FeatureData[FeatureSet.EnergyMeter.EnergyConsumed].Clear();
      {
        this.QueueAction(() =>
        {
          ExecuteConsumedRead(node);
        }, FeatureSet.EnergyMeter.EnergyConsumed, ReadWriteStatus.Any, node);
      }
    }
  }

  internal void RequestConsumedTotalRead(NetworkNode node)
  {
    {
      this.FeatureData[FeatureSet.EnergyMeter.EnergyConsumedTotal].Clear();
      {
        this.QueueAction(() =>
        {
          ExecuteConsumedTotalRead(node);
        }, FeatureSet.EnergyMeter.EnergyConsumedTotal, ReadWriteStatus.Any, node);
      }
    }
  }

  internal void RequestReset(NetworkNode node)
  {
    {
      // A reset empties the consumed table but leaves the total table as it is. Unlike the reads,
      // it is queued with ReadWriteStatus.Write.
      this.FeatureData[FeatureSet.EnergyMeter.EnergyConsumed].Clear();
      {
        this.QueueAction(() =>
        {
          ExecuteConsumedReset(node);
        }, FeatureSet.EnergyMeter.EnergyConsumed, ReadWriteStatus.Write, node);
      }
    }
  }

  protected abstract void ExecuteConsumedRead(NetworkNode node);

  protected abstract void ExecuteConsumedTotalRead(NetworkNode node);

  protected abstract void ExecuteConsumedReset(NetworkNode node);

  protected void AddConsumedRow(ulong energyConsumedValue)
  {
    {
      // The table has a single ulong column, so one value fills a whole row.
      this.FeatureData[FeatureSet.EnergyMeter.EnergyConsumed].Rows.Add(energyConsumedValue);
    }
  }

  protected void AddConsumedTotalRow(ulong energyConsumedTotalValue)
  {
    {
      this.FeatureData[FeatureSet.EnergyMeter.EnergyConsumedTotal].Rows.Add(energyConsumedTotalValue);
    }
  }

  protected abstract void OnConsumedMessage(CommunicationMessage message);

  protected abstract void OnConsumedTotalMessage(CommunicationMessage message);
}
