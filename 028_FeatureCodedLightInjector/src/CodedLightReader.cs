using CommLayerInterface;
using NetworkLayout;
using System;
using System.Collections.Generic;
using System.Linq;
using Utility;

/// <summary>
/// Each Read method queues one memory bank read. When the read completes, one row with the decoded
/// value is added to the matching FeatureData table. Each Process method records the value for the
/// checksum and then writes it.
/// </summary>
internal class CodedLightReader : FeatureCodedLightInjectorInjectorBase
{
    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="CodedLightReader"/> class.
    /// </summary>
    /// <param name="commManager">The communication manager to be used.</param>
    public CodedLightReader(CommLayer.ICommunicationManager commManager) : base(commManager)
    {
        // Maps a bank offset to the bytes last written there. ComputeCrc builds the checksum from
        // these entries.
        _calculateCrc = new Dictionary<byte, List<byte>>();
    }

    #endregion

    #region UsedMemoryBanks

    /// <summary>
    /// Provides a list of memory banks that are used by the class.
    /// </summary>
    /// <returns>Returns a list of memory banks.</returns>
    public override List<ushort> UsedMemoryBanks()
    {
        // Only the single bank from MemoryLayout is reported, because every read and write in this
        // class goes to that bank.
        return new List<ushort>
        {
            MemoryLayout.Bank
        };
    }

    #endregion

    #region Inject points

    /// <summary>
    /// Records and writes the random data flag.
    /// </summary>
    /// <param name="enabled">enabled value as a bool</param>
    /// <param name="node">Node to write to</param>
    protected override void ProcessUseRandomData(bool enabled, NetworkNode node)
    {
        var value = enabled ? (byte)1 : (byte)0;
        // Dictionary.Add throws ArgumentException if this offset was already recorded. Each
        // position can be written only once between calls to ResetCrcDictionary.
        _calculateCrc.Add(MemoryLayout.UseRandomDataOffset, new List<byte>() { value });
        // Every write is wrapped as unlock, then write, then lock, so the bank is left locked
        // after each single value.
        UnlockMemoryBank(MemoryLayout.Bank, node);
        WriteMemoryBank(MemoryLayout.Bank, MemoryLayout.UseRandomDataOffset, new byte[] { value }, node);
        LockMemoryBank(MemoryLayout.Bank, node);
    }

    /// <summary>
    /// query function for Enable feature
    /// </summary>
    /// <param name="node">Node to read from</param>
    protected override void ReadEnabled(NetworkNode node)
    {
        var readCompleteProcedure = new Action<CommunicationMessage>( message =>
        {
            // Any nonzero byte reads as enabled, not just the value 1 that ProcessEnabled writes.
            FeatureData[FeatureSet.CodedLightInjector.Enabled].Rows.Add(message.Data[0] > 0x00);
        });
        ReadMemoryBank(MemoryLayout.Bank, MemoryLayout.EnabledOffset, 1, readCompleteProcedure, node);
    }

    /// <summary>
    /// Records and writes the enable flag.
    /// </summary>
    /// <param name="enabled">enabled value as a bool</param>
    /// <param name="node">Node to write to</param>
    protected override void ProcessEnabled(bool enabled, NetworkNode node)
    {
        var value = enabled ? (byte)1 : (byte)0;
        // The flag is stored as exactly 1 or 0, and that same byte goes into the checksum.
        _calculateCrc.Add(MemoryLayout.EnabledOffset, new List<byte>() { value });
        UnlockMemoryBank(MemoryLayout.Bank, node);
        WriteMemoryBank(MemoryLayout.Bank, MemoryLayout.EnabledOffset, new byte[] { value }, node);
        LockMemoryBank(MemoryLayout.Bank, node);
    }

    /// <summary>
    /// query function for Relative/Absolute DALI timing
    /// </summary>
    /// <param name="node">Node to read from</param>
    protected override void ReadAbsRel(NetworkNode node)
    {
        var readCompleteProcedure = new Action<CommunicationMessage>( message =>
        {
            FeatureData[FeatureSet.CodedLightInjector.AbsRel].Rows.Add(message.Data[0]);
        });
        ReadMemoryBank(MemoryLayout.Bank, MemoryLayout.AbsRelOffset, 1, readCompleteProcedure, node);
    }

