using CommLayer;
using FeatureGenerics.Scripts;
using System;
using System.Data;
using Utility;
using static Utility.Conversion;

/// <summary>
/// Provides foundational functionality for managing and configuring the Coded Light Injector feature.
/// </summary>
internal abstract class CodedLightScriptBase : FeatureScript
{
    /// <summary>
    /// Bytes written since the last ResetHardware, by bank offset; WriteCrc checksums them.
    /// </summary>
    protected System.Collections.Generic.Dictionary<byte, System.Collections.Generic.List<byte>> _calculateCrc;

    #region Constructors

    /// <summary>
    /// Creates a new instance of the script
    /// </summary>
    protected CodedLightScriptBase(CommLayer.ICommunicationManager commManager) : base(commManager)
    {
        // Each setting gets one table, and the table name, its single column and its FeatureData
        // key are all the same FeatureSet name. The Queue methods below look tables up by that
        // name, so a setting must be registered here before any of its Queue methods is used.
        DataTable useCrc = new DataTable(FeatureSet.CodedLightInjector.UseCrc);
        useCrc.Columns.Add(FeatureSet.CodedLightInjector.UseCrc, typeof(bool));
        this.FeatureData.Add(FeatureSet.CodedLightInjector.UseCrc, useCrc);

        // The CRC preload value is cached as a single byte, which matches the byte passed to
        // WriteCrcPreloadValue.
        DataTable crcPreloadValue = new DataTable(FeatureSet.CodedLightInjector.CrcPreloadValue);
        crcPreloadValue.Columns.Add(FeatureSet.CodedLightInjector.CrcPreloadValue, typeof(byte));
        this.FeatureData.Add(FeatureSet.CodedLightInjector.CrcPreloadValue, crcPreloadValue);

        // Imi is cached as a byte; QueueWriteImi applies no range check, so any byte value can be
        // written.
        DataTable imi = new DataTable(FeatureSet.CodedLightInjector.Imi);
        imi.Columns.Add(FeatureSet.CodedLightInjector.Imi, typeof(byte));
        this.FeatureData.Add(FeatureSet.CodedLightInjector.Imi, imi);

        // Ipi is cached as a byte; like Imi, its write path has no range check.
        DataTable ipi = new DataTable(FeatureSet.CodedLightInjector.Ipi);
        ipi.Columns.Add(FeatureSet.CodedLightInjector.Ipi, typeof(byte));
        this.FeatureData.Add(FeatureSet.CodedLightInjector.Ipi, ipi);

        // UseRandomData is cached as a bool to match the bool write parameter.
        DataTable useRandomData = new DataTable(FeatureSet.CodedLightInjector.UseRandomData);
        useRandomData.Columns.Add(FeatureSet.CodedLightInjector.UseRandomData, typeof(bool));
        this.FeatureData.Add(FeatureSet.CodedLightInjector.UseRandomData, useRandomData);

        // Enabled is cached as a bool. Reading or writing it clears only this table, not the other
        // settings.
        DataTable enabled = new DataTable(FeatureSet.CodedLightInjector.Enabled);
        enabled.Columns.Add(FeatureSet.CodedLightInjector.Enabled, typeof(bool));
        this.FeatureData.Add(FeatureSet.CodedLightInjector.Enabled, enabled);

        // The symbol rate column is ushort, matching QueueWriteSymbolRate's parameter, even though
        // the abstract write receives a byte array.
        DataTable symbolRate = new DataTable(FeatureSet.CodedLightInjector.SymbolRate);
        symbolRate.Columns.Add(FeatureSet.CodedLightInjector.SymbolRate, typeof(ushort));
        this.FeatureData.Add(FeatureSet.CodedLightInjector.SymbolRate, symbolRate);

        // Modulation depth is cached as a byte; the write path checks it against configured
        // limits.
        DataTable modulationDepth = new DataTable(FeatureSet.CodedLightInjector.ModulationDepth);
        modulationDepth.Columns.Add(FeatureSet.CodedLightInjector.ModulationDepth, typeof(byte));
        this.FeatureData.Add(FeatureSet.CodedLightInjector.ModulationDepth, modulationDepth);

        // AbsRel is cached as a byte; the write path only accepts values below a configured limit.
        DataTable absRel = new DataTable(FeatureSet.CodedLightInjector.AbsRel);
        absRel.Columns.Add(FeatureSet.CodedLightInjector.AbsRel, typeof(byte));
        this.FeatureData.Add(FeatureSet.CodedLightInjector.AbsRel, absRel);

        // Data length is cached as a byte and range-checked on write.
        DataTable dataLength = new DataTable(FeatureSet.CodedLightInjector.DataLength);
        dataLength.Columns.Add(FeatureSet.CodedLightInjector.DataLength, typeof(byte));
        this.FeatureData.Add(FeatureSet.CodedLightInjector.DataLength, dataLength);

        // The coded light payload is cached as a string, while writes send it as bytes parsed from
        // a hexadecimal string. Derived reads must therefore store it as text.
        DataTable codedLightData = new DataTable(FeatureSet.CodedLightInjector.CodedLightData);
        codedLightData.Columns.Add(FeatureSet.CodedLightInjector.CodedLightData, typeof(string));
        this.FeatureData.Add(FeatureSet.CodedLightInjector.CodedLightData, codedLightData);

        // Crc is cached as a byte. Its write takes no value, only the node.
        DataTable crc = new DataTable(FeatureSet.CodedLightInjector.Crc);
        crc.Columns.Add(FeatureSet.CodedLightInjector.Crc, typeof(byte));
        this.FeatureData.Add(FeatureSet.CodedLightInjector.Crc, crc);
    }

