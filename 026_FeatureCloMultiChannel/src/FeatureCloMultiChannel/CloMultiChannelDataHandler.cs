/*
 * Moves CLO multi-channel settings between the view model and two outside forms: a FeatureData
 * structure of named one-table items for files, and device reads and writes run through the
 * feature script. File export reads Model, while file import fills a clone of Model and returns
 * it. Device reads land in TempModel through HandleFeatureDataReceived, and configuration writes
 * take their scenes from TempModel. Working hours leave the model divided by StepValue and come
 * back multiplied by it, so stored values are counts of steps. All six channel schedules are
 * handled the same way.
 */
using FeatureClo;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.ViewModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Utility;

namespace FeatureCloMultiChannel
{
  internal class CloMultiChannelDataHandler : FeatureDataHandlerBase, IFileDataHandler
  {
    public CloMultiChannelDataHandler(FeatureViewModel viewModel)
      : base(viewModel, FeatureSet.CloMultiChannel)
    {
    }

    /// <summary>
    /// Typed views of the base Model and TempModel. The casts assume the base class was given
    /// CloMultiChannelViewModelData for this feature set.
    /// </summary>
    private CloMultiChannelViewModelData ModelData => (CloMultiChannelViewModelData) Model;

    private CloMultiChannelViewModelData TempModelData => (CloMultiChannelViewModelData) TempModel;

    public bool IsDataValidForSaving() => Model.IsValid;