    /// <summary>
    /// Records and writes a single byte at the timing position.
    /// </summary>
    /// <param name="data">data as a byte</param>
    /// <param name="node">Node to write to</param>
    protected override void ProcessCodedLightData(byte data, NetworkNode node)
    {
        // Records the byte under AbsRelOffset and writes it at the same offset.
        _calculateCrc.Add(MemoryLayout.AbsRelOffset, new List<byte>() { data });
        UnlockMemoryBank(MemoryLayout.Bank, node);
        WriteMemoryBank(MemoryLayout.Bank, MemoryLayout.AbsRelOffset, new byte[] { data }, node);
        LockMemoryBank(MemoryLayout.Bank, node);
    }

    /// <summary>
    /// query function for the injected length
    /// </summary>
    /// <param name="node">Node to read from</param>
    protected override void ReadCrc(NetworkNode node)
    {
        var readCompleteProcedure = new Action<CommunicationMessage>( message =>
        {
            // Reads the byte at DataLengthOffset into the DataLength table.
            FeatureData[FeatureSet.CodedLightInjector.DataLength].Rows.Add(message.Data[0]);
        });
        ReadMemoryBank(MemoryLayout.Bank, MemoryLayout.DataLengthOffset, 1, readCompleteProcedure, node);
    }

    /// <summary>
    /// Records and writes a single byte at the length position.
    /// </summary>
    /// <param name="data">data as a byte</param>
    /// <param name="node">Node to write to</param>
    protected override void ProcessCrc(byte data, NetworkNode node)
    {
        // Records the byte under DataLengthOffset and writes it at the same offset.
        _calculateCrc.Add(MemoryLayout.DataLengthOffset, new List<byte>() { data });
        UnlockMemoryBank(MemoryLayout.Bank, node);
        WriteMemoryBank(MemoryLayout.Bank, MemoryLayout.DataLengthOffset, new byte[] { data }, node);
        LockMemoryBank(MemoryLayout.Bank, node);
    }

    /// <summary>
    /// query function for Coded Light Data
    /// </summary>
    /// <param name="node">Node to read from</param>
    protected override void ReadCodedLightData(NetworkNode node)
    {
        var readCompleteProcedure = new Action<CommunicationMessage>( message =>
        {
            // The full block is stored as one hex string rather than as separate bytes.
            FeatureData[FeatureSet.CodedLightInjector.CodedLightData].Rows.Add(Conversion.ParseByteArrayToHexString(message.Data));
        });
        // The read length comes from CodedLightDataLength. A write through ProcessCrcPreloadValue
        // may use a different length, because the length of the written array is not checked.
        ReadMemoryBank(MemoryLayout.Bank, MemoryLayout.CodedLightDataOffset, MemoryLayout.CodedLightDataLength, readCompleteProcedure, node);
    }

    /// <summary>
    /// Records and writes the coded light data bytes.
    /// </summary>
    /// <param name="data">coded light data in bytes</param>
    /// <param name="node">Node to write to</param>
    protected override void ProcessCrcPreloadValue(byte[] data, NetworkNode node)
    {
        // The recorded list is a copy, so later changes to the caller's array do not alter the
        // checksum input. Passing a null array throws here, before anything is written.
        _calculateCrc.Add(MemoryLayout.CodedLightDataOffset, new List<byte>(data));
        UnlockMemoryBank(MemoryLayout.Bank, node);
        WriteMemoryBank(MemoryLayout.Bank, MemoryLayout.CodedLightDataOffset, data, node);
        LockMemoryBank(MemoryLayout.Bank, node);
    }

