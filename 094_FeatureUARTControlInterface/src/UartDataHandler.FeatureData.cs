/*
 * Converts UART settings between three forms: the view model, a FeatureData of named DataTables,
 * and a byte array for the device script. Saving in GetFeatureData and loading in SetFeatureData
 * use the same ten item names, and loading first checks them all with IsFeatureDataValid.
 * WriteConfiguration packs the model into four header bytes plus four bytes per channel through
 * GetChannelData and UpdateChannelData. ReadConfiguration asks the script to read, and
 * HandleFeatureDataReceived copies the script's tables into the temporary model. A per-level
 * DoNothing flag goes out as the Last or LeaveAsIs value and comes back in as the flag.
 */
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using FeatureUARTControlInterface;
using System;
using System.Data;
using System.Linq;
using Utility;
using Parameter = FeatureGenerics.ViewModel.Parameter<int>;

internal partial class UartDataHandler : IFileDataHandler
{
    #region class constant

    private const int MAX_VALUE = 100;
    /// <summary>
    /// Shift that moves the high byte of a 16-bit channel address into the low eight bits, as
    /// UpdateChannelData does for the first address byte.
    /// </summary>
    private const int FIRST_BYTE_SHIFT = 8;
    /// <summary>
    /// Keeps only the low eight bits of a value before it is cast to a byte.
    /// </summary>
    private const int MASK_VALUE = 0xff;

    #endregion // class constant

    #region Constructors

    /// <summary>
    /// The base handler gets the view model and the UART feature set; nothing else is set up here.
    /// </summary>
    public UartDataHandler(FeatureViewModel viewModel)
        : base(viewModel, FeatureSet.UART)
    {
    }

    #endregion // Constructors

    #region IFileDataHandler implementation

    /// <inheritdoc/>
    public bool IsDataValidForSaving()
    {
        // Saving depends only on the live model's own validity flag; GetFeatureData checks the
        // same flag before building items.
        return Model.IsValid;
    }

    /// <inheritdoc/>
    public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
    {
        // Only the presence of all ten item keys is checked here; a key whose table has no rows
        // would still throw at the Rows[0] reads below.
        if (!IsFeatureDataValid(data))
        {
            string errorMessage = string.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, FeatureId);
            string actionMessage = null;
            InvokeErrorMessage(errorMessage, actionMessage);
            // Null tells the caller nothing was loaded; the error has already been reported
            // through InvokeErrorMessage.
            return null;
        }

        // Loading works on a clone, so the live model is not changed here; the returned clone
        // carries the loaded values.
        var viewModel = (UARTViewModelData)this.UARTModel.Clone();

        // Disable INotifyPropertyChanged events while updating the ViewModel object
        // to prevent updating any model twice.
        // Each model will be updated once from data and at the end of this method.
        if (allowLoadingConfiguration)
        {
            viewModel.SuspendEvents();

            #region ViewModel data arrangement

            // Each scalar item holds a one-row table whose single column has the same name as the
            // item, as GetFeatureData writes it.
            FeatureItemData NumberOfActiveChannels = data.ItemData[FeatureSet.UART.NumberOfActiveChannels];
            FeatureItemData ControlProtocol = data.ItemData[FeatureSet.UART.ControlProtocol];
            FeatureItemData FailureDetectionTimeout = data.ItemData[FeatureSet.UART.FailureDetectionTimeout];
            FeatureItemData SlaveAddress = data.ItemData[FeatureSet.UART.SlaveAddress];

            // UpdateChannel reads cells by position, so these tables must keep the column order
            // PoweronLevel, SystemFailureLevel, ChannelAddress that UpdateFeatureSettings creates.
            UpdateChannel(data.ItemData[FeatureSet.UART.ChannelOneSettings].FeatureData, viewModel.ChannelOneSettings);
            UpdateChannel(data.ItemData[FeatureSet.UART.ChannelTwoSettings].FeatureData, viewModel.ChannelTwoSettings);
            UpdateChannel(data.ItemData[FeatureSet.UART.ChannelThreeSettings].FeatureData, viewModel.ChannelThreeSettings);
            UpdateChannel(data.ItemData[FeatureSet.UART.ChannelFourSettings].FeatureData, viewModel.ChannelFourSettings);
            UpdateChannel(data.ItemData[FeatureSet.UART.ChannelFiveSettings].FeatureData, viewModel.ChannelFiveSettings);
            UpdateChannel(data.ItemData[FeatureSet.UART.ChannelSixSettings].FeatureData, viewModel.ChannelSixSettings);

            // These unboxing casts need the stored types that GetFeatureData writes: int for the
            // channel count and protocol, string for timeout and slave address; any other type
            // throws InvalidCastException.
            viewModel.NumberOfActiveChannels.Value = (int)NumberOfActiveChannels.FeatureData.Rows[0][FeatureSet.UART.NumberOfActiveChannels];
            viewModel.FailureDetectionTimeout.Value = (string)FailureDetectionTimeout.FeatureData.Rows[0][FeatureSet.UART.FailureDetectionTimeout];
            viewModel.ControlProtocol.Value = (int)ControlProtocol.FeatureData.Rows[0][FeatureSet.UART.ControlProtocol];
            viewModel.SlaveAddress.Value = (string)SlaveAddress.FeatureData.Rows[0][FeatureSet.UART.SlaveAddress];

            #endregion // ViewModel data arrangement

            // Re-enable INotifyPropertyChanged events.
            // Explicitly update the model only once (should be done
            // only once in this method at the end of the method).
            viewModel.ResumeEvents();
        }

