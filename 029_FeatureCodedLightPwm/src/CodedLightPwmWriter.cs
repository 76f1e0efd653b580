using System;
using System.Collections.Generic;
using System.Linq;
using CommLayerInterface;
using FeatureGenerics;
using NetworkLayout;
using Utility;
using static Utility.FeatureSet;

/// <summary>
/// This class writes and reads the coded light PWM settings (duty cycles, offset tables, calibration values and checksums) in the memory banks of a device.
/// </summary>
internal class CodedLightPwmWriter : PwmFeatureScript
{
    private static readonly ushort DataStructureRAM = (ushort)ConfigConstants.sb(24);
    private static readonly ushort DataStructureROM1 = (ushort)ConfigConstants.sb(25);
    private static readonly ushort DataStructureROM2 = (ushort)ConfigConstants.sb(26);
    private static readonly byte CalibratedCurrentAddress = (byte)ConfigConstants.sb(27);
    private static readonly byte ReferenceVoltageAddress = (byte)ConfigConstants.sb(28);
    private static readonly byte ConfigurationCrcAddress = (byte)ConfigConstants.sb(29);
    private static readonly byte OffsetCrcAddress = (byte)ConfigConstants.sb(30);

    private const byte StartRamIndex = 4;
    private const byte ValueLength = 2;
    private const byte DutyCycleCount = 10;
    private const byte OffsetTableLength = 50;
    private const byte CrcLength = 1;

    private List<byte> _calculateConfigurationCrc;
    private List<byte> _calculateOffset10To50Crc;
    private List<byte> _calculateOffset60To100Crc;

    /// <summary>
    /// The three CRC accumulators start empty. Each one collects the bytes written to its bank
    /// until the matching reset replaces it.
    /// </summary>
    public CodedLightPwmWriter(CommLayer.ICommunicationManager commManager) : base(commManager)
    {
        _calculateConfigurationCrc = new List<byte>();
        _calculateOffset10To50Crc = new List<byte>();
        _calculateOffset60To100Crc = new List<byte>();
    }

    #region overrides