    #endregion

    #region Implementation

    protected const char PADDING_CHARACTER = '\0';


    #region Reset


    /// <summary>
    /// Executes logic for the Reset method of the CodedLightInjector feature.
    /// </summary>
    internal void Reset()
    {
        // Reset clears no cache table itself; any clearing of cached values is left to the derived
        // ResetHardware.
        ResetHardware();
    }


    /// <summary>
    /// Resets the hardware of the CodedLightInjector feature.
    /// </summary>
    protected abstract void ResetHardware();


    #endregion

    #region Set and read methods


    #region UseCrc


    /// <summary>
    /// Executes logic for the QueueReadUseCrc method of the CodedLightInjector feature.
    /// </summary>
    /// <param name="node">The node for which the read action is executed.</param>
    internal void QueueReadUseCrc(NetworkLayout.NetworkNode node)
    {
        // clear all data in the device feature data cache. Any known devices will need to read the values again.
        FeatureData[FeatureSet.CodedLightInjector.UseCrc].Clear();

        // get the data directly from the node
        base.QueueAction(() => ReadUseCrc(node), FeatureSet.CodedLightInjector.UseCrc, (CommLayerInterface.ReadWriteStatus)ConfigValues.pk(1), node);
    }


    /// <summary>
    /// Executes logic for the ReadUseCrc method of the CodedLightInjector feature.
    /// </summary>
    /// <param name="node">The node for which the ReadUseCrc action is executed.</param>
    protected abstract void ReadUseCrc(NetworkLayout.NetworkNode node);


    /// <summary>
    /// Executes logic for the QueueWriteUseCrc method of the CodedLightInjector feature.
    /// </summary>
    /// <param name="enabled">The new value for the UseCrc property.</param>
    /// <param name="node">The node for which the write action is executed.</param>
    internal void QueueWriteUseCrc(bool enabled, NetworkLayout.NetworkNode node)
    {
        // clear all data in the device feature data cache. Any known devices will need to read the values again.
        FeatureData[FeatureSet.CodedLightInjector.UseCrc].Clear();

        // queue the set method
        base.QueueAction(() => WriteUseCrc(enabled, node), FeatureSet.CodedLightInjector.UseCrc, (CommLayerInterface.ReadWriteStatus)ConfigValues.pk(6), node);
    }


    /// <summary>
    /// Executes logic for the WriteUseCrc method of the CodedLightInjector feature.
    /// </summary>
    /// <param name="enabled">The new value for the UseCrc property.</param>
    /// <param name="node">The node for which the WriteUseCrc action is executed.</param>
    protected abstract void WriteUseCrc(bool enabled, NetworkLayout.NetworkNode node);


    #endregion

    #region Enabled


