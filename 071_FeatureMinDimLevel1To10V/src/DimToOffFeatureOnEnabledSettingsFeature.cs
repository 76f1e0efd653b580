/*
 * Adds a second table of dim-to-off values to the curve-selection feature: an enabled flag plus
 * fade-on and fade-off bytes, kept in the same memory bank. Scheduling follows the base pattern of
 * clearing the table and then queueing a deferred read or write keyed by the table name. A read's
 * reply goes directly to AddDimToOffRecord, which builds one row from the reply bytes. A write
 * sends the caller's array unchanged between unlock and lock calls.
 */
using CommLayer;
using CommLayerInterface;
using DeviceLayerInterface;
using NetworkLayout;
using System;
using System.Data;
using Utility;

internal class DimToOffFeature : CurveSelectionFeature
{
  public DimToOffFeature(ICommunicationManager commManager)
    : base(commManager)
  {
    DataTable table = new DataTable(FeatureSet.MinDimLevelOneToTenVolt.DimToOffValues);
    table.Columns.Add(FeatureSet.MinDimLevelOneToTenVolt.EnabledDimToOff, typeof (bool));
    table.Columns.Add(FeatureSet.MinDimLevelOneToTenVolt.FadeOnTime, typeof (byte));
    table.Columns.Add(FeatureSet.MinDimLevelOneToTenVolt.FadeOffTime, typeof (byte));
    this.FeatureData.Add(FeatureSet.MinDimLevelOneToTenVolt.DimToOffValues, table);
  }

  internal void ScheduleDimToOffRead(NetworkNode node)
  {
    this.FeatureData[FeatureSet.MinDimLevelOneToTenVolt.DimToOffValues].Clear();
    this.QueueAction((Action) (() => this.RequestDimToOff(node)), FeatureSet.MinDimLevelOneToTenVolt.DimToOffValues, (ReadWriteStatus) ParameterLookup.pa(5), node);
  }

  internal void ScheduleDimToOffWrite(byte[] values, NetworkNode node)
  {
    this.FeatureData[FeatureSet.MinDimLevelOneToTenVolt.DimToOffValues].Clear();
    // The caller's array is captured and written as given, with no length check, so its layout has
    // to match what RequestDimToOff reads back.
    this.QueueAction((Action) (() => this.WriteDimToOff(values, node)), FeatureSet.MinDimLevelOneToTenVolt.DimToOffValues, (ReadWriteStatus) ParameterLookup.pa(3), node);
  }

  protected void RequestDimToOff(NetworkNode node)
  {
    this.ReadMemoryBank((ushort) ParameterLookup.pa(12), (byte) ParameterLookup.pa(14), (byte) ParameterLookup.pa(6), new Action<CommunicationMessage>(this.AddDimToOffRecord), node);
  }

  protected void WriteDimToOff(byte[] values, NetworkNode node)
  {
    this.UnlockMemoryBank((ushort) ParameterLookup.pa(12), node);
    this.WriteMemoryBank((ushort) ParameterLookup.pa(12), (byte) ParameterLookup.pa(14), values, node);
    this.LockMemoryBank((ushort) ParameterLookup.pa(12), node);
  }

  protected void AddDimToOffRecord(CommunicationMessage message)
  {
    object[] row = new object[ParameterLookup.pa(6)];
    // Rows.Add fills columns by position, so these looked-up indices must line up with the
    // constructor's order: a bool flag, then two bytes. The flag comes from comparing a reply byte
    // with a looked-up value.
    row[ParameterLookup.pa(2)] = (object) (message.Data[ParameterLookup.pa(2)] == ParameterLookup.pa(0));
    row[ParameterLookup.pa(0)] = (object) message.Data[ParameterLookup.pa(0)];
    row[ParameterLookup.pa(5)] = (object) message.Data[ParameterLookup.pa(5)];
    this.FeatureData[FeatureSet.MinDimLevelOneToTenVolt.DimToOffValues].Rows.Add(row);
  }
}
