/*
 * Reads and writes the UART settings held in one memory bank. A 28-byte read from address 4 is
 * unpacked by StoreResponse into the base class tables. A write unlocks the bank, writes the bytes
 * from address 4 and locks it again.
 */
using System.Collections.Generic;
using CommLayer;
using CommLayerInterface;
using NetworkLayout;
using Utility;

class UARTMemoryFeature : UARTFeatureBase
{
    private const ushort FEATURE_MB = 0xC10D;
    private const byte FIRST_ADDRESS = 4;
    private const byte NUMBER_OF_BYTES = 28;

    private const int FIRST_BYTE_SHIFT = 8;

    private const byte NUMBER_MIN_CHANNELS = 1;
    private const byte NUMBER_MAX_CHANNELS = 6;

    public UARTMemoryFeature(ICommunicationManager commManager)
        : base(commManager)
    {
    }

    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort>() { FEATURE_MB };
    }

    protected override void GetValues(NetworkNode node)
    {
        // StoreResponse is passed as the callback that receives the read reply.
        ReadMemoryBank(FEATURE_MB, FIRST_ADDRESS, NUMBER_OF_BYTES, StoreResponse, node);
    }

    protected override void WriteValues(byte[] values, NetworkNode node)
    {
        // Unlock, write and lock run in this order so that the write happens between the unlock
        // and the lock.
        UnlockMemoryBank(FEATURE_MB, node);
        WriteMemoryBank(FEATURE_MB, FIRST_ADDRESS, values, node);
        LockMemoryBank(FEATURE_MB, node);
    }

    /// <summary>
    /// Bytes 0 to 3 fill the four single-value tables; bytes 4 to 27 form six 4-byte channel
    /// blocks.
    /// </summary>
    protected void StoreResponse(CommunicationMessage message)
    {
        FeatureData[FeatureSet.UART.NumberOfActiveChannels].Rows.Add(new object[] { message.Data[0] });
        FeatureData[FeatureSet.UART.ControlProtocol].Rows.Add(new object[] { message.Data[1] });
        FeatureData[FeatureSet.UART.FailureDetectionTimeout].Rows.Add(new object[] { message.Data[2] });
        FeatureData[FeatureSet.UART.SlaveAddress].Rows.Add(new object[] { message.Data[3] });

        int currentByte, currentCounter;

        // currentByte steps 4, 8, ..., 24 while currentCounter steps 1, 5, ..., 21, so the loop
        // runs six times and its last block reads bytes 24 to 27, the end of the 28-byte read.
        for (currentByte = 4, currentCounter = 1; currentCounter < 25; currentByte += 4, currentCounter += 4)
        {
            int master = message.Data[currentByte];
            int polling = message.Data[currentByte + 1];
            // The last two bytes of a block form a big-endian 16-bit value: bytes 0x01 and 0x2C
            // give (1 << 8) + 44 = 300.
            int deatlockTimeout = (message.Data[currentByte + 2] << FIRST_BYTE_SHIFT) + message.Data[currentByte + 3];

            // Each counter value picks one channel table, from 1 for channel one up to 21 for
            // channel six. The three values are added by position into that table's columns.
            switch (currentCounter)
            {
                case 1:
                    FeatureData[FeatureSet.UART.ChannelOneSettings].Rows.Add(new object[] { master, polling, deatlockTimeout });
                    break;
                case 5:
                    FeatureData[FeatureSet.UART.ChannelTwoSettings].Rows.Add(new object[] { master, polling, deatlockTimeout });
                    break;
                case 9:
                    FeatureData[FeatureSet.UART.ChannelThreeSettings].Rows.Add(new object[] { master, polling, deatlockTimeout });
                    break;
                case 13:
                    FeatureData[FeatureSet.UART.ChannelFourSettings].Rows.Add(new object[] { master, polling, deatlockTimeout });
                    break;
                case 17:
                    FeatureData[FeatureSet.UART.ChannelFiveSettings].Rows.Add(new object[] { master, polling, deatlockTimeout });
                    break;
                case 21:
                    FeatureData[FeatureSet.UART.ChannelSixSettings].Rows.Add(new object[] { master, polling, deatlockTimeout });
                    break;
                default:
                    break;
            }
        }
    }
}
