/*
 * Abstract UART feature script that keeps ten DataTables in FeatureData and queues device reads
 * and writes against a node. The constructor creates four one-column tables: active channel count,
 * control protocol, failure detection timeout and slave address. It also creates six three-column
 * tables, one for each of channels one to six. ClearAndRead empties every table and then queues
 * GetValues, so a derived class can fill each table with one fresh row; ClearAndWrite queues
 * WriteValues with the caller's bytes. Derived classes supply how the device is actually read and
 * written.
 */
using System.Data;
using System.Resources;
using CommLayer;
using CommLayerInterface;
using FeatureGenerics;
using FeatureGenerics.Scripts;
using NetworkLayout;
using Utility;

abstract class UARTFeatureBase : FeatureScript
{
    protected UARTFeatureBase(ICommunicationManager commManager)
        : base(commManager)
    {
        // Each table is named after, and stored under, the same FeatureSet.UART key, so lookups by
        // that key reach it.
        DataTable numberOfActiveChannels = new DataTable(FeatureSet.UART.NumberOfActiveChannels);
        numberOfActiveChannels.Columns.Add(FeatureSet.UART.NumberOfActiveChannels, typeof(int));
        FeatureData.Add(FeatureSet.UART.NumberOfActiveChannels, numberOfActiveChannels);

        DataTable controlProtocol = new DataTable(FeatureSet.UART.ControlProtocol);
        controlProtocol.Columns.Add(FeatureSet.UART.ControlProtocol, typeof(int));
        FeatureData.Add(FeatureSet.UART.ControlProtocol, controlProtocol);

        DataTable failureDetectionTimeout = new DataTable(FeatureSet.UART.FailureDetectionTimeout);
        // The timeout and slave address tables hold string columns, unlike the int columns of the
        // other single-value tables.
        failureDetectionTimeout.Columns.Add(FeatureSet.UART.FailureDetectionTimeout, typeof(string));
        FeatureData.Add(FeatureSet.UART.FailureDetectionTimeout, failureDetectionTimeout);

        DataTable slaveAddress = new DataTable(FeatureSet.UART.SlaveAddress);
        slaveAddress.Columns.Add(FeatureSet.UART.SlaveAddress, typeof(string));
        FeatureData.Add(FeatureSet.UART.SlaveAddress, slaveAddress);

        // Every channel table has the same three int columns in this order; rows are filled by
        // position, so this order decides which value lands in which column.
        DataTable channelOneSettings = new DataTable(FeatureSet.UART.ChannelOneSettings);
        channelOneSettings.Columns.Add(FeatureSet.UART.PoweronLevel, typeof(int));
        channelOneSettings.Columns.Add(FeatureSet.UART.SystemFailureLevel, typeof(int));
        channelOneSettings.Columns.Add(FeatureSet.UART.ChannelAddress, typeof(int));
        FeatureData.Add(FeatureSet.UART.ChannelOneSettings, channelOneSettings);

        DataTable channelTwoSettings = new DataTable(FeatureSet.UART.ChannelTwoSettings);
        channelTwoSettings.Columns.Add(FeatureSet.UART.PoweronLevel, typeof(int));
        channelTwoSettings.Columns.Add(FeatureSet.UART.SystemFailureLevel, typeof(int));
        channelTwoSettings.Columns.Add(FeatureSet.UART.ChannelAddress, typeof(int));
        FeatureData.Add(FeatureSet.UART.ChannelTwoSettings, channelTwoSettings);

        DataTable channelThreeSettings = new DataTable(FeatureSet.UART.ChannelThreeSettings);
        channelThreeSettings.Columns.Add(FeatureSet.UART.PoweronLevel, typeof(int));
        channelThreeSettings.Columns.Add(FeatureSet.UART.SystemFailureLevel, typeof(int));
        channelThreeSettings.Columns.Add(FeatureSet.UART.ChannelAddress, typeof(int));
        FeatureData.Add(FeatureSet.UART.ChannelThreeSettings, channelThreeSettings);

        DataTable channelFourSettings = new DataTable(FeatureSet.UART.ChannelFourSettings);
        channelFourSettings.Columns.Add(FeatureSet.UART.PoweronLevel, typeof(int));
        channelFourSettings.Columns.Add(FeatureSet.UART.SystemFailureLevel, typeof(int));
        channelFourSettings.Columns.Add(FeatureSet.UART.ChannelAddress, typeof(int));
        FeatureData.Add(FeatureSet.UART.ChannelFourSettings, channelFourSettings);

        DataTable channelFiveSettings = new DataTable(FeatureSet.UART.ChannelFiveSettings);
        channelFiveSettings.Columns.Add(FeatureSet.UART.PoweronLevel, typeof(int));
        channelFiveSettings.Columns.Add(FeatureSet.UART.SystemFailureLevel, typeof(int));
        channelFiveSettings.Columns.Add(FeatureSet.UART.ChannelAddress, typeof(int));
        FeatureData.Add(FeatureSet.UART.ChannelFiveSettings, channelFiveSettings);

        DataTable channelSixSettings = new DataTable(FeatureSet.UART.ChannelSixSettings);
        channelSixSettings.Columns.Add(FeatureSet.UART.PoweronLevel, typeof(int));
        channelSixSettings.Columns.Add(FeatureSet.UART.SystemFailureLevel, typeof(int));
        channelSixSettings.Columns.Add(FeatureSet.UART.ChannelAddress, typeof(int));
        FeatureData.Add(FeatureSet.UART.ChannelSixSettings, channelSixSettings);
    }

    /// <summary>
    /// Old rows are cleared first, so the read that follows adds one row per table instead of
    /// appending to earlier results.
    /// </summary>
    public void ClearAndRead(NetworkNode node)
    {
        FeatureData[FeatureSet.UART.NumberOfActiveChannels].Clear();
        FeatureData[FeatureSet.UART.ChannelOneSettings].Clear();
        FeatureData[FeatureSet.UART.ChannelTwoSettings].Clear();
        FeatureData[FeatureSet.UART.ChannelThreeSettings].Clear();
        FeatureData[FeatureSet.UART.ChannelFourSettings].Clear();
        FeatureData[FeatureSet.UART.ChannelFiveSettings].Clear();
        FeatureData[FeatureSet.UART.ChannelSixSettings].Clear();
        FeatureData[FeatureSet.UART.ControlProtocol].Clear();
        FeatureData[FeatureSet.UART.FailureDetectionTimeout].Clear();
        FeatureData[FeatureSet.UART.SlaveAddress].Clear();

        // GetValues is wrapped in a lambda and handed to QueueAction with the Values key and
        // DeviceRead status, so it runs when the queued action executes rather than here.
        QueueAction(() => GetValues(node), FeatureSet.UART.Values, ReadWriteStatus.DeviceRead, node);
    }

    /// <summary>
    /// Implemented by derived classes to request the device data and fill the tables.
    /// </summary>
    protected abstract void GetValues(NetworkNode node);

    /// <summary>
    /// Unlike ClearAndRead, this clears no tables; it only queues the write of the given bytes with
    /// DeviceWrite status.
    /// </summary>
    internal void ClearAndWrite(byte[] values, NetworkNode node)
    {
        QueueAction(() => WriteValues(values, node), FeatureSet.UART.Values, ReadWriteStatus.DeviceWrite, node);
    }

    /// <summary>
    /// Implemented by derived classes to send the given bytes to the node.
    /// </summary>
    protected abstract void WriteValues(byte[] values, NetworkNode node);
}
