/*
 * Reads and writes five one-byte FCC test settings, plus a configuration checksum, in one memory
 * bank of a network node. It does this by overriding read, reply-handler and write hooks from a
 * memory-bank device base. Every reply handler and every write stores the byte it handles in a
 * dictionary keyed by register, so the dictionary holds the last known value of each setting.
 * Writing the checksum computes it from those cached values. Settings that were never read or
 * written therefore enter the calculation as the zero set in the constructor. Every write unlocks
 * the bank, writes one byte and locks it again.
 */
using CommLayer;
using CommLayerInterface;
using NetworkLayout;
using System.Collections.Generic;
using System.Linq;
using Utility;

internal class FccTestDevice : MemoryBankDevice
{
    public FccTestDevice(ICommunicationManager commManager)
        : base(commManager)
    {
        // Seeds the five settings with zero and fixes the set of keys that feed the checksum. The
        // checksum register itself is not a key, so its own value never enters the calculation.
        // Later assignments only replace values, so the dictionary always keeps exactly these five
        // entries.
        _writeValuesForCrcCalculation = new Dictionary<byte, byte>()
        {
            { RegisterDefinition.EnabledFcc, 0 },
            { RegisterDefinition.FccTestNumber, 0 },
            { RegisterDefinition.ZigbeeChannel, 0 },
            { RegisterDefinition.TxPower, 0 },
            { RegisterDefinition.LightLevel, 0 },
        };
    }

    public override List<ushort> UsedMemoryBanks()
    {
        // Only the FCC bank is reported as used by this device.
        return new List<ushort>() { Consts.FccMemoryBank };
    }

    protected override void ReadFccEnabled(NetworkNode node)
    {
        // The reply is delivered to ProcessFccEnabledMessage, which takes the byte at the
        // single-payload index.
        ReadMemoryBank(Consts.FccMemoryBank, RegisterDefinition.EnabledFcc, Consts.UpdateMemoryBank, ProcessFccEnabledMessage, node);
    }

    protected override void ProcessFccEnabledMessage(CommunicationMessage message)
    {
        // Any byte other than EnableFccTest reads as disabled, but the raw byte, not the bool, is
        // what gets cached for the checksum.
        bool enabledFcc = message.Data[Consts.IndexToExtractDataFromSinglePayLoad] == Consts.EnableFccTest;

        // Caching before raising the completion means anything triggered by the completion already
        // sees the new value.
        _writeValuesForCrcCalculation[RegisterDefinition.EnabledFcc] = message.Data[Consts.IndexToExtractDataFromSinglePayLoad];
        OnReadEnabledFccComplete(enabledFcc);
    }

    protected override void WriteFccEnabled(bool enabledFcc, NetworkNode node)
    {
        // True maps to EnableFccTest and false to DisableFccTest, so the cache only ever holds one
        // of these two bytes from this path.
        byte valueToWrite = enabledFcc ? Consts.EnableFccTest : Consts.DisableFccTest;

        // The cache is updated before the write is sent and is not rolled back, because
        // WriteFccConfiguration reports no outcome.
        _writeValuesForCrcCalculation[RegisterDefinition.EnabledFcc] = valueToWrite;
        WriteFccConfiguration(RegisterDefinition.EnabledFcc, valueToWrite, node);
    }

    protected override void ReadFccTestId(NetworkNode node)
    {
        ReadMemoryBank(Consts.FccMemoryBank, RegisterDefinition.FccTestNumber, Consts.UpdateMemoryBank, OnFccTestIdRead, node);
    }

    protected override void OnFccTestIdRead(CommunicationMessage message)
    {
        _writeValuesForCrcCalculation[RegisterDefinition.FccTestNumber] = message.Data[Consts.IndexToExtractDataFromSinglePayLoad];
        OnReadTestIdComplete(message.Data[Consts.IndexToExtractDataFromSinglePayLoad]);
    }

    protected override void WriteFccTestId(byte fccTestId, NetworkNode node)
    {
        _writeValuesForCrcCalculation[RegisterDefinition.FccTestNumber] = fccTestId;
        WriteFccConfiguration(RegisterDefinition.FccTestNumber, fccTestId, node);
    }