    /// <summary>
    /// Executes logic for the QueueReadEnabled method of the CodedLightInjector feature.
    /// </summary>
    /// <param name="node">The node for which the read action is executed.</param>
    internal void QueueReadEnabled(NetworkLayout.NetworkNode node)
    {
        // clear all data in the device feature data cache. Any known devices will need to read the values again.
        FeatureData[FeatureSet.CodedLightInjector.Enabled].Clear();

        // get the data directly from the node
        base.QueueAction(() => ReadEnabled(node), FeatureSet.CodedLightInjector.Enabled, (CommLayerInterface.ReadWriteStatus)ConfigValues.pk(1), node);
    }


    /// <summary>
    /// Executes logic for the ReadEnabled method of the CodedLightInjector feature.
    /// </summary>
    /// <param name="node">The node for which the ReadEnabled action is executed.</param>
    protected abstract void ReadEnabled(NetworkLayout.NetworkNode node);


    /// <summary>
    /// Executes logic for the QueueWriteEnabled method of the CodedLightInjector feature.
    /// </summary>
    /// <param name="enabled">The new value for the Enabled property.</param>
    /// <param name="node">The node for which the write action is executed.</param>
    internal void QueueWriteEnabled(bool enabled, NetworkLayout.NetworkNode node)
    {
        // clear all data in the device feature data cache. Any known devices will need to read the values again.
        FeatureData[FeatureSet.CodedLightInjector.Enabled].Clear();

        // queue the set method
        base.QueueAction(() => WriteEnabled(enabled, node), FeatureSet.CodedLightInjector.Enabled, (CommLayerInterface.ReadWriteStatus)ConfigValues.pk(6), node);
    }


    /// <summary>
    /// Executes logic for the WriteEnabled method of the CodedLightInjector feature.
    /// </summary>
    /// <param name="enabled">The new value for the Enabled property.</param>
    /// <param name="node">The node for which the WriteEnabled action is executed.</param>
    protected abstract void WriteEnabled(bool enabled, NetworkLayout.NetworkNode node);


    #endregion

    #region UseRandomData


    /// <summary>
    /// Executes logic for the QueueReadUseRandomData method of the CodedLightInjector feature.
    /// </summary>
    /// <param name="node">The node for which the read action is executed.</param>
    internal void QueueReadUseRandomData(NetworkLayout.NetworkNode node)
    {
        // clear all data in the device feature data cache. Any known devices will need to read the values again.
        FeatureData[FeatureSet.CodedLightInjector.UseRandomData].Clear();

        // get the data directly from the node
        base.QueueAction(() => ReadUseRandomData(node), FeatureSet.CodedLightInjector.UseRandomData, (CommLayerInterface.ReadWriteStatus)ConfigValues.pk(1), node);
    }


    /// <summary>
    /// Executes logic for the ReadUseRandomData method of the CodedLightInjector feature.
    /// </summary>
    /// <param name="node">The node for which the ReadUseRandomData action is executed.</param>
    protected abstract void ReadUseRandomData(NetworkLayout.NetworkNode node);


    /// <summary>
    /// Executes logic for the QueueWriteUseRandomData method of the CodedLightInjector feature.
    /// </summary>
    /// <param name="enabled">The new value for the UseRandomData property.</param>
    /// <param name="node">The node for which the write action is executed.</param>
    internal void QueueWriteUseRandomData(bool enabled, NetworkLayout.NetworkNode node)
    {
        // clear all data in the device feature data cache. Any known devices will need to read the values again.
        FeatureData[FeatureSet.CodedLightInjector.UseRandomData].Clear();

        // queue the set method
        base.QueueAction(() => WriteUseRandomData(enabled, node), FeatureSet.CodedLightInjector.UseRandomData, (CommLayerInterface.ReadWriteStatus)ConfigValues.pk(6), node);
    }


    /// <summary>
    /// Executes logic for the WriteUseRandomData method of the CodedLightInjector feature.
    /// </summary>
    /// <param name="enabled">The new value for the UseRandomData property.</param>
    /// <param name="node">The node for which the WriteUseRandomData action is executed.</param>
    protected abstract void WriteUseRandomData(bool enabled, NetworkLayout.NetworkNode node);


    #endregion

    #region SymbolRate