        // Validation runs even when configuration loading is skipped, so the unchanged clone is
        // also validated before it is returned.
        viewModel.Validate();

        return viewModel;
    }

    /// <inheritdoc/>
    public FeatureData GetFeatureData(bool allowSaving)
    {
        // The header is built first, so even an invalid model yields a FeatureData with id,
        // extension and version but no items.
        var featureData = new FeatureData(FeatureId, Model.FeatureIdExtension, Model.FeatureVersion);

        if (!Model.IsValid)
        {
            string errorMessage = string.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, FeatureId);
            string actionMessage = null;
            InvokeErrorMessage(errorMessage, actionMessage);
            // The item-less FeatureData is returned here rather than null, unlike SetFeatureData
            // on bad input.
            return featureData;
        }

        // With allowSaving false, the result carries only the header.
        if (allowSaving)
        {
            #region data arrangement

            // Each scalar becomes a one-column, one-row table named after its item; SetFeatureData
            // and IsFeatureDataValid look items up by these same names.
            DataTable NumberOfActiveChannels = new DataTable(FeatureSet.UART.NumberOfActiveChannels);
            NumberOfActiveChannels.Columns.Add(FeatureSet.UART.NumberOfActiveChannels, typeof(int));
            NumberOfActiveChannels.Rows.Add(UARTModel.NumberOfActiveChannels.Value);
            FeatureItemData NumberOfActiveChannelsItem = new FeatureItemData() { ItemName = FeatureSet.UART.NumberOfActiveChannels, FeatureData = NumberOfActiveChannels };
            featureData.ItemData.Add(NumberOfActiveChannelsItem.ItemName, NumberOfActiveChannelsItem);

            DataTable ControlProtocol = new DataTable(FeatureSet.UART.ControlProtocol);
            ControlProtocol.Columns.Add(FeatureSet.UART.ControlProtocol, typeof(int));
            ControlProtocol.Rows.Add(UARTModel.ControlProtocol.Value);
            FeatureItemData ControlProtocolItem = new FeatureItemData() { ItemName = FeatureSet.UART.ControlProtocol, FeatureData = ControlProtocol };
            featureData.ItemData.Add(ControlProtocolItem.ItemName, ControlProtocolItem);

            DataTable FailureDetectionTimeout = new DataTable(FeatureSet.UART.FailureDetectionTimeout);
            // Timeout and slave address stay strings here; they become numbers only when
            // GetChannelData converts them with Convert.ToByte.
            FailureDetectionTimeout.Columns.Add(FeatureSet.UART.FailureDetectionTimeout, typeof(string));
            FailureDetectionTimeout.Rows.Add(UARTModel.FailureDetectionTimeout.Value);
            FeatureItemData FailureDetectionTimeoutItem = new FeatureItemData() { ItemName = FeatureSet.UART.FailureDetectionTimeout, FeatureData = FailureDetectionTimeout };
            featureData.ItemData.Add(FailureDetectionTimeoutItem.ItemName, FailureDetectionTimeoutItem);

            DataTable SlaveAddress = new DataTable(FeatureSet.UART.SlaveAddress);
            SlaveAddress.Columns.Add(FeatureSet.UART.SlaveAddress, typeof(string));
            SlaveAddress.Rows.Add(UARTModel.SlaveAddress.Value);
            FeatureItemData SlaveAddressItem = new FeatureItemData() { ItemName = FeatureSet.UART.SlaveAddress, FeatureData = SlaveAddress };
            featureData.ItemData.Add(SlaveAddressItem.ItemName, SlaveAddressItem);

            DataTable ChannelOneSettings = new DataTable(FeatureSet.UART.ChannelOneSettings);
            // UpdateFeatureSettings adds the three channel columns and one row per channel
            // parameter, writing set DoNothing flags as Last or LeaveAsIs.
            UpdateFeatureSettings(ChannelOneSettings, UARTModel.ChannelOneSettings);
            FeatureItemData ChannelOneSettingsItem = new FeatureItemData() { ItemName = FeatureSet.UART.ChannelOneSettings, FeatureData = ChannelOneSettings };
            featureData.ItemData.Add(ChannelOneSettingsItem.ItemName, ChannelOneSettingsItem);

            DataTable ChannelTwoSettings = new DataTable(FeatureSet.UART.ChannelTwoSettings);
            UpdateFeatureSettings(ChannelTwoSettings, UARTModel.ChannelTwoSettings);
            FeatureItemData ChannelTwoSettingsItem = new FeatureItemData() { ItemName = FeatureSet.UART.ChannelTwoSettings, FeatureData = ChannelTwoSettings };
            featureData.ItemData.Add(ChannelTwoSettingsItem.ItemName, ChannelTwoSettingsItem);

            DataTable ChannelThreeSettings = new DataTable(FeatureSet.UART.ChannelThreeSettings);
            UpdateFeatureSettings(ChannelThreeSettings, UARTModel.ChannelThreeSettings);
            FeatureItemData ChannelThreeSettingsItem = new FeatureItemData() { ItemName = FeatureSet.UART.ChannelThreeSettings, FeatureData = ChannelThreeSettings };
            featureData.ItemData.Add(ChannelThreeSettingsItem.ItemName, ChannelThreeSettingsItem);

            DataTable ChannelFourSettings = new DataTable(FeatureSet.UART.ChannelFourSettings);
            UpdateFeatureSettings(ChannelFourSettings, UARTModel.ChannelFourSettings);
            FeatureItemData ChannelFourSettingsItem = new FeatureItemData() { ItemName = FeatureSet.UART.ChannelFourSettings, FeatureData = ChannelFourSettings };
            featureData.ItemData.Add(ChannelFourSettingsItem.ItemName, ChannelFourSettingsItem);

            DataTable ChannelFiveSettings = new DataTable(FeatureSet.UART.ChannelFiveSettings);
            UpdateFeatureSettings(ChannelFiveSettings, UARTModel.ChannelFiveSettings);
            FeatureItemData ChannelFiveSettingsItem = new FeatureItemData() { ItemName = FeatureSet.UART.ChannelFiveSettings, FeatureData = ChannelFiveSettings };
            featureData.ItemData.Add(ChannelFiveSettingsItem.ItemName, ChannelFiveSettingsItem);

            DataTable ChannelSixSettings = new DataTable(FeatureSet.UART.ChannelSixSettings);
            UpdateFeatureSettings(ChannelSixSettings, UARTModel.ChannelSixSettings);
            FeatureItemData ChannelSixSettingsItem = new FeatureItemData() { ItemName = FeatureSet.UART.ChannelSixSettings, FeatureData = ChannelSixSettings };
            featureData.ItemData.Add(ChannelSixSettingsItem.ItemName, ChannelSixSettingsItem);

            #endregion // data arrangement
        }

        return featureData;
    }

    /// <summary>Gets the value indicating wether the required data are within the file.</summary>
    /// <param name="data">The data to be checked.</param>
    private static bool IsFeatureDataValid(FeatureData data)
    {
        // The method group is wrapped in a Func so it can be passed straight to All.
        var ContainsKey = new Func<string, bool>(data.ItemData.ContainsKey);

        var requiredItems = new string[]
        {
            FeatureSet.UART.NumberOfActiveChannels,
            FeatureSet.UART.ControlProtocol,
            FeatureSet.UART.FailureDetectionTimeout,
            FeatureSet.UART.SlaveAddress,
            FeatureSet.UART.ChannelOneSettings,
            FeatureSet.UART.ChannelTwoSettings,
            FeatureSet.UART.ChannelThreeSettings,
            FeatureSet.UART.ChannelFourSettings,
            FeatureSet.UART.ChannelFiveSettings,
            FeatureSet.UART.ChannelSixSettings,
        };

        // All stops with false at the first missing key; with all ten present it is true whatever
        // the tables hold.
        return requiredItems.All(ContainsKey);
    }

    #endregion // IFileDataHandler implementation

    #region FeatureDataHandlerBase implementation

    /// <inheritdoc/>
    public override void ReadConfiguration()
    {
        // The cast needs Script to be a UARTFeatureBase and throws InvalidCastException otherwise.
        var script = (UARTFeatureBase)Script;

        void readValues()
        {
            script.ClearAndRead(ReadNode);
        }

        // ExecuteReadWriteFunction runs the local function under the Values feature name, the only
        // name HandleFeatureDataReceived acts on.
        ExecuteReadWriteFunction(readValues, FeatureSet.UART.Values);
    }

    /// <inheritdoc/>
    public override void WriteConfiguration()
    {
        var uartScript = (UARTFeatureBase)Script;

        void writeValues()
        {
            // data byte array format is
            // 1 byte    NumberOfActiveChannels
            // 1 byte    ControlProtocol
            // 1 byte    FailureDetectionTimeout
            // 1 byte    Slave Address

            // then for each channel up to the maximum number of channels
            // 1 byte    PoweronLevel
            // 1 byte    SystemFailureLevel
            // 2 bytes   Channel Address

            byte[] data = GetChannelData(UARTModel);

            // The packed buffer goes to the script together with WriteNode, in the byte layout
            // described above.
            uartScript.ClearAndWrite(data, WriteNode);
        }

        ExecuteReadWriteFunction(writeValues, FeatureSet.UART.Values);
    }

    /// <inheritdoc/>
    public override void HandleFeatureDataReceived(string featureName)
    {
        DataTable data = new DataTable();

        // Any feature name other than Values is ignored.
        if (featureName != FeatureSet.UART.Values)
        {
            return;
        }

        // Received values go into the temporary model, not the live one; each table is read from
        // its first row, so an empty table would throw.
        data = Script.GetData(FeatureSet.UART.NumberOfActiveChannels);
        UARTTempModel.NumberOfActiveChannels.Value = data.Rows[0].Field<int>(FeatureSet.UART.NumberOfActiveChannels);

        data = Script.GetData(FeatureSet.UART.ControlProtocol);
        UARTTempModel.ControlProtocol.Value = data.Rows[0].Field<int>(FeatureSet.UART.ControlProtocol);

        data = Script.GetData(FeatureSet.UART.FailureDetectionTimeout);
        UARTTempModel.FailureDetectionTimeout.Value = data.Rows[0].Field<string>(FeatureSet.UART.FailureDetectionTimeout);

        data = Script.GetData(FeatureSet.UART.SlaveAddress);
        UARTTempModel.SlaveAddress.Value = data.Rows[0].Field<string>(FeatureSet.UART.SlaveAddress);

        data = Script.GetData(FeatureSet.UART.ChannelOneSettings);
        // Channel tables pass through the same UpdateChannel used for file loading, so Last and
        // LeaveAsIs coming from the script also set the DoNothing flags.
        UpdateChannel(data, UARTTempModel.ChannelOneSettings);

        data = Script.GetData(FeatureSet.UART.ChannelTwoSettings);
        UpdateChannel(data, UARTTempModel.ChannelTwoSettings);

        data = Script.GetData(FeatureSet.UART.ChannelThreeSettings);
        UpdateChannel(data, UARTTempModel.ChannelThreeSettings);

        data = Script.GetData(FeatureSet.UART.ChannelFourSettings);
        UpdateChannel(data, UARTTempModel.ChannelFourSettings);

        data = Script.GetData(FeatureSet.UART.ChannelFiveSettings);
        UpdateChannel(data, UARTTempModel.ChannelFiveSettings);

        data = Script.GetData(FeatureSet.UART.ChannelSixSettings);
        UpdateChannel(data, UARTTempModel.ChannelSixSettings);
    }

    #endregion // FeatureDataHandlerBase implementation

    #region Utilities

    /// <summary>Updates the settings of the channel.</summary>
    /// <remarks>
    /// If the DoNothing flag of a level is set, the level is written as its Last value.
    /// </remarks>
    /// <param name="data">The data which will be used as the source of the update</param>
    /// <param name="channel">The target to be updated.</param>
    /// <returns></returns>
    private ContainerParameter<UARTViewModelData.UARTChannels> UpdateFeatureSettings(DataTable data, ContainerParameter<UARTViewModelData.UARTChannels> channel)
    {
        // Column order fixes the positions UpdateChannel reads back: 0 is the power-on level, 1
        // the failure level, 2 the channel address.
        data.Columns.Add(FeatureSet.UART.PoweronLevel, typeof(int));
        data.Columns.Add(FeatureSet.UART.SystemFailureLevel, typeof(int));
        data.Columns.Add(FeatureSet.UART.ChannelAddress, typeof(int));

        // One row is added per entry in Parameters, while UpdateChannel reads only row 0 back into
        // Parameters[0].
        channel.Parameters.ForEach(x =>
        {
            // Example: with PoweronLevelDoNothing true the first cell is the Last value whatever
            // PoweronLevel holds; with it false PoweronLevel.Value is written unchanged.
            data.Rows.Add(
                (x.PoweronLevelDoNothing.Value) ? (int)UARTViewModelData.UARTPowerOnLevel.Last : x.PoweronLevel.Value, // Means - leave as is - i.e. do nothing
                (x.SystemFailureLevelDoNothing.Value) ? (int)UARTViewModelData.UARTFailureMode.LeaveAsIs : x.SystemFailureLevel.Value, // Means - leave as is - i.e. do nothing
                x.ChannelAddress.Value
                );
        });

        // The same channel object is returned; only the table argument gets new columns and rows.
        return channel;
    }

    /// <summary>Updates the values of the channel.</summary>
    /// <remarks>
    /// If a level from data is set to its Last value, the level assigned to the channel
    /// is set to its DoNothing pair and the matching DoNothing flag is set.
    /// </remarks>
    /// <param name="data">The data which will be used as the source of the update</param>
    /// <param name="channel">The target to be updated.</param>
    /// <returns></returns>
    private ContainerParameter<UARTViewModelData.UARTChannels> UpdateChannel(DataTable data, ContainerParameter<UARTViewModelData.UARTChannels> channel)
    {
        // Cells are read by index and unboxed as int, so columns 0 to 2 must be power-on level,
        // failure level and address.
        int onLevel = (int)data.Rows[0][0];
        int failureLevel = (int)data.Rows[0][1];

        Parameter poweronLevel = channel.Parameters[0].PoweronLevel;
        // An incoming Last is held as DoNothing in the level itself, and the flag set below
        // records it, so UpdateFeatureSettings and UpdateChannelData turn it back into Last.
        poweronLevel.Value = (onLevel == (int)UARTViewModelData.UARTPowerOnLevel.Last) ? (int)UARTViewModelData.UARTPowerOnLevel.DoNothing : onLevel;

        // LeaveAsIs maps to the DoNothing failure mode the same way.
        channel.Parameters[0].SystemFailureLevel.Value = (failureLevel == (int)UARTViewModelData.UARTFailureMode.LeaveAsIs) ? (int)UARTViewModelData.UARTFailureMode.DoNothing : failureLevel;
        channel.Parameters[0].ChannelAddress.Value = (int)data.Rows[0][2];

        // Flags come from the raw values read above, not from the rewritten levels.
        channel.Parameters[0].PoweronLevelDoNothing.Value = (onLevel == (int)UARTViewModelData.UARTPowerOnLevel.Last);
        channel.Parameters[0].SystemFailureLevelDoNothing.Value = (failureLevel == (int)UARTViewModelData.UARTFailureMode.LeaveAsIs);

        return channel;
    }

    private byte[] GetChannelData(UARTViewModelData model)
    {
        // Header values are cast with (byte), which keeps only the low eight bits in an unchecked
        // context, or parsed with Convert.ToByte, which throws for strings that are not whole
        // numbers from 0 to 255.
        const int UART_Description_Length = 4;

        // Each channel takes four bytes: power-on level, failure level, then the address high byte
        // and low byte.
        const int UART_Channel_Description_Length = 4;

        // Every channel slot up to the model's maximum is written, active or not.
        int maxNumberOfChannels = model.MaxNumberOfChannels;

        // Example: a maximum of 6 channels gives 4 + 6 * 4 = 28 bytes.
        byte[] data = new byte[UART_Description_Length + (maxNumberOfChannels * UART_Channel_Description_Length)];

        // byte 1 --> NumberOfActiveChannels
        data[0] = (byte)model.NumberOfActiveChannels.Value;

        // byte 2 --> ControlProtocol
        data[1] = (byte)model.ControlProtocol.Value;

        // byte 3 --> FailureDetectionTimeout
        data[2] = Convert.ToByte(model.FailureDetectionTimeout.Value);

        // byte 4 --> SlaveAddress
        data[3] = Convert.ToByte(model.SlaveAddress.Value);

        // the channel settings follow the general data
        for (int startI = UART_Description_Length, j = 1; j <= maxNumberOfChannels; startI += UART_Channel_Description_Length, j += 1)
        {
            // Slot j maps to the j-th channel settings property; for j above 6 no case matches and
            // those four bytes stay zero. Example: j = 3 starts at 4 + 2 * 4 = 12 and fills bytes
            // 12 to 15.
            switch (j)
            {
                case 1:
                    data = UpdateChannelData(startI, data, model.ChannelOneSettings);
                    break;

                case 2:
                    data = UpdateChannelData(startI, data, model.ChannelTwoSettings);
                    break;

                case 3:
                    data = UpdateChannelData(startI, data, model.ChannelThreeSettings);
                    break;

                case 4:
                    data = UpdateChannelData(startI, data, model.ChannelFourSettings);
                    break;

                case 5:
                    data = UpdateChannelData(startI, data, model.ChannelFiveSettings);
                    break;

                case 6:
                    data = UpdateChannelData(startI, data, model.ChannelSixSettings);
                    break;

                default:
                    break;
            }
        }

        // UpdateChannelData fills this same array in place and hands it back.
        return data;
    }

    /// <summary>Updates the channel data based on the value entered by user.</summary>
    /// <param name="startI">The start position in the first param data.</param>
    /// <param name="data">The data which will be settled with the user input.</param>
    /// <param name="channel">The user input.</param>
    /// <returns></returns>
    private byte[] UpdateChannelData(int startI, byte[] data, ContainerParameter<UARTViewModelData.UARTChannels> channel)
    {
        // DoNothing flags override the stored levels, as in UpdateFeatureSettings, so the script
        // gets Last or LeaveAsIs.
        int poweronLevel = channel.Parameters[0].PoweronLevelDoNothing.Value ? (int)UARTViewModelData.UARTPowerOnLevel.Last : channel.Parameters[0].PoweronLevel.Value;
        int failureLevel = channel.Parameters[0].SystemFailureLevelDoNothing.Value ? (int)UARTViewModelData.UARTFailureMode.LeaveAsIs : channel.Parameters[0].SystemFailureLevel.Value;
        // Only Parameters[0] of the channel is read.
        int channelAddress = channel.Parameters[0].ChannelAddress.Value;

        data[startI + 0] = (byte)poweronLevel;
        data[startI + 1] = (byte)failureLevel;

        // The address is written high byte first. Example: 300 gives (300 >> 8) & 0xff = 1 at
        // startI + 2 and 300 & 0xff = 44 at startI + 3; bits above 16 are dropped.
        data[startI + 1 + 1] = (byte)((channelAddress >> FIRST_BYTE_SHIFT) & MASK_VALUE);
        data[startI + 1 + 2] = (byte)(channelAddress & MASK_VALUE);

        return data;
    }
    #endregion // Utilities
}