    /// <summary>
    /// The indexes of the memory banks that will be used.
    /// </summary>
    /// <returns></returns>
    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort> { DataStructureRAM, DataStructureROM1, DataStructureROM2 };
    }

    /// <summary>
    /// Override for the SetDutyCycle method. The duty cycles will be written to the RAM memory bank.
    /// </summary>
    /// <param name="node">Node that represents device that is to apply the settings.</param>
    /// <param name="dutyCycles"></param>
    protected override void ApplyDutyCycles(List<DimmingState> dutyCycles, NetworkNode node)
    {
        byte[] writeToROM;
        byte memoryBankIndex;

        UnlockMemoryBank(DataStructureRAM, node);

        foreach (var dutyCycle in dutyCycles)
        {
            writeToROM = GetWriteDataToROM(dutyCycle.Level);
            // Percent 10..100 maps to RAM offsets 4, 6, ... 22: two bytes per level from
            // StartRamIndex. For 30% this is 4 + (3-1)*2 = 8. A Percent below 10 gives a negative
            // offset that wraps when cast to byte.
            memoryBankIndex = (byte)(StartRamIndex + ((dutyCycle.Percent / 10) - 1) * ValueLength);

            // The configuration CRC is built from bytes in the order they are written. Duty
            // cycles, calibrated current and reference voltage must reach the device in the same
            // order for the stored CRC to match.
            _calculateConfigurationCrc.AddRange(writeToROM);

            WriteMemoryBank(DataStructureRAM, memoryBankIndex, writeToROM, node);
        }

        LockMemoryBank(DataStructureRAM, node);
    }

    /// <summary>
    /// Sends command to read out the duty cycles from the RAM memory bank.
    /// </summary>
    /// <param name="node">Node that represents device that to send the command to.</param>
    protected override void ReadDutyCycles(NetworkNode node)
    {
        ReadMemoryBank(DataStructureRAM, StartRamIndex, DutyCycleCount * ValueLength, DutyCyclesReadOut, node);
    }

    /// <summary>
    /// Writes the offset tables. Tables up to 50% go to the first ROM memory bank, the others to the second one.
    /// </summary>
    /// <param name="offsets">The offset tables that will be written.</param>
    /// <param name="node">Node that represents device that is to apply the settings.</param>
    protected override void ApplyOffsets(List<CodedLightTable> offsets, NetworkNode node)
    {
        byte memoryBankIndex;

        // Only the last table's Percent picks the bank, so every table in one call must lie on the
        // same side of 50%. A mixed list is written entirely into one bank with wrong offsets.
        if (offsets.Last().Percent <= OffsetTableLength)
        {
            UnlockMemoryBank(DataStructureROM1, node);

            foreach (var offset in offsets)
            {
                // Each percent owns a 50-byte block (5 channels x 5 values x 2 bytes) starting at
                // 4. For 30% this is 4 + 2*50 = 104, and 50% starts at 204, which still fits in a
                // byte.
                memoryBankIndex = (byte)(StartRamIndex + ((offset.Percent / 10) - 1) * OffsetTableLength);

                WriteOffsetMemoryBank(offset.Channel0, memoryBankIndex, DataStructureROM1, node);
                // Channels sit 10 bytes apart because each channel holds five 2-byte values.
                WriteOffsetMemoryBank(offset.Channel1, (byte)(memoryBankIndex + 10), DataStructureROM1, node);
                WriteOffsetMemoryBank(offset.Channel2, (byte)(memoryBankIndex + 20), DataStructureROM1, node);
                WriteOffsetMemoryBank(offset.Channel3, (byte)(memoryBankIndex + 30), DataStructureROM1, node);
                WriteOffsetMemoryBank(offset.Channel4, (byte)(memoryBankIndex + 40), DataStructureROM1, node);
            }

            LockMemoryBank(DataStructureROM1, node);
            return;
        }

        UnlockMemoryBank(DataStructureROM2, node);

        foreach (var offset in offsets)
        {
            // The second bank restarts its blocks at 4, so 60% maps to 4 and 100% to 4 + 4*50 =
            // 204. This is the same layout as the first bank, shifted by five levels.
            memoryBankIndex = (byte)(StartRamIndex + ((offset.Percent / 10) - 6) * OffsetTableLength);

            WriteOffsetMemoryBank(offset.Channel0, memoryBankIndex, DataStructureROM2, node);
            WriteOffsetMemoryBank(offset.Channel1, (byte)(memoryBankIndex + 10), DataStructureROM2, node);
            WriteOffsetMemoryBank(offset.Channel2, (byte)(memoryBankIndex + 20), DataStructureROM2, node);
            WriteOffsetMemoryBank(offset.Channel3, (byte)(memoryBankIndex + 30), DataStructureROM2, node);
            WriteOffsetMemoryBank(offset.Channel4, (byte)(memoryBankIndex + 40), DataStructureROM2, node);
        }

        LockMemoryBank(DataStructureROM2, node);
    }

    /// <summary>
    /// Sends command to read out the offsets of the given percentage (10% to 50%).
    /// </summary>
    /// <param name="node">Node that represents device that to send the command to.</param>
    /// <param name="percent">Percentage offset to be read out.</param>
    protected override void ApplyOffsetPercent(NetworkNode node, int percent)
    {
        // Percent values without a case below send no read, so the computed offset is simply
        // unused.
        var memoryBankIndex = (byte)(StartRamIndex + ((percent / 10) - 1) * OffsetTableLength);

        // Each percent has its own read-out callback because the reply carries no percent. The
        // callback is what labels the 50 bytes with their level.
        switch (percent)
        {
            case 10:
                ReadMemoryBank(DataStructureROM1, memoryBankIndex, OffsetTableLength, OffsetDataReadOut, node);
                break;

            case 20:
                ReadMemoryBank(DataStructureROM1, memoryBankIndex, OffsetTableLength, OffsetDataReadOut20Percent, node);
                break;

            case 30:
                ReadMemoryBank(DataStructureROM1, memoryBankIndex, OffsetTableLength, OffsetDataReadOut30Percent, node);
                break;

            case 40:
                ReadMemoryBank(DataStructureROM1, memoryBankIndex, OffsetTableLength, OffsetDataReadOut40Percent, node);
                break;

            case 50:
                ReadMemoryBank(DataStructureROM1, memoryBankIndex, OffsetTableLength, OffsetDataReadOut50Percent, node);
                break;
        }
    }

    /// <summary>
    /// Sends command to read out the offsets of the given percentage (60% to 100%).
    /// </summary>
    /// <param name="node">Node that represents device that to send the command to.</param>
    /// <param name="percent">Percentage offset to be read out.</param>
    protected override void ApplyHighOffsetPercent(NetworkNode node, int percent)
    {
        // The offset is computed the same way as in WriteOffsetTables, so read and write addresses
        // stay in step.
        var memoryBankIndex = (byte)(StartRamIndex + ((percent / 10) - 6) * OffsetTableLength);

        switch (percent)
        {
            case 60:
                ReadMemoryBank(DataStructureROM2, memoryBankIndex, OffsetTableLength, OffsetDataReadOut60Percent, node);
                break;

            case 70:
                ReadMemoryBank(DataStructureROM2, memoryBankIndex, OffsetTableLength, OffsetDataReadOut70Percent, node);
                break;

            case 80:
                ReadMemoryBank(DataStructureROM2, memoryBankIndex, OffsetTableLength, OffsetDataReadOut80Percent, node);
                break;

            case 90:
                ReadMemoryBank(DataStructureROM2, memoryBankIndex, OffsetTableLength, OffsetDataReadOut90Percent, node);
                break;

            case 100:
                ReadMemoryBank(DataStructureROM2, memoryBankIndex, OffsetTableLength, OffsetDataReadOut100Percent, node);
                break;
        }
    }

    /// <summary>
    /// Writes the calibrated current to the RAM memory bank.
    /// </summary>
    /// <param name="data">The value that will be written.</param>
    /// <param name="node">Node that represents device that is to apply the settings.</param>
    protected override void ApplyCalibratedCurrent(ushort data, NetworkNode node)
    {
        var writeToROM = GetWriteDataToROM(data);

        // This value adds to the same configuration CRC as the duty cycles. ApplyConfigurationCrc
        // must run after every contributing write, or the stored CRC will not cover it.
        _calculateConfigurationCrc.AddRange(writeToROM);

        UnlockMemoryBank(DataStructureRAM, node);
        WriteMemoryBank(DataStructureRAM, CalibratedCurrentAddress, writeToROM, node);
        LockMemoryBank(DataStructureRAM, node);
    }

    /// <summary>
    /// Sends command to read out the calibrated current.
    /// </summary>
    /// <param name="node">Node that represents device that to send the command to.</param>
    protected override void ReadCalibratedCurrent(NetworkNode node)
    {
        ReadMemoryBank(DataStructureRAM, CalibratedCurrentAddress, ValueLength, CalibratedCurrentReadOut, node);
    }

    /// <summary>
    /// Writes the reference voltage to the RAM memory bank.
    /// </summary>
    /// <param name="data">The value that will be written.</param>
    /// <param name="node">Node that represents device that is to apply the settings.</param>
    protected override void ApplyReferenceVoltage(ushort data, NetworkNode node)
    {
        var writeToROM = GetWriteDataToROM(data);

        _calculateConfigurationCrc.AddRange(writeToROM);

        UnlockMemoryBank(DataStructureRAM, node);
        WriteMemoryBank(DataStructureRAM, ReferenceVoltageAddress, writeToROM, node);
        LockMemoryBank(DataStructureRAM, node);
    }

    /// <summary>
    /// Sends command to read out the reference voltage.
    /// </summary>
    /// <param name="node">Node that represents device that to send the command to.</param>
    protected override void ReadReferenceVoltage(NetworkNode node)
    {
        ReadMemoryBank(DataStructureRAM, ReferenceVoltageAddress, ValueLength, ReferenceVoltageReadOut, node);
    }

    /// <summary>
    /// Sends command to read out the crc of the RAM memory bank.
    /// </summary>
    /// <param name="node">Node that represents device that to send the command to.</param>
    protected override void ReadConfigurationCrc(NetworkNode node)
    {
        ReadMemoryBank(DataStructureRAM, ConfigurationCrcAddress, CrcLength, ConfigurationCrcReadOut, node);
    }

    protected override void ResetConfigurationCrc()
    {
        // A new list is assigned rather than cleared. Bytes gathered before a reset never reach
        // the next CRC.
        _calculateConfigurationCrc = new List<byte>();
    }

    /// <summary>
    /// Calculates the crc of the data written to the RAM memory bank and writes it.
    /// </summary>
    /// <param name="node">Node that represents device that is to apply the settings.</param>
    protected override void ApplyConfigurationCrc(NetworkNode node)
    {
        // The CRC covers only the bytes gathered since the last reset, in write order, and not
        // whatever else the RAM bank holds. An empty list still produces and writes a CRC.
        var crc = Calculation.Calculate8BitPolynomialCrcWithInversedOutput(_calculateConfigurationCrc.ToArray());

        UnlockMemoryBank(DataStructureRAM, node);
        WriteMemoryBank(DataStructureRAM, ConfigurationCrcAddress, new[] { crc }, node);
        LockMemoryBank(DataStructureRAM, node);
    }

    /// <summary>
    /// Sends command to read out the crc of the first ROM memory bank.
    /// </summary>
    /// <param name="node">Node that represents device that to send the command to.</param>
    protected override void ReadOffset10To50Crc(NetworkNode node)
    {
        ReadMemoryBank(DataStructureROM1, OffsetCrcAddress, CrcLength, Offset10To50CrcReadOut, node);
    }

    protected override void ResetOffset10To50Crc()
    {
        _calculateOffset10To50Crc = new List<byte>();
    }

    /// <summary>
    /// Calculates the crc of the data written to the first ROM memory bank and writes it.
    /// </summary>
    /// <param name="node">Node that represents device that is to apply the settings.</param>
    protected override void ApplyOffset10To50Crc(NetworkNode node)
    {
        // This covers only the offset bytes collected through WriteOffsetMemoryBank for the first
        // ROM bank, in the order they were written.
        var crc = Calculation.Calculate8BitPolynomialCrcWithInversedOutput(_calculateOffset10To50Crc.ToArray());

        UnlockMemoryBank(DataStructureROM1, node);
        WriteMemoryBank(DataStructureROM1, OffsetCrcAddress, new[] { crc }, node);
        LockMemoryBank(DataStructureROM1, node);
    }

    /// <summary>
    /// Sends command to read out the crc of the second ROM memory bank.
    /// </summary>
    /// <param name="node">Node that represents device that to send the command to.</param>
    protected override void ReadOffset60To100Crc(NetworkNode node)
    {
        ReadMemoryBank(DataStructureROM2, OffsetCrcAddress, CrcLength, Offset60To100CrcReadOut, node);
    }

    protected override void ResetOffset60To100Crc()
    {
        _calculateOffset60To100Crc = new List<byte>();
    }

    /// <summary>
    /// Calculates the crc of the data written to the second ROM memory bank and writes it.
    /// </summary>
    /// <param name="node">Node that represents device that is to apply the settings.</param>
    protected override void ApplyOffset60To100Crc(NetworkNode node)
    {
        // This covers only the offset bytes collected for the second ROM bank since the last
        // ResetOffset60To100Crc.
        var crc = Calculation.Calculate8BitPolynomialCrcWithInversedOutput(_calculateOffset60To100Crc.ToArray());

        UnlockMemoryBank(DataStructureROM2, node);
        WriteMemoryBank(DataStructureROM2, OffsetCrcAddress, new[] { crc }, node);
        LockMemoryBank(DataStructureROM2, node);
    }

    #endregion

    #region util methods

    /// <summary>
    /// Decomposes a value into two bytes.
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    private static byte[] GetWriteDataToROM(ushort data)
    {
        // Values are stored big-endian, high byte first. For example, 1000 (0x03E8) becomes {
        // 0x03, 0xE8 }, and the read-out methods rebuild it the same way.
        var messageData = new byte[ValueLength];

        // decomposes into two bytes.
        messageData[0] = (byte)(data >> 8);
        messageData[1] = (byte)(data & 0xFF);

        return messageData;
    }

    /// <summary>
    /// Decomposes the data and writes it to the memory bank.
    /// </summary>
    /// <param name="data">The short values that will be written.</param>
    /// <param name="address">The static address for the memory bank.</param>
    /// <param name="memoryBank">The index of the memory bank that data is to be written to.</param>
    /// <param name="node"></param>
    private void WriteOffsetMemoryBank(short[] data, byte address, ushort memoryBank, NetworkNode node)
    {
        // just to be sure.
        if (data.Any(s => s < 0 || s > 1000))
            throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, "short[]", "0-1000"));

        // The method reads only data[0..4], so the array needs at least five entries. A shorter
        // array throws IndexOutOfRangeException, and extra entries are ignored.
        var writeToROM = new byte[10];

        // decomposes each data value within the array into two bytes.
        writeToROM[0] = (byte)(data[0] >> 8);
        writeToROM[1] = (byte)(data[0] & 0xFF);

        writeToROM[2] = (byte)(data[1] >> 8);
        writeToROM[3] = (byte)(data[1] & 0xFF);

        writeToROM[4] = (byte)(data[2] >> 8);
        writeToROM[5] = (byte)(data[2] & 0xFF);

        writeToROM[6] = (byte)(data[3] >> 8);
        writeToROM[7] = (byte)(data[3] & 0xFF);

        writeToROM[8] = (byte)(data[4] >> 8);
        writeToROM[9] = (byte)(data[4] & 0xFF);

        // saves crc for memory bank.
        if (memoryBank == DataStructureROM1)
            _calculateOffset10To50Crc.AddRange(writeToROM);

        if (memoryBank == DataStructureROM2)
            _calculateOffset60To100Crc.AddRange(writeToROM);

        // The CRC bytes are recorded before the write, so a write that fails still counts toward
        // the CRC.
        WriteMemoryBank(memoryBank, address, writeToROM, node);
    }

    private void DutyCyclesReadOut(CommunicationMessage message)
    {
        var index = 0;
        var dutyCycles = new List<DimmingState>();

        for (var i = 0; i < DutyCycleCount; i++)
        {
            // The reply must hold 20 bytes (10 levels x 2). Byte pairs are rebuilt high byte
            // first, matching GetWriteDataToROM.
            var level = (ushort)((message.Data[index] << 8) + message.Data[index + 1]);

            // Slot i maps back to the percent 10*(i+1). This is the inverse of the offset formula
            // in SetDutyCycle.
            dutyCycles.Add(new DimmingState((byte)(i * 10 + 10)) { Level = level });

            index += ValueLength;
        }

        AddDutyCycleRows(dutyCycles);
    }

    private void OffsetDataReadOut(CommunicationMessage message)
    {
        var data = ReadOffsetOut(message, 10);

        AddOffsetRows(CodedLightPwm.PwmOffsets10Percent, data);
    }

    private void OffsetDataReadOut20Percent(CommunicationMessage message)
    {
        var data = ReadOffsetOut(message, 20);

        AddOffsetRows(CodedLightPwm.PwmOffsets20Percent, data);
    }

    private void OffsetDataReadOut30Percent(CommunicationMessage message)
    {
        var data = ReadOffsetOut(message, 30);

        AddOffsetRows(CodedLightPwm.PwmOffsets30Percent, data);
    }

    private void OffsetDataReadOut40Percent(CommunicationMessage message)
    {
        var data = ReadOffsetOut(message, 40);

        AddOffsetRows(CodedLightPwm.PwmOffsets40Percent, data);
    }

    private void OffsetDataReadOut50Percent(CommunicationMessage message)
    {
        var data = ReadOffsetOut(message, 50);
        
        AddOffsetRows(CodedLightPwm.PwmOffsets50Percent, data);
    }

    private void OffsetDataReadOut60Percent(CommunicationMessage message)
    {
        var data = ReadOffsetOut(message, 60);

        AddOffsetRows(CodedLightPwm.PwmOffsets60Percent, data);
    }

    private void OffsetDataReadOut70Percent(CommunicationMessage message)
    {
        var data = ReadOffsetOut(message, 70);

        AddOffsetRows(CodedLightPwm.PwmOffsets70Percent, data);
    }

    private void OffsetDataReadOut80Percent(CommunicationMessage message)
    {
        var data = ReadOffsetOut(message, 80);
        
        AddOffsetRows(CodedLightPwm.PwmOffsets80Percent, data);
    }

    private void OffsetDataReadOut90Percent(CommunicationMessage message)
    {
        var data = ReadOffsetOut(message, 90);

        AddOffsetRows(CodedLightPwm.PwmOffsets90Percent, data);
    }

    private void OffsetDataReadOut100Percent(CommunicationMessage message)
    {
        var data = ReadOffsetOut(message, 100);
        
        AddOffsetRows(CodedLightPwm.PwmOffsets100Percent, data);
    }

    private CodedLightTable ReadOffsetOut(CommunicationMessage message, int percent)
    {
        // The message data is the 50-byte block for one percent. The five channels start at 0, 10,
        // 20, 30 and 40, matching the write layout.
        short[] channel0, channel1, channel2, channel3, channel4;

        var index = 0;

        // read out the first channel.
        channel0 = ReadMemoryBankInformation(message, index);

        // read out the second channel.
        channel1 = ReadMemoryBankInformation(message, index + 10);

        // read out the third channel.
        channel2 = ReadMemoryBankInformation(message, index + 20);

        // read out the fourth channel.
        channel3 = ReadMemoryBankInformation(message, index + 30);

        // read out the fifth channel.
        channel4 = ReadMemoryBankInformation(message, index + 40);

        // The percent comes from the callback, not from the message.
        return new CodedLightTable((byte)percent)
        {
            Channel0 = channel0,
            Channel1 = channel1,
            Channel2 = channel2,
            Channel3 = channel3,
            Channel4 = channel4
        };
    }

    /// <summary>
    /// Reads out five values of two bytes each from the message and returns them as short values.
    /// </summary>
    /// <param name="message"></param>
    /// <param name="index">The index (beginning of the data message)</param>
    /// <returns></returns>
    private short[] ReadMemoryBankInformation(CommunicationMessage message, int index)
    {
        // There are five big-endian values per channel, so index + 9 must lie within message.Data.
        // Values stay within 0..1000, so the short cast never turns them negative.
        var read = new short[5];
        var j = 0;
        var i = index;

        while (j < 5)
        {
            // crafting-out the data values of two bytes length and adding them to the values
            read[j] = (short)((message.Data[i] << 8) + message.Data[i + 1]);

            i += 2;
            j ++;
        }

        return read;
    }

    private void ReferenceVoltageReadOut(CommunicationMessage message)
    {
        // The reply is the two bytes at ReferenceVoltageAddress, high byte first.
        var read = (ushort)((message.Data[0] << 8) + message.Data[1]);

        AddReferenceVoltageRow(read);
    }

    private void CalibratedCurrentReadOut(CommunicationMessage message)
    {
        var read = (ushort)((message.Data[0] << 8) + message.Data[1]);
        AddCalibratedCurrentRow(read);
    }

    private void ConfigurationCrcReadOut(CommunicationMessage message)
    {
        // The CRC is a single byte (CrcLength).
        AddConfigurationCrcRow(message.Data[0]);
    }

    private void Offset10To50CrcReadOut(CommunicationMessage message)
    {
        AddOffset10To50CrcRow(message.Data[0]);
    }

    private void Offset60To100CrcReadOut(CommunicationMessage message)
    {
        AddOffset60To100CrcRow(message.Data[0]);
    }
    
    #endregion
}
