/*
 * Sets up the shared base for an FCC test feature script. Construction registers six single-column
 * DataTables in FeatureData, one per FeatureSet.Fcc key: enabled flag, test id, ZigBee channel,
 * transmit power, light level and CRC. Each Request or Send method clears its table and then
 * queues a read or write action for a node through QueueAction, tagged with the feature key and a
 * read/write status. Numeric Send methods first narrow the int to a byte, and for channel and
 * light level they also check an inclusive range. Subclasses supply the Read, Write and Handle
 * members and store values through the protected Add*Row helpers.
 */
using System;
using System.Data;
using System.Linq;
using CommLayer;
using CommLayerInterface;
using FeatureGenerics;
using FeatureGenerics.Scripts;
using NetworkLayout;
using Utility;

/// <summary>
/// Abstract, so a concrete subclass must implement every Read, Write and Handle member below before
/// it can be created.
/// </summary>
internal abstract class FccTestScript : FeatureScript
{
    /// <summary>
    /// Enabled gets a bool column and the other five items get int columns, with each table named
    /// and keyed by its FeatureSet.Fcc string.
    /// </summary>
    protected FccTestScript(ICommunicationManager commManager)
        : base(commManager)
    {
        // Initialize the datatables for each item on the feature.            
        AddDataTableAndInitializeColumns(FeatureSet.Fcc.Enabled, typeof(bool));
        AddDataTableAndInitializeColumns(FeatureSet.Fcc.TestId, typeof(int));
        AddDataTableAndInitializeColumns(FeatureSet.Fcc.ZigBeeChannel, typeof(int));
        AddDataTableAndInitializeColumns(FeatureSet.Fcc.TxPower, typeof(int));
        AddDataTableAndInitializeColumns(FeatureSet.Fcc.LightLevel, typeof(int));
        AddDataTableAndInitializeColumns(FeatureSet.Fcc.Crc, typeof(int));
    }

    internal void RequestFccEnabled(NetworkNode node)
    {
        // Clearing before queuing means any rows from an earlier request are gone before the new
        // read is queued.
        FeatureData[FeatureSet.Fcc.Enabled].Clear();
        // The lambda is only queued here, so ReadFccEnabled runs when QueueAction's queue invokes
        // it, using the captured node.
        QueueAction(() => ReadFccEnabled(node), FeatureSet.Fcc.Enabled, CommLayerInterface.ReadWriteStatus.Read, node);
    }

    internal void SendFccEnabled(bool enabledFcc, NetworkNode node)
    {
        FeatureData[FeatureSet.Fcc.Enabled].Clear();
        QueueAction(() => WriteFccEnabled(enabledFcc, node), FeatureSet.Fcc.Enabled, CommLayerInterface.ReadWriteStatus.Write, node);
    }

    internal void RequestFccTestId(NetworkNode node)
    {
        FeatureData[FeatureSet.Fcc.TestId].Clear();
        QueueAction(() => ReadFccTestId(node), FeatureSet.Fcc.TestId, CommLayerInterface.ReadWriteStatus.Read, node);
    }

    internal void SendFccTestId(byte fccTestId, NetworkNode node)
    {
        FeatureData[FeatureSet.Fcc.TestId].Clear();
        QueueAction(() => WriteFccTestId(fccTestId, node), FeatureSet.Fcc.TestId, CommLayerInterface.ReadWriteStatus.Write, node);
    }

    internal void RequestZigbeeChannel(NetworkNode node)
    {
        FeatureData[FeatureSet.Fcc.ZigBeeChannel].Clear();
        QueueAction(() => ReadZigbeeChannel(node), FeatureSet.Fcc.ZigBeeChannel, CommLayerInterface.ReadWriteStatus.Read, node);
    }

