/*
 * Moves the AOC multi-channel settings between a view model, saved feature files and a device
 * script. GetFeatureData packs the enabled flag, the active-channel count and the per-channel
 * currents into three named single-column DataTables. SetFeatureData reverses this after a version
 * check and a key check. It fills a clone of Model and leaves Model itself unchanged. The Read and
 * Write overrides pass work to the script through ExecuteReadWriteFunction.
 * HandleFeatureDataReceived copies the tables the script returns into TempModel, which is kept
 * separate from the Model that gets saved and written.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using FeatureAocDualChannel;
using FeatureAocMultiChannel;

using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.ViewModel;

using Utility;

internal class AocMultiChannelDataHandler : FeatureDataHandlerBase, IFileDataHandler
{
    /// <summary>
    /// Casts the base model to this feature's type; if the base holds any other type, the cast
    /// throws InvalidCastException.
    /// </summary>
    private AocMultiChannelViewModelData Model
    {
        get
        {
            return (AocMultiChannelViewModelData)base.Model;
        }
    }

    private AocMultiChannelViewModelData TempModel
    {
        get
        {
            return (AocMultiChannelViewModelData)base.TempModel;
        }
    }

    /// <summary>
    /// Shifting right by 8 moves a channel value's high byte into the low 8 bits for packing.
    /// </summary>
    private const int FIRST_BYTE_SHIFT = 8;

    public AocMultiChannelDataHandler(AocMultiChannelViewModel viewModel)
        : base(viewModel, FeatureSet.AocMultiChannel)
    {

    }

    public bool IsDataValidForSaving()
    {
        return Model.IsValid;
    }

    /// <summary>
    /// Returns a FeatureData holding only id, extension and version when the model is invalid (with
    /// an error message) or when saving is not allowed (silently). Otherwise it adds the three
    /// items.
    /// </summary>
    public FeatureData GetFeatureData(bool allowSaving)
    {
        FeatureData featureData = new FeatureData(FeatureId, Model.FeatureIdExtension, Model.FeatureVersion);
        if (!Model.IsValid)
        {
            InvokeErrorMessage(FeatureGenericStrings.DataHandler_Error_WhileSavingFeatureValues, null);
            return featureData;
        }
        if (!allowSaving)
        {
            return featureData;
        }
        {
            DataTable enabledTable = new DataTable(FeatureSet.AocMultiChannel.Enabled);
            enabledTable.Columns.Add(FeatureSet.AocMultiChannel.Enabled, typeof(bool));
            enabledTable.Rows.Add(Model.FeatureEnabled);
            FeatureItemData enabledData = new FeatureItemData { ItemName = FeatureSet.AocMultiChannel.Enabled, FeatureData = enabledTable };
            featureData.ItemData.Add(enabledData.ItemName, enabledData);
        }
        {
            DataTable numbersTable = new DataTable(FeatureSet.AocMultiChannel.NumberOfActiveChannels);
            numbersTable.Columns.Add(FeatureSet.AocMultiChannel.NumberOfActiveChannels, typeof(int));
            numbersTable.Rows.Add(Model.NumberOfActiveChannels.Value);
            FeatureItemData numbersData = new FeatureItemData { ItemName = FeatureSet.AocMultiChannel.NumberOfActiveChannels, FeatureData = numbersTable };
            featureData.ItemData.Add(numbersData.ItemName, numbersData);
        }
        {
            DataTable channelsTable = new DataTable(FeatureSet.AocMultiChannel.Channels);
            channelsTable.Columns.Add(FeatureSet.AocMultiChannel.Current, typeof(int));
            // Adds one row per parameter, in Parameters order. The row index is the channel
            // position that GetCurrentsContainer(DataTable) reads back.
            Model.Currents.Parameters.ForEach(x => channelsTable.Rows.Add(x.Channel.Value));
            FeatureItemData channelsData = new FeatureItemData { ItemName = FeatureSet.AocMultiChannel.Channels, FeatureData = channelsTable };
            featureData.ItemData.Add(channelsData.ItemName, channelsData);
        }
        return featureData;
    }

    /// <summary>
    /// Checks version first, then item keys, returning null on either failure. The result is
    /// validated but returned whether or not it is valid.
    /// </summary>
    public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
    {
        if (!TryConvertFeatureData(data, Model.FeatureVersion))
        {
            return null;
        }
        if (!ValidateData(data))
        {
            InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, FeatureId), null);
            return null;
        }
        var viewModelData = (AocMultiChannelViewModelData)Model.Clone();
        if (allowLoadingEnabled)
        {
            var enabledData = data.ItemData[FeatureSet.AocMultiChannel.Enabled];
            viewModelData.FeatureEnabled = (bool)enabledData.FeatureData.Rows[0][FeatureSet.AocMultiChannel.Enabled];
        }
        if (allowLoadingConfiguration)
        {
            var numbersData = data.ItemData[FeatureSet.AocMultiChannel.NumberOfActiveChannels];
            // Unboxing with (int) needs the stored cell to be an int; a long or string there
            // throws.
            viewModelData.NumberOfActiveChannels.Value = (int)numbersData.FeatureData.Rows[0][FeatureSet.AocMultiChannel.NumberOfActiveChannels];
            var channelsData = data.ItemData[FeatureSet.AocMultiChannel.Channels];
            viewModelData.Currents.Copy(GetCurrentsContainer(channelsData.FeatureData));
        }
        viewModelData.Validate();
        return viewModelData;
    }

    /// <summary>
    /// Checks only that the three items exist, not their row counts or column types.
    /// </summary>
    private static bool ValidateData(FeatureData data)
    {
        string[] names = { FeatureSet.AocMultiChannel.Enabled, FeatureSet.AocMultiChannel.NumberOfActiveChannels, FeatureSet.AocMultiChannel.Channels };
        return names.All(data.ItemData.ContainsKey);
    }

    /// <summary>
    /// Returns false after reporting an error when the converter refuses the version pair, when the
    /// pair is 1→2 or 2→1, or when conversion throws.
    /// </summary>
    private bool TryConvertFeatureData(FeatureData data, int targetVersion)
    {
        IFeatureConversion converter = new AocVersionConverter();
        if (!converter.ConversionPossible(data, targetVersion))
        {
            InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_UnsupportedDataVersion, FeatureId, data.FeatureVersion), null);
            return false;
        }
        else 
        {
            List<string> warnings = new List<string>();
            try
            {
                if (data.FeatureVersion == 1)
                {
                    if (targetVersion == 2)
                    {
                        InvokeErrorMessage(string.Format(FeatureGenericStrings.Invalid_Feature_Data_Loaded, data.FeatureId), null);
                        return false;
                    }
                }
                else 
                {
                    if (data.FeatureVersion == 2)
                    {
                        if (targetVersion == 1)
                        {
                            InvokeErrorMessage(string.Format(FeatureGenericStrings.Invalid_Feature_Data_Loaded, data.FeatureId), null);
                            return false;
                        }
                    }
                }
                // Changes the passed FeatureData in place, so the caller's data carries the target
                // version afterwards.
                converter.ConvertData(data, targetVersion, warnings);
            }
            catch (Exception)
            {
                // Any exception from conversion becomes one generic invalid-data message, and the
                // original exception is dropped.
                InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_LoadedDataIsNotValid, data.FeatureId), null);
                return false;
            }
            return true;
        }
    }

    public override void ReadEnabled()
    {
        // Enabled and configuration use different item names (Enabled versus Values), and
        // HandleFeatureDataReceived branches on these same names.
        ExecuteReadWriteFunction(ReadEnabledInternal, FeatureSet.AocMultiChannel.Enabled);
    }

    private void ReadEnabledInternal()
    {
        ((AocMultiChannelScript)Script).ReadEnabled(ReadNode);
    }

    public override void WriteEnabled()
    {
        ExecuteReadWriteFunction(WriteEnabledInternal, FeatureSet.AocMultiChannel.Enabled);
    }

    private void WriteEnabledInternal()
    {
        ((AocMultiChannelScript)Script).WriteEnabled(Model.FeatureEnabled, WriteNode);
    }

    public override void ReadConfiguration()
    {
        ExecuteReadWriteFunction(ReadConfigurationInternal, FeatureSet.AocMultiChannel.Values);
    }

    private void ReadConfigurationInternal()
    {
        ((AocMultiChannelScript)Script).ReadValues(ReadNode);
    }

    public override void WriteConfiguration()
    {
        ExecuteReadWriteFunction(WriteConfigurationInternal, FeatureSet.AocMultiChannel.Values);
    }

    private void WriteConfigurationInternal()
    {
        ((AocMultiChannelScript)Script).WriteValues(GetCurrentsContainer(Model), WriteNode);
    }

    /// <summary>
    /// Byte layout: byte 0 is the active-channel count, then two bytes per channel, high byte
    /// first. With MaxNumberOfChannels 3 the array has 7 bytes; a channel value of 291 (0x0123)
    /// becomes 0x01, 0x23.
    /// </summary>
    private byte[] GetCurrentsContainer(AocMultiChannelViewModelData model)
    {
        byte[] currents = new byte[1 + model.MaxNumberOfChannels * 2];
        // The byte cast keeps only the low 8 bits, so a count above 255 wraps around.
        currents[0] = (byte)(model.NumberOfActiveChannels.Value);
        int index = 1;
        // Iterates MaxNumberOfChannels, so Currents.Parameters must hold at least that many
        // entries or indexing throws.
        for (int i = 0; i < model.MaxNumberOfChannels; i++)
        {
            var setChannle = model.Currents.Parameters[i].Channel.Value;
            currents[index] = (byte)((setChannle >> FIRST_BYTE_SHIFT) & 0xFF);
            currents[index + 1] = (byte)((setChannle) & 0xFF);
            index += 2;
        }
        return currents;
    }

    /// <summary>
    /// Clones Model.Currents so the channel structure is kept, then overwrites each value from
    /// column 0 of row i. The table needs at least Parameters.Count rows.
    /// </summary>
    private ContainerParameter<AocChannel> GetCurrentsContainer(DataTable data)
    {
        var model = (ContainerParameter<AocChannel>)Model.Currents.Clone();
        for (int i = 0; i < model.Parameters.Count; i++)
        {
            model.Parameters[i].Channel.Value = (int)data.Rows[i][0];
        }
        return model;
    }

    /// <summary>
    /// Enabled fills only the flag. Values reads two separate tables, the count and the channels;
    /// any other name is ignored.
    /// </summary>
    public override void HandleFeatureDataReceived(string featureName)
    {
        if (featureName == FeatureSet.AocMultiChannel.Enabled)
        {
            var enabledData = Script.GetData(featureName);
            // Field<bool> throws if the cell holds DBNull or another type.
            TempModel.FeatureEnabled = enabledData.Rows[0].Field<bool>(FeatureSet.AocMultiChannel.Enabled);
            return;
        }
        if (featureName == FeatureSet.AocMultiChannel.Values)
        {
            var numbersData = Script.GetData(FeatureSet.AocMultiChannel.NumberOfActiveChannels);
            TempModel.NumberOfActiveChannels.Value = numbersData.Rows[0].Field<int>(FeatureSet.AocMultiChannel.NumberOfActiveChannels);
            var channelsData = Script.GetData(FeatureSet.AocMultiChannel.Channels);
            // Reads MaxNumberOfChannels rows, not Parameters.Count, so the channels table needs
            // that many rows.
            for (int i = 0; i < TempModel.MaxNumberOfChannels; i++)
            {
                TempModel.Currents.Parameters[i].Channel.Value = (int)channelsData.Rows[i][0];
            }
        }
    }
}
