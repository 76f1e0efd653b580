/*
 * Converts the dual-channel CLO feature between its view model and a FeatureData container of
 * DataTables for file save and load, and queues device reads and writes through the feature
 * script. Saving writes an Enabled table plus one Timestamp/Value table per channel, with working
 * hours divided by StepValue. Loading first converts the data's version, then fills a clone of the
 * model, where TryLoadTable multiplies timestamps back by StepValue. Values read from the device
 * come back through HandleFeatureDataReceived and are loaded into the temp model by the same
 * TryLoadTable.
 */
using FeatureClo;
using FeatureCloDualChannel;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.ViewModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Utility;

internal class CloDualChannelDataHandler : FeatureDataHandlerBase, IFileDataHandler
{
    public CloDualChannelDataHandler(FeatureViewModel viewModel) : base(viewModel, FeatureSet.CloDualChannel) { }

    /// <summary>
    /// Hard casts: Model and TempModel must be CloDualChannelViewModelData or these throw
    /// InvalidCastException.
    /// </summary>
    private CloDualChannelViewModelData FeatureModel => (CloDualChannelViewModelData)Model;
    private CloDualChannelViewModelData FeatureTempModel => (CloDualChannelViewModelData)TempModel;

    public bool IsDataValidForSaving()
    {
        return Model.IsValid;
    }

