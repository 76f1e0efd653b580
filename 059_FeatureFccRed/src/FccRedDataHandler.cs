/*
 * Moves the five FCC red settings (FRT execution state, FRT test id, wireless interface, channel
 * and light level) between the feature's view model, feature data records and the device.
 * GetFeatureData packs each setting into its own one-row DataTable. SetFeatureData reads that same
 * layout back into a validated clone of the model, so both methods must keep the same item and
 * column names. WriteConfiguration packs the settings into a seven-byte block with a trailing
 * checksum and sends it through the script. ReadConfiguration requests the values block, and
 * HandleFeatureDataReceived copies the returned tables into TempModel rather than Model.
 */
using FeatureFccRed;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using System.Data;
using System.Linq;
using Utility;

/// <summary>
/// Reading and writing both go through the Script object from the base class, and every setting is
/// handled as a single byte column or array element.
/// </summary>
internal class FccRedDataHandler : FeatureDataHandlerBase, IFileDataHandler
{
    public FccRedDataHandler(FeatureViewModel viewModel)
        : base(viewModel, FeatureSet.FccRed) { }

    /// <summary>
    /// Hides the base Model behind a typed view; the cast throws if the base model is not an
    /// FccRedViewModelData.
    /// </summary>
    private new FccRedViewModelData Model => (FccRedViewModelData)base.Model;

    /// <summary>
    /// Same typed view for TempModel, which receives the values that arrive through the script.
    /// </summary>
    private new FccRedViewModelData TempModel => (FccRedViewModelData)base.TempModel;

    /// <inheritdoc/>
    public bool IsDataValidForSaving() => Model.IsValid;

    /// <inheritdoc/>
    public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
    {
        // Works on a clone so the live Model stays unchanged; the caller gets the clone back and
        // decides what to do with it.
        var tempData = (FccRedViewModelData)Model.Clone();
        if (allowLoadingConfiguration)
        {
            // Each item is looked up by name and read from the first row of a byte column with the
            // same name, which is the layout GetFeatureData writes.
            tempData.SuspendEvents();
            tempData.FrtExecutionState.Value = data.ItemData[FeatureSet.FccRed.FRTExecutionState].FeatureData.Rows[0].Field<byte>(FeatureSet.FccRed.FRTExecutionState);
            tempData.FrtTestId.Value = data.ItemData[FeatureSet.FccRed.FRTTestId].FeatureData.Rows[0].Field<byte>(FeatureSet.FccRed.FRTTestId);
            tempData.WirelessInterface.Value = data.ItemData[FeatureSet.FccRed.WirelessInterface].FeatureData.Rows[0].Field<byte>(FeatureSet.FccRed.WirelessInterface);
            tempData.Channel.Value = data.ItemData[FeatureSet.FccRed.Channel].FeatureData.Rows[0].Field<byte>(FeatureSet.FccRed.Channel);
            tempData.LightLevel.Value = data.ItemData[FeatureSet.FccRed.LightLevel].FeatureData.Rows[0].Field<byte>(FeatureSet.FccRed.LightLevel);
            tempData.ResumeEvents();
        }
        // Validate runs whether or not the values were loaded.
        tempData.Validate();

        return tempData;
    }