    /// <summary>
    /// Executes logic for the QueueReadSymbolRate method of the CodedLightInjector feature.
    /// </summary>
    /// <param name="node">The node for which the read action is executed.</param>
    internal void QueueReadSymbolRate(NetworkLayout.NetworkNode node)
    {
        // clear all data in the device feature data cache. Any known devices will need to read the values again.
        FeatureData[FeatureSet.CodedLightInjector.SymbolRate].Clear();

        // get the data directly from the node
        base.QueueAction(() => ReadSymbolRate(node), FeatureSet.CodedLightInjector.SymbolRate, (CommLayerInterface.ReadWriteStatus)ConfigValues.pk(1), node);
    }


    /// <summary>
    /// Executes logic for the ReadSymbolRate method of the CodedLightInjector feature.
    /// </summary>
    /// <param name="node">The node for which the ReadSymbolRate action is executed.</param>
    protected abstract void ReadSymbolRate(NetworkLayout.NetworkNode node);


    /// <summary>
    /// Executes logic for the QueueWriteSymbolRate method of the CodedLightInjector feature.
    /// </summary>
    /// <param name="data">The new value for the SymbolRate property.</param>
    /// <param name="node">The node for which the write action is executed.</param>
    internal void QueueWriteSymbolRate(ushort data, NetworkLayout.NetworkNode node)
    {
        // Both bounds come from configuration, so the accepted symbol-rate range can change
        // without touching this code. The checks run before the cache is cleared, so a rejected
        // value leaves the cached SymbolRate table as it was and queues nothing.
        if (data < ConfigValues.pk(12))
            throw new ArgumentException(string.Format(FeatureGenerics.FeatureGenericStrings.Script_FeatureValueNotWithinRange, FeatureSet.CodedLightInjector.SymbolRate, nameof(data)));
        // Only values inside both limits reach the queue. The ushort is then turned into bytes by
        // BitConverter.GetBytes, which follows the host's byte order, so WriteSymbolRate receives
        // two bytes in that order.
        if (data > ConfigValues.pk(13))
            throw new ArgumentException(string.Format(FeatureGenerics.FeatureGenericStrings.Script_FeatureValueNotWithinRange, FeatureSet.CodedLightInjector.SymbolRate, nameof(data)));

        // clear all data in the device feature data cache. Any known devices will need to read the values again.
        FeatureData[FeatureSet.CodedLightInjector.SymbolRate].Clear();

        // queue the set method
        base.QueueAction(() => WriteSymbolRate(BitConverter.GetBytes(data), node), FeatureSet.CodedLightInjector.SymbolRate, (CommLayerInterface.ReadWriteStatus)ConfigValues.pk(6), node);
    }


    /// <summary>
    /// Executes logic for the WriteSymbolRate method of the CodedLightInjector feature.
    /// </summary>
    /// <param name="data">The new value for the SymbolRate property.</param>
    /// <param name="node">The node for which the WriteSymbolRate action is executed.</param>
    protected abstract void WriteSymbolRate(byte[] data, NetworkLayout.NetworkNode node);


    #endregion

    #region ModulationDepth


    /// <summary>
    /// Executes logic for the QueueReadModulationDepth method of the CodedLightInjector feature.
    /// </summary>
    /// <param name="node">The node for which the read action is executed.</param>
    internal void QueueReadModulationDepth(NetworkLayout.NetworkNode node)
    {
        // clear all data in the device feature data cache. Any known devices will need to read the values again.
        FeatureData[FeatureSet.CodedLightInjector.ModulationDepth].Clear();

        // get the data directly from the node
        base.QueueAction(() => ReadModulationDepth(node), FeatureSet.CodedLightInjector.ModulationDepth, (CommLayerInterface.ReadWriteStatus)ConfigValues.pk(1), node);
    }


    /// <summary>
    /// Executes logic for the ReadModulationDepth method of the CodedLightInjector feature.
    /// </summary>
    /// <param name="node">The node for which the ReadModulationDepth action is executed.</param>
    protected abstract void ReadModulationDepth(NetworkLayout.NetworkNode node);


