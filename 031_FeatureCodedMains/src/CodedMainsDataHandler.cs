/*
 * Converts the coded mains feature's settings between its view model and a FeatureData map of
 * named one-row tables, and drives device reads and writes for them. SetFeatureData checks that
 * the needed items exist, then fills a clone of the model and returns it. GetFeatureData builds
 * the map from the live Model. The read and write methods cast base.Script to CodedMainsDevice and
 * pass each call to ExecuteReadWriteFunction under one of three group names: Enabled, Override or
 * Values. HandleFeatureDataReceived matches those same names and copies the results into
 * TempModel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using FeatureGenerics;
using FeatureCodedMains;
using Utility;

/// <summary>
/// Binds the generic data handler base to the coded mains feature set. The item names used below
/// are the keys that SetFeatureData reads and GetFeatureData writes, so both methods must agree on
/// them.
/// </summary>
internal class CodedMainsDataHandler : FeatureDataHandlerBase, IFileDataHandler
{
  public CodedMainsDataHandler(FeatureViewModel viewModel) : base(viewModel, FeatureSet.CodedMains) { }

  /// <summary>
  /// Typed views of the base class's models. The casts throw InvalidCastException if the base holds
  /// a model of another type.
  /// </summary>
  private CodedMainsViewModelData Model { get { return (CodedMainsViewModelData)base.Model; } }
  private CodedMainsViewModelData TempModel { get { return (CodedMainsViewModelData)base.TempModel; } }
  /// <summary>
  /// Reports only the live Model's validity. Values received into TempModel by
  /// HandleFeatureDataReceived do not count here.
  /// </summary>
  public bool IsDataValidForSaving()
  {
    return this.Model.IsValid;
  }
  /// <summary>
  /// Returns a filled clone of Model, or null after raising an error message, so the live Model is
  /// never changed here. allowLoadingEnabled and allowLoadingConfiguration pick which parts are
  /// copied. Parts that are not loaded keep the values cloned from Model.
  /// </summary>
  public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
  {
    CodedMainsViewModelData tempModel = (CodedMainsViewModelData)this.Model.Clone();
    // A single pass: every path inside returns, so the loop body runs exactly once.
    do
    {
      // All three presence checks run before any value is assigned, so a file with missing items
      // leaves nothing half applied. Each failure raises the same generic loading message with the
      // feature id and returns null.
      if (this.VerifyEnabled(data, tempModel) == false)
      {
        base.InvokeErrorMessage(String.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, base.FeatureId), null);
        return null;
      }
      if (this.VerifyOverride(data, tempModel) == false)
      {
        base.InvokeErrorMessage(String.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, base.FeatureId), null);
        return null;
      }
      // Override becomes a required item only when the clone reports HasOverride. The 17 value
      // items are always required.
      if (CodedMainsDataHandler.VerifyFeatureValues(data, tempModel.HasOverride) == false)
      {
        base.InvokeErrorMessage(String.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, base.FeatureId), null);
        return null;
      }
      // VerifyEnabled has already ensured the Enabled key exists whenever HasEnabled is true. Only
      // the first row is read, and the (bool) unboxing throws if that cell holds another type or
      // DBNull.
      if (Model.HasEnabled && allowLoadingEnabled)
      {
        var d = data.ItemData[FeatureSet.CodedMains.Enabled];
        tempModel.FeatureEnabled = (bool)d.FeatureData.Rows[0][FeatureSet.CodedMains.Enabled];
      }
      // Unlike Enabled, Override is loaded whenever the item is present in the data, whether or
      // not HasOverride is set.
      if (data.ItemData.ContainsKey(FeatureSet.CodedMains.Override) && allowLoadingConfiguration)
      {
        // The assignment sits between SuspendEvents and ResumeEvents. If the cast throws,
        // ResumeEvents is skipped, but the clone is never returned in that case.
        tempModel.SuspendEvents();
        var d = data.ItemData[FeatureSet.CodedMains.Override];
        tempModel.Override.Value = (bool)d.FeatureData.Rows[0][FeatureSet.CodedMains.Override];
        tempModel.ResumeEvents();
      }
      // VerifyFeatureValues guarantees all 17 keys, so these lookups cannot miss. Each (byte) cast
      // is an unboxing, so the cell must hold a Byte exactly. GetFeatureData writes Byte-typed
      // columns that satisfy this, while a boxed int 5 would throw InvalidCastException.
      if (allowLoadingConfiguration)
      {
        tempModel.SuspendEvents();

        var d = data.ItemData[FeatureSet.CodedMains.FadeTime];
        tempModel.FadeTime.Value = (byte)d.FeatureData.Rows[0][FeatureSet.CodedMains.FadeTime];
        d = data.ItemData[FeatureSet.CodedMains.FastFadeTime];
        tempModel.FastFadeTime.Value = (byte)d.FeatureData.Rows[0][FeatureSet.CodedMains.FastFadeTime];
        d = data.ItemData[FeatureSet.CodedMains.FallbackDetectionTime];
        tempModel.FallbackDetectionTime.Value = (byte)d.FeatureData.Rows[0][FeatureSet.CodedMains.FallbackDetectionTime];
        d = data.ItemData[FeatureSet.CodedMains.PowerOnLevel];
        tempModel.PowerOnLevel.Value = (byte)d.FeatureData.Rows[0][FeatureSet.CodedMains.PowerOnLevel];

        d = data.ItemData[FeatureSet.CodedMains.Scene0];
        tempModel.Scene0.Value = (byte)d.FeatureData.Rows[0][FeatureSet.CodedMains.Scene0];
        d = data.ItemData[FeatureSet.CodedMains.Scene1];
        tempModel.Scene1.Value = (byte)d.FeatureData.Rows[0][FeatureSet.CodedMains.Scene1];
        d = data.ItemData[FeatureSet.CodedMains.Scene2];
        tempModel.Scene2.Value = (byte)d.FeatureData.Rows[0][FeatureSet.CodedMains.Scene2];
        d = data.ItemData[FeatureSet.CodedMains.Scene3];
        tempModel.Scene3.Value = (byte)d.FeatureData.Rows[0][FeatureSet.CodedMains.Scene3];
        d = data.ItemData[FeatureSet.CodedMains.Scene4];
        tempModel.Scene4.Value = (byte)d.FeatureData.Rows[0][FeatureSet.CodedMains.Scene4];
        d = data.ItemData[FeatureSet.CodedMains.Scene5];
        tempModel.Scene5.Value = (byte)d.FeatureData.Rows[0][FeatureSet.CodedMains.Scene5];
        d = data.ItemData[FeatureSet.CodedMains.Scene6];
        tempModel.Scene6.Value = (byte)d.FeatureData.Rows[0][FeatureSet.CodedMains.Scene6];
        d = data.ItemData[FeatureSet.CodedMains.Scene7];
        tempModel.Scene7.Value = (byte)d.FeatureData.Rows[0][FeatureSet.CodedMains.Scene7];
        d = data.ItemData[FeatureSet.CodedMains.Scene8];
        tempModel.Scene8.Value = (byte)d.FeatureData.Rows[0][FeatureSet.CodedMains.Scene8];
        d = data.ItemData[FeatureSet.CodedMains.Scene9];
        tempModel.Scene9.Value = (byte)d.FeatureData.Rows[0][FeatureSet.CodedMains.Scene9];
        d = data.ItemData[FeatureSet.CodedMains.Scene10];
        tempModel.Scene10.Value = (byte)d.FeatureData.Rows[0][FeatureSet.CodedMains.Scene10];
        d = data.ItemData[FeatureSet.CodedMains.Scene11];
        tempModel.Scene11.Value = (byte)d.FeatureData.Rows[0][FeatureSet.CodedMains.Scene11];
        d = data.ItemData[FeatureSet.CodedMains.Scene12];
        tempModel.Scene12.Value = (byte)d.FeatureData.Rows[0][FeatureSet.CodedMains.Scene12];

        tempModel.ResumeEvents();
      }
      // Runs once, after every assignment, so any checks see the final combination of values
      // rather than a half-loaded one. The clone is returned after this call whatever it finds.
      tempModel.Validate();
      return tempModel;
    }
    while (false);
  }
  /// <summary>
  /// Serializes the live Model. An invalid Model yields an error message and a FeatureData with
  /// only the id, extension and version. When allowSaving is false, the same empty shell comes back
  /// without a message.
  /// </summary>
  public FeatureData GetFeatureData(bool allowSaving)
  {
    FeatureData data = new FeatureData(this.FeatureId, this.Model.FeatureIdExtension, this.Model.FeatureVersion);
    do
    {
      if (this.Model.IsValid == false)
      {
        base.InvokeErrorMessage(String.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, this.FeatureId), null);
        return data;
      }
      // Each item becomes a DataTable named after the item, with one column of the same name and a
      // single row. This is the shape SetFeatureData reads through Rows[0][name].
      if (allowSaving)
      {
        // Enabled is written only when the model supports it, matching VerifyEnabled, which then
        // requires it on load.
        if (this.Model.HasEnabled)
        {
          DataTable table = new DataTable(FeatureSet.CodedMains.Enabled);
          table.Columns.Add(FeatureSet.CodedMains.Enabled, typeof(Boolean));
          table.Rows.Add(this.Model.FeatureEnabled);
          FeatureItemData itemData = new FeatureItemData
          {
            ItemName = FeatureSet.CodedMains.Enabled,
            FeatureData = table
          };
          data.ItemData.Add(itemData.ItemName, itemData);
        }
        // Override is written only with HasOverride, matching the load side, where
        // VerifyFeatureValues requires it under the same condition.
        if (this.Model.HasOverride)
        {
          DataTable table = new DataTable(FeatureSet.CodedMains.Override);
          table.Columns.Add(FeatureSet.CodedMains.Override, typeof(Boolean));
          FeatureItemData itemData = new FeatureItemData
          {
            ItemName = FeatureSet.CodedMains.Override,
            FeatureData = table
          };
          table.Rows.Add(this.Model.Override.Value);
          data.ItemData.Add(itemData.ItemName, itemData);
        }

#region Values feature items
        {
          // The 17 value items are always written, in the same order and under the same names that
          // VerifyFeatureValues requires. Dropping one here would make files saved by this method
          // fail to load.
          DataTable table = new DataTable(FeatureSet.CodedMains.FadeTime);
          table.Columns.Add(FeatureSet.CodedMains.FadeTime, typeof(Byte));
          // The column is typed Byte so that the (byte) unboxing in SetFeatureData succeeds on
          // reload.
          table.Rows.Add(this.Model.FadeTime.Value);
          FeatureItemData itemData = new FeatureItemData
          {
            ItemName = FeatureSet.CodedMains.FadeTime,
            FeatureData = table
          };
          data.ItemData.Add(itemData.ItemName, itemData);

          table = new DataTable(FeatureSet.CodedMains.FastFadeTime);
          table.Columns.Add(FeatureSet.CodedMains.FastFadeTime, typeof(Byte));
          table.Rows.Add(this.Model.FastFadeTime.Value);
          itemData = new FeatureItemData
          {
            ItemName = FeatureSet.CodedMains.FastFadeTime,
            FeatureData = table
          };
          data.ItemData.Add(itemData.ItemName, itemData);

          table = new DataTable(FeatureSet.CodedMains.FallbackDetectionTime);
          table.Columns.Add(FeatureSet.CodedMains.FallbackDetectionTime, typeof(Byte));
          table.Rows.Add(this.Model.FallbackDetectionTime.Value);
          itemData = new FeatureItemData
          {
            ItemName = FeatureSet.CodedMains.FallbackDetectionTime,
            FeatureData = table
          };
          data.ItemData.Add(itemData.ItemName, itemData);

          table = new DataTable(FeatureSet.CodedMains.PowerOnLevel);
          table.Columns.Add(FeatureSet.CodedMains.PowerOnLevel, typeof(Byte));
          table.Rows.Add(this.Model.PowerOnLevel.Value);
          itemData = new FeatureItemData
          {
            ItemName = FeatureSet.CodedMains.PowerOnLevel,
            FeatureData = table
          };
          data.ItemData.Add(itemData.ItemName, itemData);

          table = new DataTable(FeatureSet.CodedMains.Scene0);
          table.Columns.Add(FeatureSet.CodedMains.Scene0, typeof(Byte));
          table.Rows.Add(this.Model.Scene0.Value);
          itemData = new FeatureItemData
          {
            ItemName = FeatureSet.CodedMains.Scene0,
            FeatureData = table
          };
          data.ItemData.Add(itemData.ItemName, itemData);

          table = new DataTable(FeatureSet.CodedMains.Scene1);
          table.Columns.Add(FeatureSet.CodedMains.Scene1, typeof(Byte));
          table.Rows.Add(this.Model.Scene1.Value);
          itemData = new FeatureItemData
          {
            ItemName = FeatureSet.CodedMains.Scene1,
            FeatureData = table
          };
          data.ItemData.Add(itemData.ItemName, itemData);

          table = new DataTable(FeatureSet.CodedMains.Scene2);
          table.Columns.Add(FeatureSet.CodedMains.Scene2, typeof(Byte));
          table.Rows.Add(this.Model.Scene2.Value);
          itemData = new FeatureItemData
          {
            ItemName = FeatureSet.CodedMains.Scene2,
            FeatureData = table
          };
          data.ItemData.Add(itemData.ItemName, itemData);

          table = new DataTable(FeatureSet.CodedMains.Scene3);
          table.Columns.Add(FeatureSet.CodedMains.Scene3, typeof(Byte));
          table.Rows.Add(this.Model.Scene3.Value);
          itemData = new FeatureItemData
          {
            ItemName = FeatureSet.CodedMains.Scene3,
            FeatureData = table
          };
          data.ItemData.Add(itemData.ItemName, itemData);

          table = new DataTable(FeatureSet.CodedMains.Scene4);
          table.Columns.Add(FeatureSet.CodedMains.Scene4, typeof(Byte));
          table.Rows.Add(this.Model.Scene4.Value);
          itemData = new FeatureItemData
          {
            ItemName = FeatureSet.CodedMains.Scene4,
            FeatureData = table
          };
          data.ItemData.Add(itemData.ItemName, itemData);

          table = new DataTable(FeatureSet.CodedMains.Scene5);
          table.Columns.Add(FeatureSet.CodedMains.Scene5, typeof(Byte));
          table.Rows.Add(this.Model.Scene5.Value);
          itemData = new FeatureItemData
          {
            ItemName = FeatureSet.CodedMains.Scene5,
            FeatureData = table
          };
          data.ItemData.Add(itemData.ItemName, itemData);

          table = new DataTable(FeatureSet.CodedMains.Scene6);
          table.Columns.Add(FeatureSet.CodedMains.Scene6, typeof(Byte));
          table.Rows.Add(this.Model.Scene6.Value);
          itemData = new FeatureItemData
          {
            ItemName = FeatureSet.CodedMains.Scene6,
            FeatureData = table
          };
          data.ItemData.Add(itemData.ItemName, itemData);

          table = new DataTable(FeatureSet.CodedMains.Scene7);
          table.Columns.Add(FeatureSet.CodedMains.Scene7, typeof(Byte));
          table.Rows.Add(this.Model.Scene7.Value);
          itemData = new FeatureItemData
          {
            ItemName = FeatureSet.CodedMains.Scene7,
            FeatureData = table
          };
          data.ItemData.Add(itemData.ItemName, itemData);

          table = new DataTable(FeatureSet.CodedMains.Scene8);
          table.Columns.Add(FeatureSet.CodedMains.Scene8, typeof(Byte));
          table.Rows.Add(this.Model.Scene8.Value);
          itemData = new FeatureItemData
          {
            ItemName = FeatureSet.CodedMains.Scene8,
            FeatureData = table
          };
          data.ItemData.Add(itemData.ItemName, itemData);

          table = new DataTable(FeatureSet.CodedMains.Scene9);
          table.Columns.Add(FeatureSet.CodedMains.Scene9, typeof(Byte));
          table.Rows.Add(this.Model.Scene9.Value);
          itemData = new FeatureItemData
          {
            ItemName = FeatureSet.CodedMains.Scene9,
            FeatureData = table
          };
          data.ItemData.Add(itemData.ItemName, itemData);

          table = new DataTable(FeatureSet.CodedMains.Scene10);
          table.Columns.Add(FeatureSet.CodedMains.Scene10, typeof(Byte));
          table.Rows.Add(this.Model.Scene10.Value);
          itemData = new FeatureItemData
          {
            ItemName = FeatureSet.CodedMains.Scene10,
            FeatureData = table
          };
          data.ItemData.Add(itemData.ItemName, itemData);

          table = new DataTable(FeatureSet.CodedMains.Scene11);
          table.Columns.Add(FeatureSet.CodedMains.Scene11, typeof(Byte));
          table.Rows.Add(this.Model.Scene11.Value);
          itemData = new FeatureItemData
          {
            ItemName = FeatureSet.CodedMains.Scene11,
            FeatureData = table
          };
          data.ItemData.Add(itemData.ItemName, itemData);

          table = new DataTable(FeatureSet.CodedMains.Scene12);
          table.Columns.Add(FeatureSet.CodedMains.Scene12, typeof(Byte));
          table.Rows.Add(this.Model.Scene12.Value);
          itemData = new FeatureItemData
          {
            ItemName = FeatureSet.CodedMains.Scene12,
            FeatureData = table
          };
          data.ItemData.Add(itemData.ItemName, itemData);
        }
#endregion //Values feature items
      }
      // Reached whether or not allowSaving added any items.
      return data;
    }
    while (false);
  }
  /// <summary>
  /// Receives the group name that a read passed to ExecuteReadWriteFunction and copies the device's
  /// tables into TempModel, not Model. Any other name, including write groups not listed here,
  /// falls through and does nothing.
  /// </summary>
  public override void HandleFeatureDataReceived(string featureName)
  {
    do
    {
      // Field<Boolean> throws if the first row holds DBNull, so a device result without a value
      // surfaces as an exception here.
      if (featureName == FeatureSet.CodedMains.Enabled)
      {
        DataTable enabled = base.Script.GetData(FeatureSet.CodedMains.Enabled);
        this.TempModel.FeatureEnabled = enabled.Rows[0].Field<Boolean>(FeatureSet.CodedMains.Enabled);
        break;
      }
      // Reached only for the Override group, which ReadEnabled and ReadConfiguration request only
      // when the model has HasOverride.
      if (featureName == FeatureSet.CodedMains.Override)
      {
        DataTable @override = base.Script.GetData(FeatureSet.CodedMains.Override);
        this.TempModel.Override.Value = @override.Rows[0].Field<Boolean>(FeatureSet.CodedMains.Override);
        break;
      }
      // One Values notification fetches all 17 tables from Script by their individual item names.
      // The variable fadeTime is reused for every item, not just the fade time.
      if (featureName == FeatureSet.CodedMains.Values)
      {
        DataTable fadeTime = base.Script.GetData(FeatureSet.CodedMains.FadeTime);
        TempModel.FadeTime.Value = fadeTime.Rows[0].Field<Byte>(FeatureSet.CodedMains.FadeTime);
        fadeTime = base.Script.GetData(FeatureSet.CodedMains.FastFadeTime);
        TempModel.FastFadeTime.Value = fadeTime.Rows[0].Field<Byte>(FeatureSet.CodedMains.FastFadeTime);
        fadeTime = base.Script.GetData(FeatureSet.CodedMains.FallbackDetectionTime);
        TempModel.FallbackDetectionTime.Value = fadeTime.Rows[0].Field<Byte>(FeatureSet.CodedMains.FallbackDetectionTime);
        fadeTime = base.Script.GetData(FeatureSet.CodedMains.PowerOnLevel);
        TempModel.PowerOnLevel.Value = fadeTime.Rows[0].Field<Byte>(FeatureSet.CodedMains.PowerOnLevel);
        fadeTime = base.Script.GetData(FeatureSet.CodedMains.Scene0);
        TempModel.Scene0.Value = fadeTime.Rows[0].Field<Byte>(FeatureSet.CodedMains.Scene0);
        fadeTime = base.Script.GetData(FeatureSet.CodedMains.Scene1);
        TempModel.Scene1.Value = fadeTime.Rows[0].Field<Byte>(FeatureSet.CodedMains.Scene1);
        fadeTime = base.Script.GetData(FeatureSet.CodedMains.Scene2);
        TempModel.Scene2.Value = fadeTime.Rows[0].Field<Byte>(FeatureSet.CodedMains.Scene2);
        fadeTime = base.Script.GetData(FeatureSet.CodedMains.Scene3);
        TempModel.Scene3.Value = fadeTime.Rows[0].Field<Byte>(FeatureSet.CodedMains.Scene3);
        fadeTime = base.Script.GetData(FeatureSet.CodedMains.Scene4);
        TempModel.Scene4.Value = fadeTime.Rows[0].Field<Byte>(FeatureSet.CodedMains.Scene4);
        fadeTime = base.Script.GetData(FeatureSet.CodedMains.Scene5);
        TempModel.Scene5.Value = fadeTime.Rows[0].Field<Byte>(FeatureSet.CodedMains.Scene5);
        fadeTime = base.Script.GetData(FeatureSet.CodedMains.Scene6);
        TempModel.Scene6.Value = fadeTime.Rows[0].Field<Byte>(FeatureSet.CodedMains.Scene6);
        fadeTime = base.Script.GetData(FeatureSet.CodedMains.Scene7);
        TempModel.Scene7.Value = fadeTime.Rows[0].Field<Byte>(FeatureSet.CodedMains.Scene7);
        fadeTime = base.Script.GetData(FeatureSet.CodedMains.Scene8);
        TempModel.Scene8.Value = fadeTime.Rows[0].Field<Byte>(FeatureSet.CodedMains.Scene8);
        fadeTime = base.Script.GetData(FeatureSet.CodedMains.Scene9);
        TempModel.Scene9.Value = fadeTime.Rows[0].Field<Byte>(FeatureSet.CodedMains.Scene9);
        fadeTime = base.Script.GetData(FeatureSet.CodedMains.Scene10);
        TempModel.Scene10.Value = fadeTime.Rows[0].Field<Byte>(FeatureSet.CodedMains.Scene10);
        fadeTime = base.Script.GetData(FeatureSet.CodedMains.Scene11);
        TempModel.Scene11.Value = fadeTime.Rows[0].Field<Byte>(FeatureSet.CodedMains.Scene11);
        fadeTime = base.Script.GetData(FeatureSet.CodedMains.Scene12);
        TempModel.Scene12.Value = fadeTime.Rows[0].Field<Byte>(FeatureSet.CodedMains.Scene12);
      }
    } while (false);
  }
  /// <summary>
  /// Passes trivially when the model has no enabled state. Otherwise the Enabled item must be
  /// present in the data.
  /// </summary>
  private Boolean VerifyEnabled(FeatureData data, CodedMainsViewModelData tempModel)
  {
    if (tempModel.HasEnabled == false) return true;
    return data.ItemData.ContainsKey(FeatureSet.CodedMains.Enabled);
  }
  /// <summary>
  /// Same rule as VerifyEnabled, applied to Override and HasOverride.
  /// </summary>
  private Boolean VerifyOverride(FeatureData data, CodedMainsViewModelData tempModel)
  {
    if (tempModel.HasOverride == false) return true;
    return data.ItemData.ContainsKey(FeatureSet.CodedMains.Override);
  }
  /// <summary>
  /// Does nothing when the model lacks an enabled state. Otherwise it refreshes the override first,
  /// when supported, and then the enabled state, both from ReadNode. Each result comes back through
  /// HandleFeatureDataReceived under the name passed here.
  /// </summary>
  public override void ReadEnabled()
  {
    if (base.Model.HasEnabled)
    {
      do
      {
        // Throws InvalidCastException if Script is not a CodedMainsDevice. The same cast appears
        // in each read and write method.
        CodedMainsDevice codedMainsScript = (CodedMainsDevice)base.Script;
        if (Model.HasOverride)
        {
          base.ExecuteReadWriteFunction(() => codedMainsScript.RefreshOverrideState(this.ReadNode), FeatureSet.CodedMains.Override);
        }
        base.ExecuteReadWriteFunction(() => codedMainsScript.RefreshEnabledState(this.ReadNode), FeatureSet.CodedMains.Enabled);
        break;
      } while (false);
    }
  }
  /// <summary>
  /// Queues the enabled flag for WriteNode. Model.FeatureEnabled is read inside the lambda, so the
  /// value sent is the one current when the delegate runs, not when WriteEnabled was called.
  /// </summary>
  public override void WriteEnabled()
  {
    if (base.Model.HasEnabled)
    {
      do
      {
        CodedMainsDevice codedMainsScript = (CodedMainsDevice)base.Script;
        base.ExecuteReadWriteFunction(() => codedMainsScript.QueueEnabledWrite(this.Model.FeatureEnabled, this.WriteNode), FeatureSet.CodedMains.Enabled);
        break;
      } while (false);
    }
  }
  /// <summary>
  /// Runs regardless of HasEnabled. The override is refreshed before the 17 values, which arrive
  /// together under the Values group name.
  /// </summary>
  public override void ReadConfiguration()
  {
    do
    {
      CodedMainsDevice codedMainsScript = (CodedMainsDevice)base.Script;
      if (Model.HasOverride)
      {
        base.ExecuteReadWriteFunction(() => codedMainsScript.RefreshOverrideState(this.ReadNode), FeatureSet.CodedMains.Override);
      }
      base.ExecuteReadWriteFunction(() => codedMainsScript.RefreshValues(this.ReadNode), FeatureSet.CodedMains.Values);
      break;
    } while (false);
  }
  /// <summary>
  /// The override value is read inside its lambda when the delegate runs. The dictionary below
  /// copies the 17 byte values at the moment it is built.
  /// </summary>
  public override void WriteConfiguration()
  {
    do
    {
      CodedMainsDevice codedMainsScript = (CodedMainsDevice)base.Script;
      if (Model.HasOverride)
      {
        base.ExecuteReadWriteFunction(() => codedMainsScript.QueueOverrideWrite(this.Model.Override.Value, this.WriteNode), FeatureSet.CodedMains.Override);
      }
      // The keys are the same item names that HandleFeatureDataReceived reads back, so a round
      // trip of write then read targets the same items.
      Dictionary<string, Byte> values = new Dictionary<string, Byte>() {
        { FeatureSet.CodedMains.FadeTime, this.Model.FadeTime.Value},
        { FeatureSet.CodedMains.FastFadeTime, this.Model.FastFadeTime.Value},
        { FeatureSet.CodedMains.FallbackDetectionTime, this.Model.FallbackDetectionTime.Value},
        { FeatureSet.CodedMains.PowerOnLevel, this.Model.PowerOnLevel.Value},
        { FeatureSet.CodedMains.Scene0, this.Model.Scene0.Value},
        { FeatureSet.CodedMains.Scene1, this.Model.Scene1.Value},
        { FeatureSet.CodedMains.Scene2, this.Model.Scene2.Value},
        { FeatureSet.CodedMains.Scene3, this.Model.Scene3.Value},
        { FeatureSet.CodedMains.Scene4, this.Model.Scene4.Value},
        { FeatureSet.CodedMains.Scene5, this.Model.Scene5.Value},
        { FeatureSet.CodedMains.Scene6, this.Model.Scene6.Value},
        { FeatureSet.CodedMains.Scene7, this.Model.Scene7.Value},
        { FeatureSet.CodedMains.Scene8, this.Model.Scene8.Value},
        { FeatureSet.CodedMains.Scene9, this.Model.Scene9.Value},
        { FeatureSet.CodedMains.Scene10, this.Model.Scene10.Value},
        { FeatureSet.CodedMains.Scene11, this.Model.Scene11.Value},
        { FeatureSet.CodedMains.Scene12, this.Model.Scene12.Value},
      };
      base.ExecuteReadWriteFunction(() => codedMainsScript.QueueValuesWrite(values, this.WriteNode), FeatureSet.CodedMains.Values);
      break;
    } while (false);
  }

  /// <summary>
  /// Lists the items SetFeatureData will index unconditionally, plus Override when required.
  /// Enabled is left to VerifyEnabled. For example, data lacking Scene12 makes this return false,
  /// and SetFeatureData then reports an error and returns null.
  /// </summary>
  static bool VerifyFeatureValues(FeatureData data, Boolean shouldContainOverride)
  {
    List<String> requiredFeatures = new List<string>() {
      FeatureSet.CodedMains.FadeTime
      ,FeatureSet.CodedMains.FastFadeTime
      ,FeatureSet.CodedMains.FallbackDetectionTime
      ,FeatureSet.CodedMains.PowerOnLevel
      ,FeatureSet.CodedMains.Scene0
      ,FeatureSet.CodedMains.Scene1
      ,FeatureSet.CodedMains.Scene2
      ,FeatureSet.CodedMains.Scene3
      ,FeatureSet.CodedMains.Scene4
      ,FeatureSet.CodedMains.Scene5
      ,FeatureSet.CodedMains.Scene6
      ,FeatureSet.CodedMains.Scene7
      ,FeatureSet.CodedMains.Scene8
      ,FeatureSet.CodedMains.Scene9
      ,FeatureSet.CodedMains.Scene10
      ,FeatureSet.CodedMains.Scene11
      ,FeatureSet.CodedMains.Scene12
    }; 
    if (shouldContainOverride) requiredFeatures.Add(FeatureSet.CodedMains.Override);
    // All stops at the first name missing from ItemData, and returns true only when every listed
    // name is present.
    return requiredFeatures.All(data.ItemData.ContainsKey) == true;
  }
}
