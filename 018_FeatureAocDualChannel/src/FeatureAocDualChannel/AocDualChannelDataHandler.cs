/*
 * Moves the AOC dual-channel state between the view model, saved FeatureData tables and the device
 * script. Saving builds one table for the enabled flag and one with a row per channel current.
 * Loading checks the version and keys, then fills a validated clone that is returned without
 * touching Model. Device reads and writes run through ExecuteReadWriteFunction with callbacks, and
 * HandleFeatureDataReceived fills TempModelData from the script's tables. Channel currents go to
 * the device as a count byte followed by two bytes per channel.
 */
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.ViewModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Utility;

namespace FeatureAocDualChannel
{
    class AocDualChannelDataHandler : FeatureDataHandlerBase, IFileDataHandler
    {
        #region p r i v a t e   c o n s t a n t s

        /// <summary>
        /// Right shift that moves a channel value's high byte into the low eight bits.
        /// </summary>
        private const int FIRST_BYTE_SHIFT = 8;
        /// <summary>
        /// Each channel value takes two bytes in the buffer sent to the device.
        /// </summary>
        private const int BYTES_PER_CHANNEL = 2;

        #endregion

        #region p u b l i c   c o n s t r u c t o r s

        public AocDualChannelDataHandler(AocDualChannelViewModel viewModel) : base(viewModel, FeatureSet.AocDualChannel)
        {
        }
        #endregion

        #region p r i v a t e   p r o p e r t i e s

        /// <summary>
        /// Casts the base Model; this throws InvalidCastException if the base holds another model
        /// type.
        /// </summary>
        private AocDualChannelViewModelData ModelData
        {
            get
            {
                return (AocDualChannelViewModelData)Model;
            }
        }

        /// <summary>
        /// Target of device reads in HandleFeatureDataReceived, kept apart from ModelData, which
        /// feeds saving and writing.
        /// </summary>
        private AocDualChannelViewModelData TempModelData
        {
            get
            {
                return (AocDualChannelViewModelData)TempModel;
            }
        }
        #endregion

        #region p u b l i c   m e t h o d s

        public bool IsDataValidForSaving()
        {
            return Model.IsValid;
        }
        /// <summary>
        /// Returns only the header (id, extension, version) when the model is invalid, after
        /// raising an error, or when allowSaving is false; otherwise it adds the Enabled and
        /// Channels items.
        /// </summary>
        public FeatureData GetFeatureData(bool allowSaving)
        {
            FeatureData data = new FeatureData(FeatureId, Model.FeatureIdExtension, Model.FeatureVersion);

            if (!ModelData.IsValid)
            {
                InvokeErrorMessage(FeatureGenericStrings.Error_InvalidFeatureDataMsg, null);
                return data;
            }
            if (!allowSaving)
            {
                return data;
            }

            //Create DataTable object which has exactly the same structure as Feature Data
            DataTable enabledTempTable = new DataTable(FeatureSet.AocDualChannel.Enabled);
            DataTable channelsTempTable = new DataTable(FeatureSet.AocDualChannel.Channels);

            //Create DataRow objects with the data to save
            enabledTempTable.Columns.Add(FeatureSet.AocDualChannel.Enabled, typeof(bool));
            enabledTempTable.Rows.Add(ModelData.FeatureEnabled);

            channelsTempTable.Columns.Add(FeatureSet.AocDualChannel.Current, typeof(int));
            // One row per parameter in list order; CreateContainerParameterFromDataTable later
            // reads rows back by index, so the order must match.
            ModelData.Currents.Parameters.ForEach(x => channelsTempTable.Rows.Add(x.Channel.Value));

            //Create the FeatureItemData objects and add them to the feature data
            FeatureItemData itemEntry = new FeatureItemData
            {
                ItemName = FeatureSet.AocDualChannel.Enabled,
                FeatureData = enabledTempTable
            };
            data.ItemData.Add(itemEntry.ItemName, itemEntry);

            itemEntry = new FeatureItemData
            {
                ItemName = FeatureSet.AocDualChannel.Channels,
                FeatureData = channelsTempTable
            };
            data.ItemData.Add(itemEntry.ItemName, itemEntry);

            return data;
        }

