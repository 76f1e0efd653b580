/*
 * Reads and writes two per-channel settings blocks kept in one memory bank of a network node. A
 * read passes a start offset, a length and a channel-specific callback to the base ReadMemoryBank
 * method. The callback turns the reply bytes into rows of that channel's FeatureData table. A
 * write places the bank write between an unlock call and a lock call. Both channels share the bank
 * and the row layout, and differ only in their offset and target table.
 */
using CommLayer;
using CommLayerInterface;
using NetworkLayout;
using System;
using System.Data;
using System.Collections.Generic;
using Utility;

internal class ChannelSettingsLoader  : DaliLightSettingsScript  {
    /// <summary>
    /// This is the only bank the class reads or writes, and UsedMemoryBanks reports it as such.
    /// </summary>
    private const UInt16 FEATURE_MB = 49416;
    private const Byte FIRST_ADDRESS = 4;
    private const Byte NUMBER_OF_BYTES = 56;

    /// <summary>
    /// Lookup keys of the reply bytes, in the order their rows are added
    /// </summary>
    private static readonly int[] SettingDataKeys = new int[] { 1, 0, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 2, 24, 25, 26, 27, 28 };


    public ChannelSettingsLoader(ICommunicationManager commManager)
        : base(commManager)
    {
    }

    public override List<UInt16> UsedMemoryBanks()
    {
        // The list always holds exactly one entry.
        return new List<UInt16>() { FEATURE_MB };
    }

    /// <summary>
    /// Read ChannelOneSettings
    /// </summary>
    /// <param name="node">Network node</param>
    protected override void ReadChannelOne(NetworkNode node)
    {
        // The reply goes to HandleChannelOneMessage, which fills the channel-one table.
        ReadMemoryBank(FEATURE_MB, (byte)ConfigKeyResolver.nf(6), (byte)ConfigKeyResolver.nf(3), this.HandleChannelOneMessage, node);
    }


    /// <summary>
    /// Read ChannelTwoSettings
    /// </summary>
    /// <param name="node">Network node</param>
    protected override void ReadChannelTwo(NetworkNode node)
    {
        // This uses the same length and bank as ReadChannelOne, with the channel-two offset and
        // handler.
        ReadMemoryBank(FEATURE_MB, (byte)ConfigKeyResolver.nf(33), (byte)ConfigKeyResolver.nf(3), HandleChannelTwoMessage, node);
    }

    /// <summary>
    /// Write ChannelOneSettings
    /// </summary>
    /// <param name="values">Array of values to be write</param>
    /// <param name="node">Network node</param>
    protected override void WriteChannelOne(byte[] values, NetworkNode node)
    {
        // The calls must run as unlock, then write, then lock on the same bank. There is no
        // try/finally, so if WriteMemoryBank throws, LockMemoryBank is not reached.
        UnlockMemoryBank(FEATURE_MB, node);
        WriteMemoryBank(FEATURE_MB, (byte)ConfigKeyResolver.nf(6), values, node);
        LockMemoryBank(FEATURE_MB, node);
    }

    /// <summary>
    /// Write ChannelTwoSettings
    /// </summary>
    /// <param name="values">Array of values to be write</param>
    /// <param name="node">Network node</param>
    protected override void WriteChannelTwo(byte[] values, NetworkNode node)
    {
        UnlockMemoryBank(FEATURE_MB, node);
        // The values array is written as given, with no length check at this point.
        WriteMemoryBank(FEATURE_MB, (byte)ConfigKeyResolver.nf(33), values, node);
        LockMemoryBank(FEATURE_MB, node);
    }

    /// <summary>
    /// Read ChannelOneSettings callback
    /// </summary>
    /// <param name="message">Bank`s values</param>
    protected void HandleChannelOneMessage(CommunicationMessage message)
    {
        byte[] address = new byte[ConfigKeyResolver.nf(4)];
        address[ConfigKeyResolver.nf(1)] = message.Data[ConfigKeyResolver.nf(12)];
        address[ConfigKeyResolver.nf(0)] = message.Data[ConfigKeyResolver.nf(13)];

        // BitConverter uses the machine's byte order, so which stored byte becomes the high byte
        // depends on the platform.
        UInt16 addressInt = BitConverter.ToUInt16(address, ConfigKeyResolver.nf(1));

        DataRowCollection rows = this.FeatureData[FeatureSet.Dali102DC.ChannelOneSettings].Rows;
        // One row is appended for each of the 28 SettingDataKeys entries, in array order, so row
        // positions follow that array rather than the reply's byte order. Existing rows are kept,
        // so a second read appends 28 more.
        foreach (int key in SettingDataKeys)
        {
            object[] row = new object[ConfigKeyResolver.nf(0)];
            // Each key is passed through nf before it indexes the reply, and only one cell of the
            // row is set.
            row[ConfigKeyResolver.nf(1)] = message.Data[ConfigKeyResolver.nf(key)];
            rows.Add(row);
        }
    }

    /// <summary>
    /// Read ChannelTwoSettings callback
    /// </summary>
    /// <param name="message">Bank`s values</param>
    protected void HandleChannelTwoMessage(CommunicationMessage message)
    {
        byte[] address = new byte[ConfigKeyResolver.nf(4)];
        address[ConfigKeyResolver.nf(1)] = message.Data[ConfigKeyResolver.nf(12)];
        address[ConfigKeyResolver.nf(0)] = message.Data[ConfigKeyResolver.nf(13)];

        UInt16 addressInt = BitConverter.ToUInt16(address, ConfigKeyResolver.nf(1));

        DataRowCollection rows = this.FeatureData[FeatureSet.Dali102DC.ChannelTwoSettings].Rows;
        // The rows follow the same layout and ordering as in HandleChannelOneMessage, but go into
        // the channel-two table.
        foreach (int key in SettingDataKeys)
        {
            object[] row = new object[ConfigKeyResolver.nf(0)];
            row[ConfigKeyResolver.nf(1)] = message.Data[ConfigKeyResolver.nf(key)];
            rows.Add(row);
        }
    }



}
