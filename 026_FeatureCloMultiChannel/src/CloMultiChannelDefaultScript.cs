/*
 * Reads and writes a multi-channel feature block in memory bank 0xC104 of a node and records the
 * replies as rows in FeatureData tables. Reads pass a handler to ReadMemoryBank, and that handler
 * parses the returned bytes. Writes build a byte buffer and send it between an unlock and a lock
 * of the bank. The values block is a count byte followed by two-byte time and dim-level pairs.
 */
using System;
using System.Collections.Generic;

using CommLayer;

using CommLayerInterface;
using DeviceLayerInterface;

using FeatureClo;
using FeatureCloMultiChannel;
using FeatureGenerics;


using Utility;

internal class CloMultiChannelDefaultScript : CloMultiChannelScript
{
    private const ushort FEATURE_MB = 0xC104;

    private const byte ENABLED_ADDR = 0x4;
    private const byte START_ADDRESS = 0x5;

    private const byte NUMBER_MAX_CHANNELS = 0x6;




    public CloMultiChannelDefaultScript(ICommunicationManager commManager)
        : base(commManager) { }




    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort>() { FEATURE_MB };
    }




    protected override void ReadEnabledData(NetworkLayout.NetworkNode node)
    {
        ReadMemoryBank(FEATURE_MB, ENABLED_ADDR, 0x1, HandleEnabledData, node);
    }

    protected override void WriteEnabledData(bool enabled, NetworkLayout.NetworkNode node)
    {
        byte[] writeParams = new byte[1] { (byte)(enabled ? 0x1 : 0x0) };

        // Unlock, write and lock run in this order on the same bank, so the bank is locked again
        // after the write.
        UnlockMemoryBank(FEATURE_MB, node);
        WriteMemoryBank(FEATURE_MB, ENABLED_ADDR, writeParams, node);
        LockMemoryBank(FEATURE_MB, node);
    }




    protected override void ReadValuesData(NetworkLayout.NetworkNode node, int numberOfChannels)
    {
        // Length is one count byte plus numberOfChannels * ConstantLookup.le(4) * 2 bytes; the
        // cast to byte keeps only the low eight bits, so totals above 255 wrap.
        byte channelLength = (byte)((numberOfChannels * ConstantLookup.le(4) * 2) + 0x1);

        ReadMemoryBank(FEATURE_MB, NUMBER_MAX_CHANNELS, channelLength, HandleValuesData, node);
    }

    protected override void WriteValuesData(int numberOfActiveChannels, List<List<CloScene>> channels, int numberOfChannels, NetworkLayout.NetworkNode node)
    {
        byte channelLength = (byte)((numberOfChannels * ConstantLookup.le(4) * 2) + 0x1);
        byte[] writeParams = new byte[channelLength];

        writeParams[0x0] = (byte)numberOfActiveChannels;

        byte addr = 0x1;
        int index = 0x0;

        // Scenes are packed in channel order from byte 1, two bytes each; channels needs an entry
        // for every index below numberOfChannels, and more scenes than the buffer holds throw
        // IndexOutOfRangeException.
        for (; index < numberOfChannels; index++)
        {
            foreach (CloScene item in channels[index])
            {
                // Convert.ToByte throws OverflowException for a time or dim level outside 0 to
                // 255.
                writeParams[addr] = Convert.ToByte(item.Time);
                writeParams[addr + 1] = Convert.ToByte(item.DimLevel);
                addr += 2;
            }
        }

        UnlockMemoryBank(FEATURE_MB, node);
        WriteMemoryBank(FEATURE_MB, NUMBER_MAX_CHANNELS, writeParams, node);
        LockMemoryBank(FEATURE_MB, node);
    }




    protected override void HandleEnabledData(CommunicationMessage message)
    {
        byte enabled = message.Data[0x0];

        // Only a byte equal to 1 counts as enabled; the row goes to the Clo feature's Enabled
        // table, not a CloMultiChannel one.
        FeatureData[FeatureSet.Clo.Enabled].Rows.Add(new object[1] { enabled == 0x1 });
    }

    protected override void HandleValuesData(CommunicationMessage message)
    {
        int numberOfActiveChannels = message.Data[0x0];
        Dictionary<int, string> featureAddresses = null;
        string featureAddress = null;

        FeatureData[FeatureSet.CloMultiChannel.NumberOfActiveChannels].Rows.Add(new object[1] { numberOfActiveChannels });

        featureAddresses = new Dictionary<int, string>()
        {
            { 0x1, FeatureSet.CloMultiChannel.ChannelOneSettings },
            { ConstantLookup.le(7), FeatureSet.CloMultiChannel.ChannelTwoSettings },
            { ConstantLookup.le(8), FeatureSet.CloMultiChannel.ChannelThreeSettings },
            { ConstantLookup.le(9), FeatureSet.CloMultiChannel.ChannelFourSettings },
            { ConstantLookup.le(10), FeatureSet.CloMultiChannel.ChannelFiveSettings },
            { ConstantLookup.le(11), FeatureSet.CloMultiChannel.ChannelSixSettings }
        };

        featureAddress = FeatureSet.CloMultiChannel.ChannelOneSettings;

        // Index walks the odd offsets 1, 3, 5 and so on, and each pass reads index and index + 1.
        // The bytes after byte 0 must form whole pairs, or the last read runs past the end. Pairs
        // before the next mapped offset stay with the current table.
        for (int index = 0x1; index < message.Data.Length; index += 2)
        {
            if (featureAddresses.ContainsKey(index))
            {
                featureAddress = featureAddresses[index];
            }

            FeatureData[featureAddress].Rows.Add(new object[2] { message.Data[index], message.Data[index + 1] });
        }
    }
}