    /// <summary>
    /// query function for the CRC usage flag
    /// </summary>
    /// <param name="node">Node to read from</param>
    protected override void ReadUseCrc(NetworkNode node)
    {
        var readCompleteProcedure = new Action<CommunicationMessage>( message =>
        {
            // Any nonzero byte reads as true.
            FeatureData[FeatureSet.CodedLightInjector.UseCrc].Rows.Add(message.Data[0] > 0x00);
        });
        ReadMemoryBank(MemoryLayout.Bank, MemoryLayout.UseCrcOffset, 1, readCompleteProcedure, node);
    }

    /// <summary>
    /// Records and writes a flag at the CRC usage position.
    /// </summary>
    /// <param name="enabled">enabled value as a bool</param>
    /// <param name="node">Node to write to</param>
    protected override void ProcessIpi(bool enabled, NetworkNode node)
    {
        var value = enabled ? (byte)1 : (byte)0;
        // Stores the flag as 1 or 0 at UseCrcOffset, the same position that ReadUseCrc reads.
        _calculateCrc.Add(MemoryLayout.UseCrcOffset, new List<byte>() { value });
        UnlockMemoryBank(MemoryLayout.Bank, node);
        WriteMemoryBank(MemoryLayout.Bank, MemoryLayout.UseCrcOffset, new byte[] { value }, node);
        LockMemoryBank(MemoryLayout.Bank, node);
    }

    /// <summary>
    /// query function for the CRC preload value
    /// </summary>
    /// <param name="node">Node to read from</param>
    protected override void ReadCrcPreloadValue(NetworkNode node)
    {
        var readCompleteProcedure = new Action<CommunicationMessage>( message =>
        {
            // Reads the byte at CrcPreloadValueOffset into the CrcPreloadValue table.
            FeatureData[FeatureSet.CodedLightInjector.CrcPreloadValue].Rows.Add(message.Data[0]);
        });
        ReadMemoryBank(MemoryLayout.Bank, MemoryLayout.CrcPreloadValueOffset, 1, readCompleteProcedure, node);
    }

    /// <summary>
    /// Records and writes a single byte at the CRC preload position.
    /// </summary>
    /// <param name="data">data as a byte</param>
    /// <param name="node">Node to write to</param>
    protected override void ProcessSymbolRate(byte data, NetworkNode node)
    {
        // Records the byte under CrcPreloadValueOffset and writes it at the same offset.
        _calculateCrc.Add(MemoryLayout.CrcPreloadValueOffset, new List<byte>() { data });
        UnlockMemoryBank(MemoryLayout.Bank, node);
        WriteMemoryBank(MemoryLayout.Bank, MemoryLayout.CrcPreloadValueOffset, new byte[] { data }, node);
        LockMemoryBank(MemoryLayout.Bank, node);
    }

    /// <summary>
    /// query function for the IMI value
    /// </summary>
    /// <param name="node">Node to read from</param>
    protected override void ReadImi(NetworkNode node)
    {
        var readCompleteProcedure = new Action<CommunicationMessage>( message =>
        {
            FeatureData[FeatureSet.CodedLightInjector.Imi].Rows.Add(message.Data[0]);
        });
        ReadMemoryBank(MemoryLayout.Bank, MemoryLayout.ImiOffset, 1, readCompleteProcedure, node);
    }

    /// <summary>
    /// Records and writes a single byte at the IMI position.
    /// </summary>
    /// <param name="data">data as a byte</param>
    /// <param name="node">Node to write to</param>
    protected override void ProcessModulationDepth(byte data, NetworkNode node)
    {
        // Records the byte under ImiOffset and writes it at the same offset.
        _calculateCrc.Add(MemoryLayout.ImiOffset, new List<byte>() { data });
        UnlockMemoryBank(MemoryLayout.Bank, node);
        WriteMemoryBank(MemoryLayout.Bank, MemoryLayout.ImiOffset, new byte[] { data }, node);
        LockMemoryBank(MemoryLayout.Bank, node);
    }

    /// <summary>
    /// query function for the IPI value
    /// </summary>
    /// <param name="node">Node to read from</param>
    protected override void ReadIpi(NetworkNode node)
    {
        var readCompleteProcedure = new Action<CommunicationMessage>( message =>
        {
            FeatureData[FeatureSet.CodedLightInjector.Ipi].Rows.Add(message.Data[0]);
        });
        ReadMemoryBank(MemoryLayout.Bank, MemoryLayout.IpiOffset, 1, readCompleteProcedure, node);
    }