        /// <summary>
        /// Returns null on a version or key failure; otherwise returns a clone carrying the
        /// requested parts, so the caller decides whether to adopt it.
        /// </summary>
        public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
        {
            //First verify that versions are compatible
            if (!CheckVersionOfLoadedFeatureData(data, Model.FeatureVersion))
            {
                return null;
            }

            if (!IsFeatureDataFormatCorrect(data))
            {
                InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, FeatureId), null);
                return null;
            }

            //Make a temporary copy of the Feature View Model and modify the copy instead of modifying Feature View Model itself
            //If any error occurs while loading data, then we can discard the copy
            AocDualChannelViewModelData tempData = (AocDualChannelViewModelData)ModelData.Clone();

            if (allowLoadingEnabled)
            {
                FeatureItemData itemEntry = data.ItemData[FeatureSet.AocDualChannel.Enabled];
                // Only row 0 is read; an empty table throws IndexOutOfRangeException.
                tempData.FeatureEnabled = (bool)itemEntry.FeatureData.Rows[0][FeatureSet.AocDualChannel.Enabled];
            }

            if (allowLoadingConfiguration)
            {
                FeatureItemData itemEntry = data.ItemData[FeatureSet.AocDualChannel.Channels];
                // The container is built from the model's current channels, so the channel count
                // comes from the model, not from the table.
                tempData.Currents.Copy(CreateContainerParameterFromDataTable(itemEntry.FeatureData));
            }

            // Validation runs even when neither part was loaded, so the clone's validity state is
            // always refreshed.
            tempData.Validate();