    internal void SendZigbeeChannel(int zigbeeChannel, NetworkNode node)
    {
        // Narrowing happens first, so 300 or -1 throws ArgumentException here before any range
        // test.
        var zigbeeChannelByte = CheckValueFitsInByteSizedParameter(zigbeeChannel, "zigbeeChannel");

        // The channel bounds come from the byte-backed enum, giving the inclusive range 11 to 26.
        byte[] zigbeeChannelRange = { (byte)ZigbeeChannelLimit.LowestZigbeeChannel, (byte)ZigbeeChannelLimit.HighestZigbeeChannel };
        // With three byte arguments this binds to the non-generic range overload, not the params
        // set overload. For example, 11 and 26 pass, while 10 and 27 throw.
        if (!CheckValueInList(zigbeeChannelByte, zigbeeChannelRange[0], zigbeeChannelRange[1]))
        {
            throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, "The Zigbee Channel " + zigbeeChannel.ToString("d") + " ", " Must be 11-26" + BitConverter.ToString(zigbeeChannelRange)));
        }

        // Because validation runs before this clear, a rejected value leaves the existing table
        // rows untouched and queues nothing.
        FeatureData[FeatureSet.Fcc.ZigBeeChannel].Clear();
        // The lambda captures the already validated byte, not the original int.
        QueueAction(() => WriteZigbeeChannel(zigbeeChannelByte, node), FeatureSet.Fcc.ZigBeeChannel, CommLayerInterface.ReadWriteStatus.Write, node);
    }

    internal void RequestTxPower(NetworkNode node)
    {
        FeatureData[FeatureSet.Fcc.TxPower].Clear();
        QueueAction(() => ReadTxPower(node), FeatureSet.Fcc.TxPower, CommLayerInterface.ReadWriteStatus.Read, node);
    }

    internal void SendTxPower(int txPower, NetworkNode node)
    {
        // Transmit power has no range check beyond fitting in a byte, so any value from 0 to 255
        // is queued.
        var txPowerByte = CheckValueFitsInByteSizedParameter(txPower, "txPower");

        FeatureData[FeatureSet.Fcc.TxPower].Clear();
        QueueAction(() => WriteTxPower(txPowerByte, node), FeatureSet.Fcc.TxPower, CommLayerInterface.ReadWriteStatus.Write, node);
    }

    internal void RequestLightLevel(NetworkNode node)
    {
        FeatureData[FeatureSet.Fcc.LightLevel].Clear();
        QueueAction(() => ReadLightLevel(node), FeatureSet.Fcc.LightLevel, CommLayerInterface.ReadWriteStatus.Read, node);
    }

    internal void SendLightLevel(int lightLevel, NetworkNode node)
    {
        var lightLevelByte = CheckValueFitsInByteSizedParameter(lightLevel, "lightLevel");

        // The inclusive bounds are 0 to 254. A value of 255 fits in a byte but fails the range
        // check below.
        byte[] lightLevelAsByte = { (byte)LightLevelLimit.LowestLightLevel, (byte)LightLevelLimit.HighestLightLevel };
        if (!CheckValueInList(lightLevelByte, lightLevelAsByte[0], lightLevelAsByte[1]))
        {
            throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, "The Light Level: " + lightLevel.ToString("d") + " ", BitConverter.ToString(lightLevelAsByte)));
        }

        FeatureData[FeatureSet.Fcc.LightLevel].Clear();
        QueueAction(() => WriteLightLevel(lightLevelByte, node), FeatureSet.Fcc.LightLevel, CommLayerInterface.ReadWriteStatus.Write, node);
    }

    internal void RequestCrc(NetworkNode node)
    {
        FeatureData[FeatureSet.Fcc.Crc].Clear();
        QueueAction(() => ReadCrc(node), FeatureSet.Fcc.Crc, CommLayerInterface.ReadWriteStatus.Read, node);
    }

    /// <summary>
    /// Shares the Crc table with RequestCrc but queues WriteCrc, which takes no value, with Write
    /// status.
    /// </summary>
    internal void RequestCrcWrite(NetworkNode node)
    {
        FeatureData[FeatureSet.Fcc.Crc].Clear();
        QueueAction(() => WriteCrc(node), FeatureSet.Fcc.Crc, CommLayerInterface.ReadWriteStatus.Write, node);
    }

    /// <summary>
    /// Adds an entry to the Enabled featuredata datatable.
    /// </summary>
    protected void AddFccEnabledRow(bool enableFcc)
    {
        FeatureData[FeatureSet.Fcc.Enabled].Rows.Add(new object[] { enableFcc });
    }

    protected void AddFccTestIdRow(byte fccTestId)
    {
        // The byte is added into a table whose column was declared as int in the constructor.
        FeatureData[FeatureSet.Fcc.TestId].Rows.Add(new object[] { fccTestId });
    }

    protected void AddZigbeeChannelRow(byte zigbeeChannel)
    {
        FeatureData[FeatureSet.Fcc.ZigBeeChannel].Rows.Add(new object[] { zigbeeChannel });
    }

    protected void AddTxPowerRow(byte txPower)
    {
        FeatureData[FeatureSet.Fcc.TxPower].Rows.Add(new object[] { txPower });
    }

    protected void AddLightLevelRow(byte lightLevel)
    {
        FeatureData[FeatureSet.Fcc.LightLevel].Rows.Add(new object[] { lightLevel });
    }

    protected void AddCrcRow(byte crcValue)
    {
        FeatureData[FeatureSet.Fcc.Crc].Rows.Add(new object[] { crcValue });
    }


    /// <summary>
    /// Each of the six items has a Read, Handle and Write trio. The Request/Send methods above only
    /// queue the Read and Write members, and the Handle members take a CommunicationMessage.
    /// </summary>
    protected abstract void ReadFccEnabled(NetworkNode node);

    protected abstract void HandleFccEnabledMessage(CommunicationMessage message);

    protected abstract void WriteFccEnabled(bool enabledFcc, NetworkNode node);

    protected abstract void ReadFccTestId(NetworkNode node);

    protected abstract void HandleFccTestIdMessage(CommunicationMessage message);

    protected abstract void WriteFccTestId(byte fccTestId, NetworkNode node);

    protected abstract void ReadZigbeeChannel(NetworkNode node);

    protected abstract void HandleZigbeeChannelMessage(CommunicationMessage message);

    protected abstract void WriteZigbeeChannel(byte zigbeeChannel, NetworkNode node);

    protected abstract void ReadTxPower(NetworkNode node);

    protected abstract void HandleTxPowerMessage(CommunicationMessage message);

    protected abstract void WriteTxPower(byte txPower, NetworkNode node);

    protected abstract void ReadLightLevel(NetworkNode node);

    protected abstract void HandleLightLevelMessage(CommunicationMessage message);

    protected abstract void WriteLightLevel(byte lightLevel, NetworkNode node);

    protected abstract void ReadCrc(NetworkNode node);

    protected abstract void HandleCrcMessage(CommunicationMessage message);

    protected abstract void WriteCrc(NetworkNode node);

    /// <summary>
    /// The string acts as both the FeatureData key and the table name, so it must be unique among
    /// this script's tables.
    /// </summary>
    private void AddDataTableAndInitializeColumns(string datatableNameFromFeature, Type dataColumnType)
    {
        // Add it's own feature data table
        FeatureData.Add(datatableNameFromFeature, BuildFeatureDataTable(datatableNameFromFeature, dataColumnType));
    }

    private DataTable BuildFeatureDataTable(string datatableNameFromFeature, Type dataColumnType)
    {
        // The table and its only column share one name, so a row value is read back under the same
        // feature key.
        var featureDataTable = new DataTable(datatableNameFromFeature);
        featureDataTable.Columns.Add(datatableNameFromFeature, dataColumnType);
        return featureDataTable;
    }

    /// <summary>
    /// Backed by byte so its members cast straight into the byte array used for the range check.
    /// </summary>
    private enum ZigbeeChannelLimit : byte
    {
        LowestZigbeeChannel = 11,
        HighestZigbeeChannel = 26
    }

    private enum LightLevelLimit : byte
    {
        LowestLightLevel = 0,
        HighestLightLevel = 254
    }

    /// <summary>
    /// Byte-backed codes 1 to 4 naming the modulated, unmodulated, receive-only and light-output
    /// test kinds.
    /// </summary>
    private enum FccTestType : byte
    {
        ModulatedTest = 1,
        UnmodulatedTest = 2,
        ReceiveOnlyTest = 3,
        LightOutputTest = 4
    }

    /// <summary>
    /// Checks if a parameter which is being set within the Script is within the byte's range.
    /// </summary>
    /// <param name="item">item to be checked</param>
    /// <param name="low">Low end of the range</param>
    /// <param name="high">Hight end of the range</param>
    /// <returns>returns TRUE if the parameter is within the specified range; FALSE otherwise </returns>
    private bool CheckValueInList(byte item, byte low, byte high)
    {
        // Both ends are inclusive. When item is below low the result is false without comparing
        // high.
        return item >= low ? item <= high : false;
    }

    private bool CheckValueInList<T>(T item, params T[] set)
    {
        // Tests membership in an explicit set using the default equality of T.
        return set.Contains(item);
    }

    private byte CheckValueFitsInByteSizedParameter(int convertFrom, string nameOfParameter)
    {
        try
        {
            // Convert.ToByte throws OverflowException for any int below 0 or above 255, and
            // returns the value unchanged otherwise.
            return Convert.ToByte(convertFrom);
        }
        catch (OverflowException ex)
        {
            // The overflow is rethrown as ArgumentException with the bad value and parameter name
            // in the message, and the original exception kept as the inner exception.
            throw new ArgumentException(string.Format("\"{0}\" Cannot be represented as a byte, being used for parameter: {1}", convertFrom, nameOfParameter), "specifiedNetworkAddress", ex);
        }
    }
}