    /// <summary>
    /// Records and writes a single byte at the IPI position.
    /// </summary>
    /// <param name="data">data as a byte</param>
    /// <param name="node">Node to write to</param>
    protected override void ProcessAbsRel(byte data, NetworkNode node)
    {
        // Records the byte under IpiOffset and writes it at the same offset.
        _calculateCrc.Add(MemoryLayout.IpiOffset, new List<byte>() { data });
        UnlockMemoryBank(MemoryLayout.Bank, node);
        WriteMemoryBank(MemoryLayout.Bank, MemoryLayout.IpiOffset, new byte[] { data }, node);
        LockMemoryBank(MemoryLayout.Bank, node);
    }

    /// <summary>
    /// query function for Random data usage
    /// </summary>
    /// <param name="node">Node to read from</param>
    protected override void ReadUseRandomData(NetworkNode node)
    {
        var readCompleteProcedure = new Action<CommunicationMessage>( message =>
        {
            // Any nonzero byte reads as true.
            FeatureData[FeatureSet.CodedLightInjector.UseRandomData].Rows.Add(message.Data[0] > 0x00);
        });
        ReadMemoryBank(MemoryLayout.Bank, MemoryLayout.UseRandomDataOffset, 1, readCompleteProcedure, node);
    }

    /// <summary>
    /// query function for Symbol rate
    /// </summary>
    /// <param name="node">Node to read from</param>
    protected override void ReadSymbolRate(NetworkNode node)
    {
        var readCompleteProcedure = new Action<CommunicationMessage>( message =>
        {
            // Two bytes are combined with the first byte as the high byte. For example, {0x01,
            // 0x2C} gives 0x012C = 300. This needs at least two bytes of data.
            ushort value = (ushort)(message.Data[1] | (message.Data[0] << 8)); // byte position 0 is MSB
            FeatureData[FeatureSet.CodedLightInjector.SymbolRate].Rows.Add(value);
        });
        ReadMemoryBank(MemoryLayout.Bank, MemoryLayout.SymbolRateOffset, MemoryLayout.SymbolRateLength, readCompleteProcedure, node);
    }

    /// <summary>
    /// Reverses the given bytes, then records and writes them at the symbol rate position.
    /// </summary>
    /// <param name="data">data in bytes, reversed in place</param>
    /// <param name="node">Node to write to</param>
    protected override void ProcessUseCrc(byte[] data, NetworkNode node)
    {
        // The caller's array is reversed in place, so the caller sees the reversed order
        // afterwards. The reversed order is what gets recorded and written. For example, {0x2C,
        // 0x01} becomes {0x01, 0x2C}, which puts the high byte first at the lower offset.
        Array.Reverse(data);
        _calculateCrc.Add(MemoryLayout.SymbolRateOffset, new List<byte>(data));
        UnlockMemoryBank(MemoryLayout.Bank, node);
        WriteMemoryBank(MemoryLayout.Bank, MemoryLayout.SymbolRateOffset, data, node);
        LockMemoryBank(MemoryLayout.Bank, node);
    }

    /// <summary>
    /// query function for Modulation depth
    /// </summary>
    /// <param name="node">Node to read from</param>
    protected override void ReadModulationDepth(NetworkNode node)
    {
        var readCompleteProcedure = new Action<CommunicationMessage>( message =>
        {
            FeatureData[FeatureSet.CodedLightInjector.ModulationDepth].Rows.Add(message.Data[0]);
        });
        ReadMemoryBank(MemoryLayout.Bank, MemoryLayout.ModulationDepthOffset, 1, readCompleteProcedure, node);
    }