    /// <summary>
    /// Builds one item per setting: the enabled flag, the active channel count and one scene table
    /// per channel, each keyed by its item name. An invalid model yields a FeatureData that holds
    /// only its id, extension and version, after an error message is raised.
    /// </summary>
    public FeatureData GetFeatureData(bool allowSaving)
    {
      FeatureData featureData = new FeatureData(FeatureId, Model.FeatureIdExtension, Model.FeatureVersion);
      if (!Model.IsValid)
      {
        InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, FeatureId), null);
        return featureData;
      }
      DataTable enabledTable = new DataTable();
      enabledTable.Columns.Add(FeatureSet.CloMultiChannel.Enabled, typeof (bool));
      enabledTable.Rows.Add(new object[] { Model.FeatureEnabled });
      FeatureItemData enabledItem = new FeatureItemData()
      {
        ItemName = FeatureSet.CloMultiChannel.Enabled,
        FeatureData = enabledTable
      };
      featureData.ItemData.Add(enabledItem.ItemName, enabledItem);
      DataTable channelCountTable = new DataTable(FeatureSet.CloMultiChannel.NumberOfActiveChannels);
      channelCountTable.Columns.Add(FeatureSet.CloMultiChannel.NumberOfActiveChannels, typeof (int));
      channelCountTable.Rows.Add(new object[] { ModelData.NumberOfActiveChannels.Value });
      FeatureItemData channelCountItem = new FeatureItemData()
      {
        ItemName = FeatureSet.CloMultiChannel.NumberOfActiveChannels,
        FeatureData = channelCountTable
      };
      featureData.ItemData.Add(channelCountItem.ItemName, channelCountItem);
      // CreateChannelTable divides working hours by StepValue, so a zero step would fail there.
      // Stopping here fails the export before any channel table is built.
      if (((CloMultiChannelViewModelData) Model).StepValue == 0)
        throw new InvalidOperationException(ColumnNameTable.lb(38395));
      FeatureItemData channelOneItem = new FeatureItemData()
      {
        ItemName = FeatureSet.CloMultiChannel.ChannelOneSettings,
        FeatureData = CreateChannelTable(ModelData.ChannelOneSchedule)
      };
      featureData.ItemData.Add(channelOneItem.ItemName, channelOneItem);
      FeatureItemData channelTwoItem = new FeatureItemData()
      {
        ItemName = FeatureSet.CloMultiChannel.ChannelTwoSettings,
        FeatureData = CreateChannelTable(ModelData.ChannelTwoSchedule)
      };
      featureData.ItemData.Add(channelTwoItem.ItemName, channelTwoItem);
      FeatureItemData channelThreeItem = new FeatureItemData()
      {
        ItemName = FeatureSet.CloMultiChannel.ChannelThreeSettings,
        FeatureData = CreateChannelTable(ModelData.ChannelThreeSchedule)
      };
      featureData.ItemData.Add(channelThreeItem.ItemName, channelThreeItem);
      FeatureItemData channelFourItem = new FeatureItemData()
      {
        ItemName = FeatureSet.CloMultiChannel.ChannelFourSettings,
        FeatureData = CreateChannelTable(ModelData.ChannelFourSchedule)
      };
      featureData.ItemData.Add(channelFourItem.ItemName, channelFourItem);
      FeatureItemData channelFiveItem = new FeatureItemData()
      {
        ItemName = FeatureSet.CloMultiChannel.ChannelFiveSettings,
        FeatureData = CreateChannelTable(ModelData.ChannelFiveSchedule)
      };
      featureData.ItemData.Add(channelFiveItem.ItemName, channelFiveItem);
      FeatureItemData channelSixItem = new FeatureItemData()
      {
        ItemName = FeatureSet.CloMultiChannel.ChannelSixSettings,
        FeatureData = CreateChannelTable(ModelData.ChannelSixSchedule)
      };
      featureData.ItemData.Add(channelSixItem.ItemName, channelSixItem);
      return featureData;
    }

    /// <summary>
    /// Returns null if the data cannot be converted to the model's version or lacks the enabled or
    /// channel-count item. The channel items are read with the indexer and are not checked first.
    /// All values go into a clone, so the current Model stays unchanged unless the caller adopts
    /// the returned model.
    /// </summary>
    public FeatureViewModel SetFeatureData(
      FeatureData data,
      bool allowLoadingEnabled,
      bool allowLoadingConfiguration)
    {
      if (!ConvertToVersion(data, Model.FeatureVersion))
        return null;
      if (!data.ItemData.ContainsKey(FeatureSet.CloMultiChannel.Enabled) || !data.ItemData.ContainsKey(FeatureSet.CloMultiChannel.NumberOfActiveChannels))
      {
        InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, FeatureId), null);
        return null;
      }
      CloMultiChannelViewModelData model = (CloMultiChannelViewModelData) ModelData.Clone();
      FeatureItemData itemData = data.ItemData[FeatureSet.CloMultiChannel.Enabled];
      model.FeatureEnabled = (bool) itemData.FeatureData.Rows[0][FeatureSet.CloMultiChannel.Enabled];
      itemData = data.ItemData[FeatureSet.CloMultiChannel.NumberOfActiveChannels];
      model.NumberOfActiveChannels.Value = (int) itemData.FeatureData.Rows[0][FeatureSet.CloMultiChannel.NumberOfActiveChannels];
      // FillChannel multiplies stored step counts by StepValue, so a zero step would turn every
      // loaded working-hours value into zero.
      if (model.StepValue == 0)
        throw new InvalidOperationException(ColumnNameTable.lb(38286));
      FillChannel(data.ItemData[FeatureSet.CloMultiChannel.ChannelOneSettings].FeatureData, model.ChannelOneSchedule);
      FillChannel(data.ItemData[FeatureSet.CloMultiChannel.ChannelTwoSettings].FeatureData, model.ChannelTwoSchedule);
      FillChannel(data.ItemData[FeatureSet.CloMultiChannel.ChannelThreeSettings].FeatureData, model.ChannelThreeSchedule);
      FillChannel(data.ItemData[FeatureSet.CloMultiChannel.ChannelFourSettings].FeatureData, model.ChannelFourSchedule);
      FillChannel(data.ItemData[FeatureSet.CloMultiChannel.ChannelFiveSettings].FeatureData, model.ChannelFiveSchedule);
      FillChannel(data.ItemData[FeatureSet.CloMultiChannel.ChannelSixSettings].FeatureData, model.ChannelSixSchedule);
      // Validation runs once, after every channel has been replaced, so the clone's state reflects
      // the complete loaded set.
      model.Validate();
      return model;
    }

    public override void ReadConfiguration()
    {
      ExecuteReadWriteFunction(new Action(this.ReadChannelValues), FeatureSet.CloMultiChannel.Values);
    }

    public override void ReadEnabled()
    {
      ExecuteReadWriteFunction(new Action(this.ReadEnabledState), FeatureSet.CloMultiChannel.Enabled);
    }

    /// <summary>
    /// Converts each TempModel schedule into CloScene lists before the write runs. The
    /// ConfigurationWriter carries that snapshot and this handler into the action passed to
    /// ExecuteReadWriteFunction.
    /// </summary>
    public override void WriteConfiguration()
    {
      CloMultiChannelDataHandler.ConfigurationWriter writer = new CloMultiChannelDataHandler.ConfigurationWriter();
      List<List<CloScene>> cloSceneListList = new List<List<CloScene>>();
      cloSceneListList.Add(this.ToCloScenes(this.TempModelData.ChannelOneSchedule));
      cloSceneListList.Add(this.ToCloScenes(this.TempModelData.ChannelTwoSchedule));
      cloSceneListList.Add(this.ToCloScenes(this.TempModelData.ChannelThreeSchedule));
      cloSceneListList.Add(this.ToCloScenes(this.TempModelData.ChannelFourSchedule));
      cloSceneListList.Add(this.ToCloScenes(this.TempModelData.ChannelFiveSchedule));
      cloSceneListList.Add(this.ToCloScenes(this.TempModelData.ChannelSixSchedule));
      writer.listOfScenes = cloSceneListList;
      writer.Owner = this;
      this.ExecuteReadWriteFunction(new Action(writer.SaveChannelValues), FeatureSet.CloMultiChannel.Values);
    }

    public override void WriteEnabled()
    {
      ExecuteReadWriteFunction(new Action(this.WriteEnabledState), FeatureSet.CloMultiChannel.Enabled);
    }

    /// <summary>
    /// Callback for data that has arrived from the device. The Enabled name refreshes only the
    /// flag. The Values name refreshes the channel count and all six schedules in TempModel. Any
    /// other name is ignored.
    /// </summary>
    public override void HandleFeatureDataReceived(string featureName)
    {
      if (featureName == FeatureSet.CloMultiChannel.Enabled)
      {
        DataTable data1 = Script.GetData(featureName);
        this.TempModelData.FeatureEnabled = (bool) data1.Rows[0][FeatureSet.CloMultiChannel.Enabled];
      }
      else if (featureName == FeatureSet.CloMultiChannel.Values)
      {
        DataTable data2 = Script.GetData(FeatureSet.CloMultiChannel.NumberOfActiveChannels);
        this.TempModelData.NumberOfActiveChannels.Value = (int) data2.Rows[0][FeatureSet.CloMultiChannel.NumberOfActiveChannels];
        this.FillChannel(Script.GetData(FeatureSet.CloMultiChannel.ChannelOneSettings), this.TempModelData.ChannelOneSchedule);
        this.FillChannel(Script.GetData(FeatureSet.CloMultiChannel.ChannelTwoSettings), this.TempModelData.ChannelTwoSchedule);
        this.FillChannel(Script.GetData(FeatureSet.CloMultiChannel.ChannelThreeSettings), this.TempModelData.ChannelThreeSchedule);
        this.FillChannel(Script.GetData(FeatureSet.CloMultiChannel.ChannelFourSettings), this.TempModelData.ChannelFourSchedule);
        this.FillChannel(Script.GetData(FeatureSet.CloMultiChannel.ChannelFiveSettings), this.TempModelData.ChannelFiveSchedule);
        this.FillChannel(Script.GetData(FeatureSet.CloMultiChannel.ChannelSixSettings), this.TempModelData.ChannelSixSchedule);
      }
    }

    private List<CloScene> ToCloScenes(ContainerParameter<CLOScene> containerParameter) => containerParameter.Parameters.Select<CLOScene, CloScene>(new Func<CLOScene, CloScene>(this.ToCloScene)).ToList<CloScene>();

    /// <summary>
    /// Writes one row per scene into two byte columns: working hours in steps and the dim level.
    /// Integer division drops any remainder. For example, 4100 hours with a StepValue of 500 is
    /// stored as 8. Because both columns are typed byte, each value has to fit the 0 to 255 range.
    /// </summary>
    private DataTable CreateChannelTable(ContainerParameter<CLOScene> channel)
    {
      CloMultiChannelViewModel multiChannelViewModel = (CloMultiChannelViewModel) this.Model;
      DataTable dataTable = new DataTable();
      dataTable.Columns.Add(ColumnNameTable.lb(38221), typeof (byte));
      dataTable.Columns.Add(ColumnNameTable.lb(38229), typeof (byte));
      foreach (CLOScene parameter in channel.Parameters)
      {
        DataRow row = dataTable.NewRow();
        row[ColumnNameTable.lb(38221)] = parameter.WorkingHours.Value / multiChannelViewModel.StepValue;
        row[ColumnNameTable.lb(38229)] = parameter.DimLevel.Value;
        dataTable.Rows.Add(row);
      }
      return dataTable;
    }

    /// <summary>
    /// An empty table leaves the existing schedule as it is. Otherwise the schedule is cleared and
    /// rebuilt from the rows in order. A stored 8 with a StepValue of 500 becomes 4000 working
    /// hours.
    /// </summary>
    private void FillChannel(DataTable table, ContainerParameter<CLOScene> channel)
    {
      if (table.Rows.Count > 0)
        channel.Parameters.Clear();
      foreach (DataRow dataRow in (InternalDataCollectionBase) table.Rows)
      {
        int workingHours = (byte) dataRow[ColumnNameTable.lb(38269)] * ModelData.StepValue;
        int dimLevel = (byte) dataRow[ColumnNameTable.lb(38213)];
        // Bounds are set before the values so each assignment is checked against the range from 0
        // up to the model's maximum burning hours or maximum dim level.
        CLOScene clo = new CLOScene(ModelData.StepValue, ModelData.MaxBurningHours, ModelData.MaxDimLevel);
        clo.WorkingHours.Max = ModelData.MaxBurningHours;
        clo.WorkingHours.Min = 0;
        clo.DimLevel.Max = ModelData.MaxDimLevel;
        clo.DimLevel.Min = 0;
        clo.WorkingHours.Value = workingHours;
        clo.DimLevel.Value = dimLevel;
        channel.Parameters.Add(clo);
      }
    }

    /// <summary>
    /// Returns true only when the converter accepts the version pair and converts without throwing.
    /// Each failure path raises its own error message and returns false. Conversion warnings are
    /// gathered but not passed on.
    /// </summary>
    private bool ConvertToVersion(FeatureData data, int targetVersion)
    {
      IFeatureConversion featureConversion = new FeatureVersionConverter();
      if (!featureConversion.ConversionPossible(data, targetVersion))
      {
        InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_UnsupportedDataVersion, FeatureId, data.FeatureVersion), null);
        return false;
      }
      List<string> warnings = new List<string>();
      try
      {
        // Moving between version 1 and the version given by ConstantLookup.le(2) is refused in
        // either direction, even when the converter reports the conversion as possible.
        if (data.FeatureVersion == ConstantLookup.le(2) && targetVersion == 1 || data.FeatureVersion == 1 && targetVersion == ConstantLookup.le(2))
        {
          InvokeErrorMessage(string.Format(FeatureGenericStrings.Invalid_Feature_Data_Loaded, data.FeatureId), null);
          return false;
        }
        featureConversion.ConvertData(data, targetVersion, warnings);
      }
      catch (Exception)
      {
        InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_LoadedDataIsNotValid, data.FeatureId), null);
        return false;
      }
      return true;
    }

    /// <summary>
    /// Asks the script to read the values for up to MaxNumberOfChannels channels. The results
    /// arrive later through HandleFeatureDataReceived under the Values name.
    /// </summary>
    private void ReadChannelValues() => ((CloMultiChannelScript) Script).ReadValues(ReadNode, TempModelData.MaxNumberOfChannels);

    private void ReadEnabledState() => ((CloMultiChannelScript) Script).ReadEnabled(ReadNode);

    /// <summary>
    /// The enabled flag written to the device comes from Model, not from TempModel.
    /// </summary>
    private void WriteEnabledState() => ((CloMultiChannelScript) Script).WriteEnabled(ModelData.FeatureEnabled, WriteNode);

    /// <summary>
    /// Uses the same truncating division by StepValue as CreateChannelTable, so device writes and
    /// file exports store identical step counts.
    /// </summary>
    private CloScene ToCloScene(CLOScene scene) => new CloScene(scene.WorkingHours.Value / ModelData.StepValue, scene.DimLevel.Value);

    private sealed class ConfigurationWriter
    {
      public CloMultiChannelDataHandler Owner;
      public List<List<CloScene>> listOfScenes;

      /// <summary>
      /// The active channel count is taken from the owner's Model, while the scene lists and the
      /// channel maximum come from TempModel.
      /// </summary>
      internal void SaveChannelValues() => ((CloMultiChannelScript) this.Owner.Script).WriteValues(this.Owner.ModelData.NumberOfActiveChannels.Value, this.listOfScenes, this.Owner.TempModelData.MaxNumberOfChannels, this.Owner.WriteNode);
    }
  }
}
