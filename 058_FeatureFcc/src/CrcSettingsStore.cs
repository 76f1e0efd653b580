/*
 * Reads and writes single-byte settings of a network node held in memory bank ConfigValues.nv(12),
 * and keeps a local copy of each setting so a checksum over them can be written to the node. Each
 * Read method asks ReadMemoryBank for one address and passes a handler that takes the reply byte,
 * caches it and adds a display row. Each Write method updates the cache first and then writes the
 * byte through WriteCheckSum. WriteCrc computes the checksum from whatever the cache holds at that
 * moment, so settings should be read or written before it is called.
 */
using System.Collections.Generic;
using System.Linq;
using CommLayerInterface;
using CommLayer;
using NetworkLayout;
using Utility;

class CrcSettingsStore : FccTestScript
{
    /// <summary>
    /// Maps each setting's address in the bank to its latest known byte; its values are the
    /// checksum input.
    /// </summary>
    private readonly Dictionary<byte, byte> _writeValuesForCrcCalculation;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="commManager">Communication manager</param>
    public CrcSettingsStore(ICommunicationManager commManager)
        : base(commManager)
    {
        // All five addresses start at ConfigValues.nv(1), and WriteCrc uses that value for any
        // setting not yet read or written.
        _writeValuesForCrcCalculation = new Dictionary<byte, byte>(ConfigValues.nv(2))
        {
            {(byte) ConfigValues.nv(5), (byte) ConfigValues.nv(1)},
            {(byte) ConfigValues.nv(2), (byte) ConfigValues.nv(1)},
            {(byte) ConfigValues.nv(9), (byte) ConfigValues.nv(1)},
            {(byte) ConfigValues.nv(10), (byte) ConfigValues.nv(1)},
            {(byte) ConfigValues.nv(11), (byte) ConfigValues.nv(1)}
        };
    }

