/*
 * Keeps a one-column byte table for a node's curve selection, and reads or writes that value and
 * the base feature's enabled flag through one memory bank. Each schedule method clears the table
 * and then queues a deferred action keyed by the table name with a status value. When a queued
 * read runs, the reply goes to a callback that appends a row. When a queued write runs, it sends a
 * small buffer between an unlock and a lock of the bank.
 */
using CommLayer;
using CommLayerInterface;
using DeviceLayerInterface;
using NetworkLayout;
using System;
using System.Data;
using Utility;

internal class CurveSelectionFeature : EnabledSettingsFeature
{
  public CurveSelectionFeature(ICommunicationManager commManager)
    : base(commManager)
  {
    // The table, its single column and its FeatureData key all share one name, which the schedule
    // methods and AddCurveSelectionRecord use to find the table.
    DataTable table = new DataTable(FeatureSet.MinDimLevelOneToTenVolt.CurveSelection);
    table.Columns.Add(FeatureSet.MinDimLevelOneToTenVolt.CurveSelection, typeof (byte));
    this.FeatureData.Add(FeatureSet.MinDimLevelOneToTenVolt.CurveSelection, table);
  }

  internal void ScheduleCurveSelectionRead(NetworkNode node)
  {
    // Clearing first means the table holds no stale row until the queued read's reply adds one.
    this.FeatureData[FeatureSet.MinDimLevelOneToTenVolt.CurveSelection].Clear();
    // The lambda captures node, so the memory read happens only when the queue runs the action.
    this.QueueAction((Action) (() => this.RequestCurveSelection(node)), FeatureSet.MinDimLevelOneToTenVolt.CurveSelection, (ReadWriteStatus) ParameterLookup.pa(5), node);
  }

  internal void ScheduleCurveSelectionWrite(byte curveSelection, NetworkNode node)
  {
    this.FeatureData[FeatureSet.MinDimLevelOneToTenVolt.CurveSelection].Clear();
    this.QueueAction((Action) (() => this.WriteCurveSelection(curveSelection, node)), FeatureSet.MinDimLevelOneToTenVolt.CurveSelection, (ReadWriteStatus) ParameterLookup.pa(3), node);
  }

  protected override void ReadEnabledState(NetworkNode node)
  {
    this.ReadMemoryBank((ushort) ParameterLookup.pa(12), (byte) ParameterLookup.pa(1), (byte) ParameterLookup.pa(0), new Action<CommunicationMessage>(this.OnEnabledBankRead), node);
  }

  protected override void WriteEnabledState(bool enabled, NetworkNode node)
  {
    // The write sits between an unlock and a lock of the same bank, so the bank is relocked after
    // the value is written.
    this.UnlockMemoryBank((ushort) ParameterLookup.pa(12), node);
    byte[] values = new byte[ParameterLookup.pa(0)];
    // Conversion.ToByte turns the flag into the single byte placed in the buffer.
    values[ParameterLookup.pa(2)] = Conversion.ToByte(enabled);
    this.WriteMemoryBank((ushort) ParameterLookup.pa(12), (byte) ParameterLookup.pa(1), values, node);
    this.LockMemoryBank((ushort) ParameterLookup.pa(12), node);
  }

  protected void RequestCurveSelection(NetworkNode node)
  {
    this.ReadMemoryBank((ushort) ParameterLookup.pa(12), (byte) ParameterLookup.pa(3), (byte) ParameterLookup.pa(0), new Action<CommunicationMessage>(this.ProcessCurveSelectionMessage), node);
  }

  protected void WriteCurveSelection(byte curveSelection, NetworkNode node)
  {
    this.UnlockMemoryBank((ushort) ParameterLookup.pa(12), node);
    byte[] values = new byte[ParameterLookup.pa(0)];
    values[ParameterLookup.pa(2)] = curveSelection;
    this.WriteMemoryBank((ushort) ParameterLookup.pa(12), (byte) ParameterLookup.pa(3), values, node);
    this.LockMemoryBank((ushort) ParameterLookup.pa(12), node);
  }

  protected override void OnEnabledBankRead(CommunicationMessage message)
  {
    // The enabled state is the result of comparing one reply byte with a looked-up value, and that
    // boolean is passed to fs.
    this.fs(message.Data[ParameterLookup.pa(2)] == ParameterLookup.pa(0));
  }

  protected void ProcessCurveSelectionMessage(CommunicationMessage message)
  {
    this.AddCurveSelectionRecord(message.Data[ParameterLookup.pa(2)]);
  }

  protected void AddCurveSelectionRecord(byte curveSelection)
  {
    object[] row = new object[ParameterLookup.pa(0)];
    row[ParameterLookup.pa(2)] = (object) curveSelection;
    // Each reply appends a row, so the Clear in the schedule methods is what stops rows from
    // piling up across reads.
    this.FeatureData[FeatureSet.MinDimLevelOneToTenVolt.CurveSelection].Rows.Add(row);
  }
}