    /// <summary>
    /// Executes logic for the QueueWriteModulationDepth method of the CodedLightInjector feature.
    /// </summary>
    /// <param name="data">The new value for the ModulationDepth property.</param>
    /// <param name="node">The node for which the write action is executed.</param>
    internal void QueueWriteModulationDepth(byte data, NetworkLayout.NetworkNode node)
    {
        // ModulationDepth has its own configured lower and upper limits, separate from the
        // symbol-rate limits. An out-of-range value throws before the cache is touched or any
        // action is queued.
        if (data < ConfigValues.pk(11))
            throw new ArgumentException(string.Format(FeatureGenerics.FeatureGenericStrings.Script_FeatureValueNotWithinRange, FeatureSet.CodedLightInjector.ModulationDepth, nameof(data)));
        // The upper limit is read from its own configuration entry, so changing the lower limit
        // does not move it.
        if (data > ConfigValues.pk(14))
            throw new ArgumentException(string.Format(FeatureGenerics.FeatureGenericStrings.Script_FeatureValueNotWithinRange, FeatureSet.CodedLightInjector.ModulationDepth, nameof(data)));

        // clear all data in the device feature data cache. Any known devices will need to read the values again.
        FeatureData[FeatureSet.CodedLightInjector.ModulationDepth].Clear();

        // queue the set method
        base.QueueAction(() => WriteModulationDepth(data, node), FeatureSet.CodedLightInjector.ModulationDepth, (CommLayerInterface.ReadWriteStatus)ConfigValues.pk(6), node);
    }


    /// <summary>
    /// Executes logic for the WriteModulationDepth method of the CodedLightInjector feature.
    /// </summary>
    /// <param name="data">The new value for the ModulationDepth property.</param>
    /// <param name="node">The node for which the WriteModulationDepth action is executed.</param>
    protected abstract void WriteModulationDepth(byte data, NetworkLayout.NetworkNode node);


    #endregion

    #region AbsRel


    /// <summary>
    /// Executes logic for the QueueReadAbsRel method of the CodedLightInjector feature.
    /// </summary>
    /// <param name="node">The node for which the read action is executed.</param>
    internal void QueueReadAbsRel(NetworkLayout.NetworkNode node)
    {
        // clear all data in the device feature data cache. Any known devices will need to read the values again.
        FeatureData[FeatureSet.CodedLightInjector.AbsRel].Clear();

        // get the data directly from the node
        base.QueueAction(() => ReadAbsRel(node), FeatureSet.CodedLightInjector.AbsRel, (CommLayerInterface.ReadWriteStatus)ConfigValues.pk(1), node);
    }


    /// <summary>
    /// Executes logic for the ReadAbsRel method of the CodedLightInjector feature.
    /// </summary>
    /// <param name="node">The node for which the ReadAbsRel action is executed.</param>
    protected abstract void ReadAbsRel(NetworkLayout.NetworkNode node);


    /// <summary>
    /// Executes logic for the QueueWriteAbsRel method of the CodedLightInjector feature.
    /// </summary>
    /// <param name="data">The value of the CodedLightInjector script's AbsRel property.</param>
    /// <param name="node">The node for which the write action is executed.</param>
    internal void QueueWriteAbsRel(byte data, NetworkLayout.NetworkNode node)
    {
        // There is only an upper check here. Since data is a byte, any value from zero up to one
        // below the configured limit passes, and the limit itself is rejected.
        if (data >= ConfigValues.pk(1))
            throw new ArgumentException(string.Format(FeatureGenerics.FeatureGenericStrings.Script_FeatureValueNotWithinRange, FeatureSet.CodedLightInjector.AbsRel, nameof(data)));

        // clear all data in the device feature data cache. Any known devices will need to read the values again.
        FeatureData[FeatureSet.CodedLightInjector.AbsRel].Clear();

        // queue the set method
        base.QueueAction(() => WriteAbsRel(data, node), FeatureSet.CodedLightInjector.AbsRel, (CommLayerInterface.ReadWriteStatus)ConfigValues.pk(6), node);
    }


    /// <summary>
    /// Executes logic for the WriteAbsRel method of the CodedLightInjector feature.
    /// </summary>
    /// <param name="data">The value of the CodedLightInjector script's AbsRel property.</param>
    /// <param name="node">The node for which the WriteAbsRel action is executed.</param>
    protected abstract void WriteAbsRel(byte data, NetworkLayout.NetworkNode node);


    #endregion

    #region CrcPreloadValue