    /// <summary>
    /// Used memory banks
    /// </summary>
    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort>
        {
            (ushort) ConfigValues.nv(12)
        };
    }

    protected override void ReadFccEnabled(NetworkNode node)
    {
        // The reply is routed to HandleFccEnabledMessage, which reads the byte at
        // ConfigValues.nv(1) of the message data.
        ReadMemoryBank((ushort)ConfigValues.nv(12), (byte)ConfigValues.nv(5), (byte)ConfigValues.nv(0), 
            HandleFccEnabledMessage, node);
    }

    protected override void HandleFccEnabledMessage(CommunicationMessage message)
    {
        // The flag is true only when the stored byte equals ConfigValues.nv(0); any other byte
        // counts as disabled.
        var enabledFcc = message.Data[ConfigValues.nv(1)] == ConfigValues.nv(0);
        // The raw byte is cached rather than the derived flag, so the checksum uses the node's
        // exact value even when it is neither of the two values WriteFccEnabled writes.
        _writeValuesForCrcCalculation[(byte) ConfigValues.nv(5)] = message.Data[ConfigValues.nv(1)];
        AddFccEnabledRow(enabledFcc);
    }

    protected override void WriteFccEnabled(bool enabledFcc, NetworkNode node)
    {
        // This is the inverse of the check in HandleFccEnabledMessage, so a value written here
        // reads back as the same flag.
        var value = (byte) (enabledFcc ? ConfigValues.nv(0) : ConfigValues.nv(1));

        _writeValuesForCrcCalculation[(byte) ConfigValues.nv(5)] = value;
        WriteCheckSum(node, (byte) ConfigValues.nv(5), value);
    }

    protected override void ReadFccTestId(NetworkNode node)
    {
        ReadMemoryBank((ushort)ConfigValues.nv(12), (byte)ConfigValues.nv(2), (byte)ConfigValues.nv(0),
            HandleFccTestIdMessage, node);
    }

    protected override void HandleFccTestIdMessage(CommunicationMessage message)
    {
        var fccTestId = message.Data[ConfigValues.nv(1)];
        _writeValuesForCrcCalculation[(byte) ConfigValues.nv(2)] = fccTestId;
        AddFccTestIdRow(fccTestId);
    }

    protected override void WriteFccTestId(byte fccTestId, NetworkNode node)
    {
        _writeValuesForCrcCalculation[(byte) ConfigValues.nv(2)] = fccTestId;
        WriteCheckSum(node, (byte)ConfigValues.nv(2), fccTestId);
    }

    protected override void ReadZigbeeChannel(NetworkNode node)
    {
        ReadMemoryBank((ushort)ConfigValues.nv(12), (byte)ConfigValues.nv(9), (byte)ConfigValues.nv(0),
            HandleZigbeeChannelMessage, node);
    }

    protected override void HandleZigbeeChannelMessage(CommunicationMessage message)
    {
        var zigbeeChannel = message.Data[ConfigValues.nv(1)];
        _writeValuesForCrcCalculation[(byte) ConfigValues.nv(9)] = zigbeeChannel;
        AddZigbeeChannelRow(zigbeeChannel);
    }

    protected override void WriteZigbeeChannel(byte zigbeeChannel, NetworkNode node)
    {
        _writeValuesForCrcCalculation[(byte) ConfigValues.nv(9)] = zigbeeChannel;
        WriteCheckSum(node, (byte)ConfigValues.nv(9), zigbeeChannel);
    }

    protected override void ReadTxPower(NetworkNode node)
    {
        ReadMemoryBank((ushort)ConfigValues.nv(12), (byte)ConfigValues.nv(10), (byte)ConfigValues.nv(0),
            HandleTxPowerMessage, node);
    }

    protected override void HandleTxPowerMessage(CommunicationMessage message)
    {
        var txPower = message.Data[ConfigValues.nv(1)];
        _writeValuesForCrcCalculation[(byte) ConfigValues.nv(10)] = txPower;
        AddTxPowerRow(txPower);
    }

    protected override void WriteTxPower(byte txPower, NetworkNode node)
    {
        _writeValuesForCrcCalculation[(byte) ConfigValues.nv(10)] = txPower;
        WriteCheckSum(node, (byte)ConfigValues.nv(10), txPower);
    }

    protected override void ReadLightLevel(NetworkNode node)
    {
        ReadMemoryBank((ushort)ConfigValues.nv(12), (byte)ConfigValues.nv(11), (byte)ConfigValues.nv(0),
            HandleLightLevelMessage, node);
    }

    protected override void HandleLightLevelMessage(CommunicationMessage message)
    {
        var lightLevel = message.Data[ConfigValues.nv(1)];
        _writeValuesForCrcCalculation[(byte) ConfigValues.nv(11)] = lightLevel;
        AddLightLevelRow(lightLevel);
    }

    protected override void WriteLightLevel(byte lightLevel, NetworkNode node)
    {
        _writeValuesForCrcCalculation[(byte) ConfigValues.nv(11)] = lightLevel;
        WriteCheckSum(node, (byte)ConfigValues.nv(11), lightLevel);
    }

    protected override void ReadCrc(NetworkNode node)
    {
        ReadMemoryBank((ushort)ConfigValues.nv(12), (byte)ConfigValues.nv(13), (byte)ConfigValues.nv(0),
            HandleCrcMessage, node);
    }

    protected override void HandleCrcMessage(CommunicationMessage message)
    {
        // The checksum byte is only shown and is not cached, because its address is not one of the
        // checksum inputs.
        var checkSum = message.Data[ConfigValues.nv(1)];
        AddCrcRow(checkSum);
    }

    protected override void WriteCrc(NetworkNode node)
    {
        // The keys are not part of the input; only the cached bytes are passed to the calculation,
        // in the order the dictionary returns them.
        var crc = Calculation.CalculateCheckSum(_writeValuesForCrcCalculation.Values.ToArray());
        WriteCheckSum(node, (byte)ConfigValues.nv(13), crc);
    }

    private void WriteCheckSum(NetworkNode node, byte addressToWriteTo, byte valueToWrite)
    {
        // The bank is unlocked for each single-byte write and locked again afterwards, so every
        // setting write and the checksum write repeat this sequence.
        UnlockMemoryBank((ushort) ConfigValues.nv(12), node);

        // The value goes at index ConfigValues.nv(1), the same index the handlers read from
        // replies, so written and read data use the same position.
        var data = new byte[ConfigValues.nv(0)];
        data[ConfigValues.nv(1)] = valueToWrite;
        WriteMemoryBank((ushort) ConfigValues.nv(12), addressToWriteTo, data, node);

        LockMemoryBank((ushort) ConfigValues.nv(12), node);
    }
}