    protected override void ReadZigbeeChannel(NetworkNode node)
    {
        ReadMemoryBank(Consts.FccMemoryBank, RegisterDefinition.ZigbeeChannel, Consts.UpdateMemoryBank, OnZigbeeChannelRead, node);
    }

    protected override void OnZigbeeChannelRead(CommunicationMessage message)
    {
        _writeValuesForCrcCalculation[RegisterDefinition.ZigbeeChannel] = message.Data[Consts.IndexToExtractDataFromSinglePayLoad];
        OnReadZigbeeChannelComplete(message.Data[Consts.IndexToExtractDataFromSinglePayLoad]);
    }

    protected override void WriteZigbeeChannel(byte zigbeeChannel, NetworkNode node)
    {
        _writeValuesForCrcCalculation[RegisterDefinition.ZigbeeChannel] = zigbeeChannel;
        WriteFccConfiguration(RegisterDefinition.ZigbeeChannel, zigbeeChannel, node);
    }

    protected override void ReadTxPower(NetworkNode node)
    {
        ReadMemoryBank(Consts.FccMemoryBank, RegisterDefinition.TxPower, Consts.UpdateMemoryBank, OnTxPowerRead, node);
    }

    protected override void OnTxPowerRead(CommunicationMessage message)
    {
        _writeValuesForCrcCalculation[RegisterDefinition.TxPower] = message.Data[Consts.IndexToExtractDataFromSinglePayLoad];
        OnReadTxPowerComplete(message.Data[Consts.IndexToExtractDataFromSinglePayLoad]);
    }

    protected override void WriteTxPower(byte txPower, NetworkNode node)
    {
        _writeValuesForCrcCalculation[RegisterDefinition.TxPower] = txPower;
        WriteFccConfiguration(RegisterDefinition.TxPower, txPower, node);
    }

    protected override void ReadLightLevel(NetworkNode node)
    {
        ReadMemoryBank(Consts.FccMemoryBank, RegisterDefinition.LightLevel, Consts.UpdateMemoryBank, OnLightLevelRead, node);
    }

    protected override void OnLightLevelRead(CommunicationMessage message)
    {
        _writeValuesForCrcCalculation[RegisterDefinition.LightLevel] = message.Data[Consts.IndexToExtractDataFromSinglePayLoad];
        OnReadLightLevelComplete(message.Data[Consts.IndexToExtractDataFromSinglePayLoad]);
    }

    protected override void WriteLightLevel(byte lightLevel, NetworkNode node)
    {
        _writeValuesForCrcCalculation[RegisterDefinition.LightLevel] = lightLevel;
        WriteFccConfiguration(RegisterDefinition.LightLevel, lightLevel, node);
    }

    protected override void ReadChecksum(NetworkNode node)
    {
        // The checksum read is passed through to listeners and, unlike the settings, is not
        // cached.
        ReadMemoryBank(Consts.FccMemoryBank, RegisterDefinition.ConfigurationCheckSum, Consts.UpdateMemoryBank, OnChecksumRead, node);
    }

    protected override void OnChecksumRead(CommunicationMessage message)
    {
        OnConfigurationCheckSumComplete(message.Data[Consts.IndexToExtractDataFromSinglePayLoad]);
    }

    protected override void WriteCrcChecksum(NetworkNode node)
    {
        // Recomputed on each call from the five cached values in the dictionary's enumeration
        // order, so it reflects whatever was last read or written.
        byte checksum = Calculation.CalculateCheckSum(_writeValuesForCrcCalculation.Values.ToArray());
        WriteFccConfiguration(RegisterDefinition.ConfigurationCheckSum, checksum, node);
    }

    private void WriteFccConfiguration(byte addressToWriteTo, byte valueToWrite, NetworkNode node)
    {
        // The unlock has to come before the write, and the lock follows it, so the bank is left
        // locked after each single-byte update.
        UnlockMemoryBank(Consts.FccMemoryBank, node);
        WriteMemoryBank(Consts.FccMemoryBank, addressToWriteTo, new byte[] { valueToWrite }, node);
        LockMemoryBank(Consts.FccMemoryBank, node);
    }
}