    /// <summary>
    /// Executes logic for the QueueReadCrcPreloadValue method of the CodedLightInjector feature.
    /// </summary>
    /// <param name="node">The node for which the read action is executed.</param>
    internal void QueueReadCrcPreloadValue(NetworkLayout.NetworkNode node)
    {
        // clear all data in the device feature data cache. Any known devices will need to read the values again.
        FeatureData[FeatureSet.CodedLightInjector.CrcPreloadValue].Clear();

        // get the data directly from the node
        base.QueueAction(() => ReadCrcPreloadValue(node), FeatureSet.CodedLightInjector.CrcPreloadValue, (CommLayerInterface.ReadWriteStatus)ConfigValues.pk(1), node);
    }


    /// <summary>
    /// Executes logic for the ReadCrcPreloadValue method of the CodedLightInjector feature.
    /// </summary>
    /// <param name="node">The node for which the ReadCrcPreloadValue action is executed.</param>
    protected abstract void ReadCrcPreloadValue(NetworkLayout.NetworkNode node);


    /// <summary>
    /// Executes logic for the QueueWriteCrcPreloadValue method of the CodedLightInjector feature.
    /// </summary>
    /// <param name="data">The new value for the CrcPreloadValue property.</param>
    /// <param name="node">The node for which the write action is executed.</param>
    internal void QueueWriteCrcPreloadValue(byte data, NetworkLayout.NetworkNode node)
    {
        // clear all data in the device feature data cache. Any known devices will need to read the values again.
        FeatureData[FeatureSet.CodedLightInjector.CrcPreloadValue].Clear();

        // queue the set method
        base.QueueAction(() => WriteCrcPreloadValue(data, node), FeatureSet.CodedLightInjector.CrcPreloadValue, (CommLayerInterface.ReadWriteStatus)ConfigValues.pk(6), node);
    }


    /// <summary>
    /// Executes logic for the WriteCrcPreloadValue method of the CodedLightInjector feature.
    /// </summary>
    /// <param name="data">The new value for the CrcPreloadValue property.</param>
    /// <param name="node">The node for which the WriteCrcPreloadValue action is executed.</param>
    protected abstract void WriteCrcPreloadValue(byte data, NetworkLayout.NetworkNode node);


    #endregion

    #region DataLength


    /// <summary>
    /// Executes logic for the QueueReadDataLength method of the CodedLightInjector feature.
    /// </summary>
    /// <param name="node">The node for which the read action is executed.</param>
    internal void QueueReadDataLength(NetworkLayout.NetworkNode node)
    {
        // clear all data in the device feature data cache. Any known devices will need to read the values again.
        FeatureData[FeatureSet.CodedLightInjector.DataLength].Clear();

        // get the data directly from the node
        base.QueueAction(() => ReadDataLength(node), FeatureSet.CodedLightInjector.DataLength, (CommLayerInterface.ReadWriteStatus)ConfigValues.pk(1), node);
    }


    /// <summary>
    /// Executes logic for the ReadDataLength method of the CodedLightInjector feature.
    /// </summary>
    /// <param name="node">The node for which the ReadDataLength action is executed.</param>
    protected abstract void ReadDataLength(NetworkLayout.NetworkNode node);


    /// <summary>
    /// Executes logic for the QueueWriteDataLength method of the CodedLightInjector feature.
    /// </summary>
    /// <param name="data">The new value for the DataLength property.</param>
    /// <param name="node">The node for which the write action is executed.</param>
    internal void QueueWriteDataLength(byte data, NetworkLayout.NetworkNode node)
    {
        // The lower limit is compared against a byte, so if it is zero this check can never fail.
        // It is kept so that a non-zero configured minimum still takes effect.
        if (data < ConfigValues.pk(0))
            throw new ArgumentException(string.Format(FeatureGenerics.FeatureGenericStrings.Script_FeatureValueNotWithinRange, FeatureSet.CodedLightInjector.DataLength, nameof(data)));
        // The upper limit is inclusive. The check throws before the cache is cleared, so rejected
        // lengths leave the existing DataLength entries in place.
        if (data > ConfigValues.pk(3))
            throw new ArgumentException(string.Format(FeatureGenerics.FeatureGenericStrings.Script_FeatureValueNotWithinRange, FeatureSet.CodedLightInjector.DataLength, nameof(data)));

        // clear all data in the device feature data cache. Any known devices will need to read the values again.
        FeatureData[FeatureSet.CodedLightInjector.DataLength].Clear();

        // queue the set method
        base.QueueAction(() => WriteDataLength(data, node), FeatureSet.CodedLightInjector.DataLength, (CommLayerInterface.ReadWriteStatus)ConfigValues.pk(6), node);
    }