    /// <summary>
    /// Records and writes a single byte at the modulation depth position.
    /// </summary>
    /// <param name="data">data as a byte</param>
    /// <param name="node">Node to write to</param>
    protected override void ProcessDataLength(byte data, NetworkNode node)
    {
        // Records the byte under ModulationDepthOffset and writes it at the same offset.
        _calculateCrc.Add(MemoryLayout.ModulationDepthOffset, new List<byte>() { data });
        UnlockMemoryBank(MemoryLayout.Bank, node);
        WriteMemoryBank(MemoryLayout.Bank, MemoryLayout.ModulationDepthOffset, new byte[] { data }, node);
        LockMemoryBank(MemoryLayout.Bank, node);
    }

    /// <summary>
    /// query function for the CRC result
    /// </summary>
    /// <param name="node">Node to read from</param>
    protected override void ReadDataLength(NetworkNode node)
    {
        var readCompleteProcedure = new Action<CommunicationMessage>( message =>
        {
            // Reads the stored checksum byte at CrcOffset into the Crc table.
            FeatureData[FeatureSet.CodedLightInjector.Crc].Rows.Add(message.Data[0]);
        });
        ReadMemoryBank(MemoryLayout.Bank, MemoryLayout.CrcOffset, 1, readCompleteProcedure, node);
    }

    /// <summary>
    /// Clears the recorded values used for the CRC calculation.
    /// </summary>
    protected override void ResetCrcDictionary()
    {
        // Replaces the map with a new empty one, so values recorded before this call no longer
        // count toward the next checksum.
        _calculateCrc = new Dictionary<byte, List<byte>>();
    }

    /// <summary>
    /// Calculates the CRC over the recorded values ordered by position and writes it.
    /// </summary>
    /// <param name="node">Node to write to</param>
    protected override void ComputeCrc(NetworkNode node)
    {
        // The checksum input is every recorded value laid end to end in ascending offset order,
        // not in call order. For example, offsets 9 → {1} and 3 → {5} give {5, 1}, whichever was
        // written first. Positions never written in this session are not part of the input.
        var bankData = _calculateCrc.OrderBy(kv => kv.Key).SelectMany(kv => kv.Value.ToArray()).ToList(); // Linq syntax
        // The checksum is a single byte, written at its own offset. It covers only the recorded
        // values, not the whole bank.
        var crcResult = Calculation.Calculate8BitPolynomialCrcWithInversedOutput(bankData.ToArray());
        UnlockMemoryBank(MemoryLayout.Bank, node);
        WriteMemoryBank(MemoryLayout.Bank, MemoryLayout.CrcOffset, new byte[] { crcResult }, node);
        LockMemoryBank(MemoryLayout.Bank, node);
    }

    #endregion

    #region Memory layout

    private static class MemoryLayout
    {
        /// <summary>
        /// Every member here calls cg.pk on each access, so the values are looked up fresh every
        /// time and not cached.
        /// </summary>
        public static ushort Bank { get { return (ushort)cg.pk(15); } }

        public static byte UseCrcOffset { get { return (byte)cg.pk(6); } }

        public static byte CrcPreloadValueOffset { get { return (byte)cg.pk(3); } }

        public static byte ImiOffset { get { return (byte)cg.pk(7); } }

        public static byte IpiOffset { get { return (byte)cg.pk(8); } }

        public static byte UseRandomDataOffset { get { return (byte)cg.pk(9); } }

        public static byte EnabledOffset { get { return (byte)cg.pk(10); } }

        public static byte SymbolRateOffset { get { return (byte)cg.pk(11); } }

        /// <summary>
        /// Length in bytes used when reading the symbol rate. The conversion at the read callback
        /// indexes Data[0] and Data[1].
        /// </summary>
        public static byte SymbolRateLength { get { return (byte)cg.pk(1); } }

        public static byte AbsRelOffset { get { return (byte)cg.pk(16); } }

        public static byte DataLengthOffset { get { return (byte)cg.pk(17); } }

        public static byte CodedLightDataOffset { get { return (byte)cg.pk(18); } }

        public static byte CodedLightDataLength { get { return (byte)cg.pk(3); } }

        public static byte ModulationDepthOffset { get { return (byte)cg.pk(19); } }

        public static byte CrcOffset { get { return (byte)cg.pk(20); } }
    }

    #endregion
}
