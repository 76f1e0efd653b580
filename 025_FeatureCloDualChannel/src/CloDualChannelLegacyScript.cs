/*
 * Reads and writes a two-channel dimming feature in one memory bank of a network node. It
 * overrides every read, write and handler method of CloDualChannelScriptV1, using its own bank,
 * enabled address and size rule. Each read names HandleEnabledData or HandleValuesData as the
 * callback that turns the returned bytes into FeatureData rows. Each write builds a byte buffer
 * and sends it between an unlock and a lock of the same bank. The values block is one
 * active-channel count byte, then time and dim-level byte pairs for channel one and then channel
 * two.
 */
using FeatureGenerics;
using System;
using System.Collections.Generic;
using NetworkLayout;
using CommLayer;

using CommLayerInterface;

using Utility;

using FeatureClo;

using FeatureCloDualChannel;

internal class CloDualChannelLegacyScript : CloDualChannelScriptV1
{
    /// <summary>
    /// Evaluates to 0xC102, a different bank from the 0xC104 that the base class uses.
    /// </summary>
    private const ushort FEATURE_MB = 0xC000 + 0x102;
    private const byte ENABLED_ADDR = 0x22;
    private const byte DIM_VALUES_ADDR = 0x05;

    private const byte NUMBER_MIN_CHANNELS = 0x01;
    private const byte NUMBER_MAX_CHANNELS = 0x06;

    private const int FIRST_BYTE_SHIFT = 0x08;

    public CloDualChannelLegacyScript(ICommunicationManager commManager)
        : base(commManager)
    {
    }

    public override List<ushort> UsedMemoryBanks() 
    { 
        return new List<ushort>
        {
            FEATURE_MB
        };
    }

    protected override void ReadEnabledData(NetworkNode node) 
    { 
        ReadMemoryBank(FEATURE_MB,
            ENABLED_ADDR,
            0x01,
            HandleEnabledData,
            node);
    }

    protected override void WriteEnabledData(bool enabled, NetworkNode node) 
    { 
        byte[] data = new byte[1];
        // The flag is stored as a single byte: 0x01 for on and 0x00 for off.
        byte powerOn = (byte)((enabled == true) ? 0x01 : 0x00);
        data[0] = powerOn;

        // The bank is unlocked only for this one write and locked again right after it.
        UnlockMemoryBank(FEATURE_MB, node);
        WriteMemoryBank(FEATURE_MB, ENABLED_ADDR, data, node);
        LockMemoryBank(FEATURE_MB, node);
    }

    protected override void ReadValuesData(NetworkNode node, int numberOfChannels)
    {
        // One header byte plus two bytes per entry; for example, two channels give a length of
        // four times ConfigValues.ld(4), plus one.
        byte size = (byte)(numberOfChannels * ConfigValues.ld(4) * 0x02 + 0x01);

        ReadMemoryBank(FEATURE_MB,
            DIM_VALUES_ADDR,
            size,
            HandleValuesData,
            node);
    }

    protected override void WriteValuesData(int numberOfActiveChannels, List<List<CloScene>> channels, int numberOfChannels, NetworkLayout.NetworkNode node)
    {
        byte size = (byte)(numberOfChannels * ConfigValues.ld(4) * 0x02 + 0x01);

        byte[] data = new byte[size];
        var r = 0x01;
        data[0x00] = (byte)numberOfActiveChannels;

        // Only the first two lists in channels are written, so the list must hold at least two.
        // Each scene fills the next time and dim-level pair after the header byte, and all pairs
        // must fit in the buffer sized above.
        for (var i = 0x00; i < 0x02; i++)
        {
            foreach (var group in channels[i])
            {
                data[r] = Convert.ToByte(group.Time);
                data[r + 0x01] = Convert.ToByte(group.DimLevel);

                r += 0x02;
            }
        }

        UnlockMemoryBank(FEATURE_MB, node);
        WriteMemoryBank(FEATURE_MB, DIM_VALUES_ADDR, data, node);
        LockMemoryBank(FEATURE_MB, node);
    }

    protected override void HandleEnabledData(CommunicationMessage message)
    {
        // Only exactly 0x01 counts as enabled; any other byte reads as disabled.
        bool enabled = (message.Data[0x00] == 0x01) ? true : false;
        FeatureData[FeatureSet.CloDualChannel.Enabled].Rows.Add(enabled);
    }

    protected override void HandleValuesData(CommunicationMessage message)
    {
        var isEvent = message.Data[0x00]; 

        Dictionary<int, string> offsetToTableNameMap = new Dictionary<int, string>
        {
            { 0x00, FeatureSet.CloDualChannel.ChannelOneSettings },
            { ConfigValues.ld(8), FeatureSet.CloDualChannel.ChannelTwoSettings }
        };

        string tableName = FeatureSet.CloDualChannel.ChannelOneSettings;

        int channelOnePosition = 0x01;

        // Walks the reply in two-byte steps from offset 1, past the count byte. Rows go to channel
        // one until the position equals ConfigValues.ld(8), then to channel two. The reply must be
        // one header byte plus whole pairs, or the second read runs past the end.
        while (channelOnePosition < message.Data.Length)
        { 
            if (offsetToTableNameMap.ContainsKey(channelOnePosition))
            {
                tableName = offsetToTableNameMap[channelOnePosition];
            }

            FeatureData[tableName].Rows.Add(message.Data[channelOnePosition], message.Data[channelOnePosition + 0x01]);

            channelOnePosition += 0x02;
        }
    }
}