    /// <summary>
    /// Executes logic for the WriteDataLength method of the CodedLightInjector feature.
    /// </summary>
    /// <param name="data">The new value for the DataLength property.</param>
    /// <param name="node">The node for which the WriteDataLength action is executed.</param>
    protected abstract void WriteDataLength(byte data, NetworkLayout.NetworkNode node);


    #endregion

    #region CodedLightData


    /// <summary>
    /// Executes logic for the QueueReadCodedLightData method of the CodedLightInjector feature.
    /// </summary>
    /// <param name="node">The node for which the read action is executed.</param>
    internal void QueueReadCodedLightData(NetworkLayout.NetworkNode node)
    {
        // clear all data in the device feature data cache. Any known devices will need to read the values again.
        FeatureData[FeatureSet.CodedLightInjector.CodedLightData].Clear();

        // get the data directly from the node
        base.QueueAction(() => ReadCodedLightData(node), FeatureSet.CodedLightInjector.CodedLightData, (CommLayerInterface.ReadWriteStatus)ConfigValues.pk(1), node);
    }


    /// <summary>
    /// Executes logic for the ReadCodedLightData method of the CodedLightInjector feature.
    /// </summary>
    /// <param name="node">The node for which the ReadCodedLightData action is executed.</param>
    protected abstract void ReadCodedLightData(NetworkLayout.NetworkNode node);


    /// <summary>
    /// Executes logic for the QueueWriteCodedLightData method of the CodedLightInjector feature.
    /// </summary>
    /// <param name="value">The value of the CodedLightInjector script's CodedLightData property, as a hexadecimal string.</param>
    /// <param name="node">The node for which the write action is executed.</param>
    internal void QueueWriteCodedLightData(string value, NetworkLayout.NetworkNode node)
    {
        // clear all data in the device feature data cache. Any known devices will need to read the values again.
        FeatureData[FeatureSet.CodedLightInjector.CodedLightData].Clear();

        // queue the set method
        base.QueueAction(() => WriteCodedLightData(ParseHexStringToByteArray(value), node), FeatureSet.CodedLightInjector.CodedLightData, (CommLayerInterface.ReadWriteStatus)ConfigValues.pk(6), node);
    }


    /// <summary>
    /// Executes logic for the WriteCodedLightData method of the CodedLightInjector feature.
    /// </summary>
    /// <param name="data">The value of the CodedLightInjector script's CodedLightData property.</param>
    /// <param name="node">The node for which the WriteCodedLightData action is executed.</param>
    protected abstract void WriteCodedLightData(byte[] data, NetworkLayout.NetworkNode node);


    #endregion

    #region Crc


    /// <summary>
    /// Executes logic for the QueueReadCrc method of the CodedLightInjector feature.
    /// </summary>
    /// <param name="node">The node for which the read action is executed.</param>
    internal void QueueReadCrc(NetworkLayout.NetworkNode node)
    {
        // clear all data in the device feature data cache. Any known devices will need to read the values again.
        FeatureData[FeatureSet.CodedLightInjector.Crc].Clear();

        // get the data directly from the node
        base.QueueAction(() => ReadCrc(node), FeatureSet.CodedLightInjector.Crc, (CommLayerInterface.ReadWriteStatus)ConfigValues.pk(1), node);
    }


    /// <summary>
    /// Executes logic for the ReadCrc method of the CodedLightInjector feature.
    /// </summary>
    /// <param name="node">The node for which the ReadCrc action is executed.</param>
    protected abstract void ReadCrc(NetworkLayout.NetworkNode node);


    /// <summary>
    /// Executes logic for the QueueWriteCrc method of the CodedLightInjector feature.
    /// </summary>
    /// <param name="node">The node for which the write action is executed.</param>
    internal void QueueWriteCrc(NetworkLayout.NetworkNode node)
    {
        // clear all data in the device feature data cache. Any known devices will need to read the values again.
        FeatureData[FeatureSet.CodedLightInjector.Crc].Clear();

        // queue the set method
        base.QueueAction(() => WriteCrc(node), FeatureSet.CodedLightInjector.Crc, (CommLayerInterface.ReadWriteStatus)ConfigValues.pk(6), node);
    }