    /// <inheritdoc/>
    public FeatureData GetFeatureData(bool allowSaving)
    {
        // The header (id, extension, version) is returned in every case, even when no items are
        // added.
        var data = new FeatureData(FeatureId, Model.FeatureIdExtension, Model.FeatureVersion);

        // An invalid model reports an error and still returns the header-only data; a valid model
        // with allowSaving false returns header-only data without a message.
        if (Model.IsValid)
        {
            if (allowSaving)
            {
                // Each setting becomes a table named after the item, with one byte column of the
                // same name and one row; for example, a light level of 50 gives a single row
                // holding 50.
                var frtStatus = new DataTable(FeatureSet.FccRed.FRTExecutionState);
                frtStatus.Columns.Add(FeatureSet.FccRed.FRTExecutionState, typeof(byte));
                frtStatus.Rows.Add(Model.FrtExecutionState.Value);
                var frtExecutionState = new FeatureItemData
                {
                    ItemName = FeatureSet.FccRed.FRTExecutionState,
                    FeatureData = frtStatus
                };

                var wirelessInterface = new DataTable(FeatureSet.FccRed.WirelessInterface);
                wirelessInterface.Columns.Add(FeatureSet.FccRed.WirelessInterface, typeof(byte));
                wirelessInterface.Rows.Add(Model.WirelessInterface.Value);
                var wirelessInterfaceValue = new FeatureItemData
                {
                    ItemName = FeatureSet.FccRed.WirelessInterface,
                    FeatureData = wirelessInterface
                };

                var frtTestId = new DataTable(FeatureSet.FccRed.FRTTestId);
                frtTestId.Columns.Add(FeatureSet.FccRed.FRTTestId, typeof(byte));
                frtTestId.Rows.Add(Model.FrtTestId.Value);
                var frtTestIdValue = new FeatureItemData
                {
                    ItemName = FeatureSet.FccRed.FRTTestId,
                    FeatureData = frtTestId
                };

                var channel = new DataTable(FeatureSet.FccRed.Channel);
                channel.Columns.Add(FeatureSet.FccRed.Channel, typeof(byte));
                channel.Rows.Add(Model.Channel.Value);
                var channelValue = new FeatureItemData
                {
                    ItemName = FeatureSet.FccRed.Channel,
                    FeatureData = channel
                };

                var lightLevel = new DataTable(FeatureSet.FccRed.LightLevel);
                lightLevel.Columns.Add(FeatureSet.FccRed.LightLevel, typeof(byte));
                lightLevel.Rows.Add(Model.LightLevel.Value);
                var lightLevelValue = new FeatureItemData
                {
                    ItemName = FeatureSet.FccRed.LightLevel,
                    FeatureData = lightLevel
                };

                // Items are added in a different order from the one they were built in; lookups
                // are by item name, so SetFeatureData is not affected.
                data.ItemData.Add(frtExecutionState.ItemName, frtExecutionState);
                data.ItemData.Add(frtTestIdValue.ItemName, frtTestIdValue);
                data.ItemData.Add(wirelessInterfaceValue.ItemName, wirelessInterfaceValue);
                data.ItemData.Add(channelValue.ItemName, channelValue);
                data.ItemData.Add(lightLevelValue.ItemName, lightLevelValue);
            }
        }
        else
            InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, FeatureId), null);

        return data;
    }

    /// <inheritdoc/>
    public override void ReadConfiguration()
    {
        // The cast requires Script to be a MemoryBankAccessor; the request is tagged with the
        // Values feature name, the name HandleFeatureDataReceived reacts to.
        var script = (MemoryBankAccessor)Script;
        ExecuteReadWriteFunction(() => script.OnSendingValuesRequestToNodes(ReadNode), FeatureSet.FccRed.Values);
    }

    /// <inheritdoc/>
    public override void WriteConfiguration()
    {
        var script = (MemoryBankAccessor)Script;
        // Layout: bytes 0 and 1 hold execution state and test id, byte 2 stays zero, bytes 3 to 5
        // hold interface, channel and light level, and byte 6 holds the checksum. For state 1,
        // test 3, ZigBee, channel 11 and light 50 the block is 1, 3, 0, 0, 11, 50 and then the
        // checksum.
        var values = new byte[7];
        values[0] = Model.FrtExecutionState.Value;
        values[1] = Model.FrtTestId.Value;
        values[3] = Model.WirelessInterface.Value;
        values[4] = Model.Channel.Value;
        values[5] = Model.LightLevel.Value;
        // The checksum covers bytes 0 to 5, including the zero at index 2, so it has to be
        // computed after all fields are filled.
        values[6] = Calculation.CalculateCheckSum([.. values.Take(6)]);

        ExecuteReadWriteFunction(() => script.OnReceiveValuesFromNode(values, WriteNode), FeatureSet.FccRed.Values);
    }

    /// <inheritdoc/>
    public override void HandleFeatureDataReceived(string featureName)
    {
        // Any other feature name is ignored.
        if (featureName == FeatureSet.FccRed.Values)
        {
            var frtExecutionState = Script.GetData(FeatureSet.FccRed.FRTExecutionState);
            var wirelessInterface = Script.GetData(FeatureSet.FccRed.WirelessInterface);
            var frtTestId = Script.GetData(FeatureSet.FccRed.FRTTestId);
            var channel = Script.GetData(FeatureSet.FccRed.Channel);
            var lightLevel = Script.GetData(FeatureSet.FccRed.LightLevel);

            // Values go into TempModel, not Model; each table needs at least one row, because
            // Rows[0] throws on an empty table.
            TempModel.FrtExecutionState.Value = frtExecutionState.Rows[0].Field<byte>(FeatureSet.FccRed.FRTExecutionState);
            TempModel.FrtTestId.Value = frtTestId.Rows[0].Field<byte>(FeatureSet.FccRed.FRTTestId);
            TempModel.WirelessInterface.Value = wirelessInterface.Rows[0].Field<byte>(FeatureSet.FccRed.WirelessInterface);
            TempModel.Channel.Value = channel.Rows[0].Field<byte>(FeatureSet.FccRed.Channel);
            TempModel.LightLevel.Value = lightLevel.Rows[0].Field<byte>(FeatureSet.FccRed.LightLevel);
        }
    }
}