    public FeatureData GetFeatureData(bool allowSaving)
    {
        // Created before the validity check, so an invalid model still yields a container, just
        // with no items.
        FeatureData data = new FeatureData(FeatureId, Model.FeatureIdExtension, Model.FeatureVersion);

        if (!Model.IsValid)
        {
            InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, FeatureId), null);
            return data;
        }

        FeatureItemData switchEnabled = null;
        DataTable enabledTable = new DataTable();
        enabledTable.Columns.Add(FeatureSet.CloDualChannel.Enabled, typeof(bool));
        enabledTable.Rows.Add(Model.FeatureEnabled);

        switchEnabled = new FeatureItemData { ItemName = FeatureSet.CloDualChannel.Enabled, FeatureData = enabledTable };
        data.ItemData.Add(switchEnabled.ItemName, switchEnabled);

        FeatureItemData channelOne = null;
        DataTable channelOneTable = null;
        FeatureItemData channelTwo = null;
        DataTable channelTwoTable = null;

        // ConvertSchedule divides working hours by StepValue, so a zero step is rejected here
        // first.
        if (FeatureModel.StepValue == 0)
        {
            throw new InvalidOperationException("StepValue");
        }

        // Example: StepValue 100 and WorkingHours 2500 give Timestamp 25; the byte column means
        // the quotient must lie within 0 to 255.
        channelOneTable = ConvertSchedule(FeatureModel.ChannelOneSchedule);
        channelTwoTable = ConvertSchedule(FeatureModel.ChannelTwoSchedule);

        channelOne = new FeatureItemData { ItemName = FeatureSet.CloDualChannel.ChannelOneSettings, FeatureData = channelOneTable };
        channelTwo = new FeatureItemData { ItemName = FeatureSet.CloDualChannel.ChannelTwoSettings, FeatureData = channelTwoTable };

        data.ItemData.Add(channelOne.ItemName, channelOne);
        data.ItemData.Add(channelTwo.ItemName, channelTwo);

        return data;
    }

    public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
    {
        // Conversion works on data in place, so the items read below are already in the target
        // version.
        if (!TryLoadOldData(data, Model.FeatureVersion)) { return null; }

        if (!data.ItemData.ContainsKey(FeatureSet.CloDualChannel.Enabled))
        {
            InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, FeatureId), null);
            return null;
        }

        // All loaded values go into this clone; Model is not altered by this method, and the clone
        // is returned for the caller to use.
        CloDualChannelViewModelData tempData = (CloDualChannelViewModelData)FeatureModel.Clone();

        FeatureItemData switchEnabledItem = data.ItemData[FeatureSet.CloDualChannel.Enabled];
        // Only row 0 is read, so the Enabled table must have at least one row.
        tempData.FeatureEnabled = (bool)switchEnabledItem.FeatureData.Rows[0][FeatureSet.CloDualChannel.Enabled];

        FeatureItemData channelOneItem;
        FeatureItemData channelTwoItem;

        if (tempData.StepValue == 0)
        {
            throw new InvalidOperationException("StepValue");
        }

        channelOneItem = data.ItemData[FeatureSet.CloDualChannel.ChannelOneSettings];
        TryLoadTable(channelOneItem.FeatureData, tempData.ChannelOneSchedule);

        channelTwoItem = data.ItemData[FeatureSet.CloDualChannel.ChannelTwoSettings];
        TryLoadTable(channelTwoItem.FeatureData, tempData.ChannelTwoSchedule);

        // Validation runs on the filled clone, so the returned model carries its own validity
        // state.
        tempData.Validate();

        return tempData;
    }

    private List<CloScene> ConvertCLOSceneToCloScene(ContainerParameter<CLOScene> containerParameter)
    {
        return containerParameter.Parameters.Select(scene => ConvertCLOSceneToCloScene(scene)).ToList();
    }

    private DataTable ConvertSchedule(ContainerParameter<CLOScene> channel)
    {
        DataTable table = new DataTable();
        // Both columns are byte, and TryLoadTable unboxes them as byte, so save and load must keep
        // this type.
        table.Columns.Add("Timestamp", typeof(byte));
        table.Columns.Add("Value", typeof(byte));

        foreach (var scene in channel.Parameters)
        {
            DataRow row = table.NewRow();
            row["Value"] = scene.DimLevel.Value;
            row["Timestamp"] = scene.WorkingHours.Value / FeatureModel.StepValue;
            table.Rows.Add(row);
        }

        return table;
    }

    /// <summary>
    /// Existing scenes are cleared only when the table has rows, so an empty table leaves the
    /// channel's schedule as it was.
    /// </summary>
    private void TryLoadTable(DataTable table, ContainerParameter<CLOScene> channel)
    {
        int count = table.Rows.Count;

        if (count > 0)
        {
            channel.Parameters.Clear();
        }

        foreach (DataRow row in table.Rows)
        {
            // Example: Timestamp 25 with StepValue 100 becomes 2500 working hours, reversing the
            // division in ConvertSchedule.
            int timestamp = (byte)row["Timestamp"] * FeatureModel.StepValue;
            byte value = (byte)row["Value"];

            // Step and limits always come from FeatureModel, even when the target schedule belongs
            // to a clone or the temp model.
            CLOScene scene = new CLOScene(FeatureModel.StepValue, FeatureModel.MaxBurningHours, FeatureModel.MaxDimLevel);

            scene.WorkingHours.Max = FeatureModel.MaxBurningHours;
            scene.WorkingHours.Min = 0;
            scene.DimLevel.Max = FeatureModel.MaxDimLevel;
            scene.DimLevel.Min = 0;
            scene.WorkingHours.Value = timestamp;
            scene.DimLevel.Value = value;

            channel.Parameters.Add(scene);
        }
    }

    /// <summary>
    /// Returns false after reporting an error when the converter cannot reach targetVersion, when
    /// the data is version 0 and the target is version 1 or the reverse, or when conversion throws.
    /// </summary>
    private bool TryLoadOldData(FeatureData data, int targetVersion)
    {
        IFeatureConversion converter = new FeatureVersionConverter();

        if (!converter.ConversionPossible(data, targetVersion))
        {
            InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_UnsupportedDataVersion, FeatureId, data.FeatureVersion), null);
            return false;
        }

        List<string> conversionErrorMessages = new List<string>();

        try
        {
            if (((data.FeatureVersion == 1) && (targetVersion == 0)) || ((data.FeatureVersion == 0) && (targetVersion == 1)))
            {
                InvokeErrorMessage(string.Format(FeatureGenericStrings.Invalid_Feature_Data_Loaded, data.FeatureId), null);
                return false;
            }

            converter.ConvertData(data, targetVersion, conversionErrorMessages);
        }
        catch (Exception)
        {
            InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_LoadedDataIsNotValid, data.FeatureId), null);
            return false;
        }

        return true;
    }

    public override void ReadConfiguration()
    {
        // Only queues the read; the result arrives later through HandleFeatureDataReceived under
        // the Values name.
        ExecuteReadWriteFunction(() => ((CloDualChannelScript)Script).QueueValuesRead(ReadNode, 1), FeatureSet.CloDualChannel.Values);
    }

    public override void ReadEnabled()
    {
        ExecuteReadWriteFunction(() => ((CloDualChannelScript)Script).QueueEnabledRead(ReadNode), FeatureSet.CloDualChannel.Enabled);
    }

    public override void WriteConfiguration()
    {
        // Built from the temp model, channel one first and then channel two.
        List<List<CloScene>> listOfScenes = new List<List<CloScene>>()
        {
            ConvertCLOSceneToCloScene(FeatureTempModel.ChannelOneSchedule),
            ConvertCLOSceneToCloScene(FeatureTempModel.ChannelTwoSchedule),
        };

        ExecuteReadWriteFunction(() => ((CloDualChannelScript)Script).QueueValuesWrite(1, listOfScenes, 1, WriteNode), FeatureSet.CloDualChannel.Values);
    }

    public override void WriteEnabled()
    {
        // Unlike WriteConfiguration, this writes the enabled flag from FeatureModel, not the temp
        // model.
        ExecuteReadWriteFunction(() => ((CloDualChannelScript)Script).QueueEnabledWrite(FeatureModel.FeatureEnabled, WriteNode), FeatureSet.CloDualChannel.Enabled);
    }

    /// <summary>
    /// Received results update only the temp model; the Values result is split into the two channel
    /// setting tables fetched from the script.
    /// </summary>
    public override void HandleFeatureDataReceived(string featureName)
    {
        if (featureName == FeatureSet.CloDualChannel.Enabled)
        {
            DataTable resultTable = Script.GetData(featureName);
            FeatureTempModel.FeatureEnabled = (bool)resultTable.Rows[0][FeatureSet.CloDualChannel.Enabled];
        }

        if (featureName == FeatureSet.CloDualChannel.Values)
        {
            TryLoadTable(Script.GetData(FeatureSet.CloDualChannel.ChannelOneSettings), FeatureTempModel.ChannelOneSchedule);
            TryLoadTable(Script.GetData(FeatureSet.CloDualChannel.ChannelTwoSettings), FeatureTempModel.ChannelTwoSchedule);
        }
    }

    /// <summary>
    /// Same scaling as ConvertSchedule: 2500 hours with StepValue 100 give a step count of 25 in
    /// the device scene.
    /// </summary>
    private CloScene ConvertCLOSceneToCloScene(CLOScene scene)
    {
        return new CloScene(scene.WorkingHours.Value / FeatureModel.StepValue, scene.DimLevel.Value);
    }
}