    /// <summary>
    /// Executes logic for the WriteCrc method of the CodedLightInjector feature.
    /// </summary>
    /// <param name="node">The node for which the WriteCrc action is executed.</param>
    protected abstract void WriteCrc(NetworkLayout.NetworkNode node);


    #endregion

    #region Imi


    /// <summary>
    /// Executes logic for the QueueReadImi method of the CodedLightInjector feature.
    /// </summary>
    /// <param name="node">The node for which the read action is executed.</param>
    internal void QueueReadImi(NetworkLayout.NetworkNode node)
    {
        // clear all data in the device feature data cache. Any known devices will need to read the values again.
        FeatureData[FeatureSet.CodedLightInjector.Imi].Clear();

        // get the data directly from the node
        base.QueueAction(() => ReadImi(node), FeatureSet.CodedLightInjector.Imi, (CommLayerInterface.ReadWriteStatus)ConfigValues.pk(1), node);
    }


    /// <summary>
    /// Executes logic for the ReadImi method of the CodedLightInjector feature.
    /// </summary>
    /// <param name="node">The node for which the ReadImi action is executed.</param>
    protected abstract void ReadImi(NetworkLayout.NetworkNode node);


    /// <summary>
    /// Executes logic for the QueueWriteImi method of the CodedLightInjector feature.
    /// </summary>
    /// <param name="data">The new value for the Imi property.</param>
    /// <param name="node">The node for which the write action is executed.</param>
    internal void QueueWriteImi(byte data, NetworkLayout.NetworkNode node)
    {
        // clear all data in the device feature data cache. Any known devices will need to read the values again.
        FeatureData[FeatureSet.CodedLightInjector.Imi].Clear();

        // queue the set method
        base.QueueAction(() => WriteImi(data, node), FeatureSet.CodedLightInjector.Imi, (CommLayerInterface.ReadWriteStatus)ConfigValues.pk(6), node);
    }


    /// <summary>
    /// Executes logic for the WriteImi method of the CodedLightInjector feature.
    /// </summary>
    /// <param name="data">The new value for the Imi property.</param>
    /// <param name="node">The node for which the WriteImi action is executed.</param>
    protected abstract void WriteImi(byte data, NetworkLayout.NetworkNode node);


    #endregion

    #region Ipi


    /// <summary>
    /// Executes logic for the QueueReadIpi method of the CodedLightInjector feature.
    /// </summary>
    /// <param name="node">The node for which the read action is executed.</param>
    internal void QueueReadIpi(NetworkLayout.NetworkNode node)
    {
        // clear all data in the device feature data cache. Any known devices will need to read the values again.
        FeatureData[FeatureSet.CodedLightInjector.Ipi].Clear();

        // get the data directly from the node
        base.QueueAction(() => ReadIpi(node), FeatureSet.CodedLightInjector.Ipi, (CommLayerInterface.ReadWriteStatus)ConfigValues.pk(1), node);
    }


    /// <summary>
    /// Executes logic for the ReadIpi method of the CodedLightInjector feature.
    /// </summary>
    /// <param name="node">The node for which the ReadIpi action is executed.</param>
    protected abstract void ReadIpi(NetworkLayout.NetworkNode node);


    /// <summary>
    /// Executes logic for the QueueWriteIpi method of the CodedLightInjector feature.
    /// </summary>
    /// <param name="data">The new value for the Ipi property.</param>
    /// <param name="node">The node for which the write action is executed.</param>
    internal void QueueWriteIpi(byte data, NetworkLayout.NetworkNode node)
    {
        // clear all data in the device feature data cache. Any known devices will need to read the values again.
        FeatureData[FeatureSet.CodedLightInjector.Ipi].Clear();

        // queue the set method
        base.QueueAction(() => WriteIpi(data, node), FeatureSet.CodedLightInjector.Ipi, (CommLayerInterface.ReadWriteStatus)ConfigValues.pk(6), node);
    }


    /// <summary>
    /// Executes logic for the WriteIpi method of the CodedLightInjector feature.
    /// </summary>
    /// <param name="data">The new value for the Ipi property.</param>
    /// <param name="node">The node for which the WriteIpi action is executed.</param>
    protected abstract void WriteIpi(byte data, NetworkLayout.NetworkNode node);


    #endregion
    #endregion
    #endregion
}