            return tempData;
        }

        #endregion

        #region p r i v a t e   m e t h o d s

        /// <summary>
        /// Traced cases: version 2 to 2 or 1 to 1 runs ConvertData and returns true; 1 to 2 and 2
        /// to 1 raise an invalid-data error and return false; a version outside 1 to 2, such as 3,
        /// raises an unsupported-version error.
        /// </summary>
        private bool CheckVersionOfLoadedFeatureData(FeatureData data, int targetVersion)
        {
            bool retVal = false;
            IFeatureConversion dataConversion = new AocDualChannelConversion();

            if(dataConversion.ConversionPossible(data, targetVersion))
            {
                List<string> warnings = new List<string>();
                try
                {
                    if(data.FeatureVersion == 2 && targetVersion == 1)
                    {
                        InvokeErrorMessage(string.Format(FeatureGenericStrings.Invalid_Feature_Data_Loaded, data.FeatureId), null);
                    }
                    else if (data.FeatureVersion == 1 && targetVersion == 2)
                    {
                        InvokeErrorMessage(string.Format(FeatureGenericStrings.Invalid_Feature_Data_Loaded, data.FeatureId), null);
                        retVal = false;
                    }
                    else
                    {
                        dataConversion.ConvertData(data, targetVersion, warnings);
                        retVal = true;
                    }
                }
                catch (Exception)
                {
                    // An exception thrown by ConvertData is reported as invalid loaded data
                    // instead of propagating.
                    InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_LoadedDataIsNotValid, data.FeatureId), null);
                    retVal = false;
                }
                return retVal;
            }

            InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_UnsupportedDataVersion, FeatureId, data.FeatureVersion), null); ;

            return false;
        }

        private static bool IsFeatureDataFormatCorrect(FeatureData data)
        {
            string[] keys = { FeatureSet.AocDualChannel.Enabled, FeatureSet.AocDualChannel.Channels };
            // Checks only that both keys are present, not their row counts or column types.
            return keys.All(data.ItemData.ContainsKey);
        }

        /// <summary>
        /// Layout: byte 0 holds the active channel count and each channel follows as high byte then
        /// low byte. With two channels at 300 and 5, the buffer is 5 bytes long: count, 0x01, 0x2C,
        /// 0x00, 0x05.
        /// </summary>
        private byte[] CreateLoadBytesFromViewModel(AocDualChannelViewModelData model)
        {
            byte[] channels = new byte[1 + model.MaxNumberOfChannels * BYTES_PER_CHANNEL];
            int idx = 0;
            int tempData = 0;

            // The cast keeps only the low eight bits of the count.
            channels[idx] = (byte)(model.NumberOfActiveChannels.Value);
            idx++;

            for (int currentChannel = 0; currentChannel < model.MaxNumberOfChannels; currentChannel++)
            {
                tempData = model.Currents.Parameters[currentChannel].Channel.Value;
                channels[idx] = (byte)((tempData >> FIRST_BYTE_SHIFT) & 0x00FF);
                // Values above 65535 lose their upper bits, since only two bytes are kept.
                channels[idx + 1] = (byte)(tempData & 0x00FF);
                idx += BYTES_PER_CHANNEL;
            }

            return channels;
        }

        private ContainerParameter<AocChannel> CreateContainerParameterFromDataTable(DataTable data)
        {
            // Works on a clone so the model's own container stays unchanged until SetFeatureData
            // copies the result into the temporary data.
            ContainerParameter<AocChannel> container = (ContainerParameter<AocChannel>)ModelData.Currents.Clone();
            for (int i = 0; i < container.Parameters.Count; i++)
            {
                // Row i maps to parameter i. A table with fewer rows than parameters throws, extra
                // rows are ignored, and the cell must hold an int for the unboxing cast.
                container.Parameters[i].Channel.Value = (int)data.Rows[i][0];
            }
            return container;
        }
        #endregion

        #region p u b l i c   r e a d   /   w r i t e

        /// <summary>
        /// Each read or write passes a device callback and the data name under which results
        /// arrive; configuration uses the Values name.
        /// </summary>
        public override void ReadEnabled()
        {
            ExecuteReadWriteFunction(ReadEnabledFromDevice, FeatureSet.AocDualChannel.Enabled);
        }

        public override void WriteEnabled()
        {
            ExecuteReadWriteFunction(WriteEnabledToDevice, FeatureSet.AocDualChannel.Enabled);
        }

        public override void ReadConfiguration()
        {
            ExecuteReadWriteFunction(ReadValuesFromDevice, FeatureSet.AocDualChannel.Values);
        }

        public override void WriteConfiguration()
        {
            ExecuteReadWriteFunction(WriteValuesToDevice, FeatureSet.AocDualChannel.Values);
        }

        /// <summary>
        /// Names other than Enabled and Values are ignored.
        /// </summary>
        public override void HandleFeatureDataReceived(string featureName)
        {
            if(featureName == FeatureSet.AocDualChannel.Enabled)
            {
                DataTable data = Script.GetData(featureName);
                TempModelData.FeatureEnabled = data.Rows[0].Field<bool>(FeatureSet.AocDualChannel.Enabled);
            }
            else if(featureName == FeatureSet.AocDualChannel.Values)
            {
                // The Values read is served by two separate script tables: the active channel
                // count and the per-channel currents.
                DataTable numChannelsData = Script.GetData(FeatureSet.AocDualChannel.NumberOfActiveChannels);
                TempModelData.NumberOfActiveChannels.Value = numChannelsData.Rows[0].Field<int>(FeatureSet.AocDualChannel.NumberOfActiveChannels);

                DataTable tempData = Script.GetData(FeatureSet.AocDualChannel.Channels);
                // All MaxNumberOfChannels rows are read regardless of the active count, so the
                // table must contain at least that many rows.
                for (int currentChannel = 0; currentChannel < TempModelData.MaxNumberOfChannels; currentChannel++)
                {
                    TempModelData.Currents.Parameters[currentChannel].Channel.Value = (int)tempData.Rows[currentChannel][0];
                }
            }
        }

        #endregion

        #region p u b l i c   r e a d   /   w r i t e :   d e v i c e

        /// <summary>
        /// Each device helper casts Script to AocDualChannelScript; any other script type throws
        /// InvalidCastException.
        /// </summary>
        private void ReadEnabledFromDevice()
        {
            ((AocDualChannelScript)Script).ReadEnabled(ReadNode);
        }

        private void WriteEnabledToDevice()
        {
            ((AocDualChannelScript)Script).WriteEnabled(Model.FeatureEnabled, WriteNode);
        }

        private void ReadValuesFromDevice()
        {
            ((AocDualChannelScript)Script).ReadValues(ReadNode);
        }

        /// <summary>
        /// Sends ModelData, not TempModelData, packed by CreateLoadBytesFromViewModel.
        /// </summary>
        private void WriteValuesToDevice()
        {
            ((AocDualChannelScript)Script).WriteValues(CreateLoadBytesFromViewModel(ModelData), WriteNode);
        }

        #endregion
    }
}
