/*
 * Follows the default script's read and write scheme, but targets memory bank 0xC102 with the
 * enabled flag at offset 0x22. Every method of the default script is overridden, because the base
 * methods are bound to the base class's own private constants. UsedMemoryBanks therefore reports
 * only the new bank. Enabled replies go to the CloMultiChannel Enabled table instead of the Clo
 * one.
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

internal class CloMultiChannelExtendedScript : CloMultiChannelDefaultScript
{
    private const ushort FEATURE_MB = 0xC102;

    private const byte ENABLED_ADDR = 0x22;
    private const byte CHANNELS_ADDR_START = 0x5;

    private const byte NUMBER_MIN_CHANNELS = 0x1;
    private const byte NUMBER_MAX_CHANNELS = 0x6;

    private const int FIRST_BYTE_SHIFT = 0x8;




    public CloMultiChannelExtendedScript(ICommunicationManager commManager)
        : base(commManager) { }




    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort>() { FEATURE_MB };
    }




    protected override void ReadEnabledData(NetworkLayout.NetworkNode node)
    {
        // Reads one byte at offset 0x22 of bank 0xC102; the HandleEnabledData override in this
        // class parses the reply.
        ReadMemoryBank(FEATURE_MB, ENABLED_ADDR, 0x1, HandleEnabledData, node);
    }

    protected override void WriteEnabledData(bool enabled, NetworkLayout.NetworkNode node)
    {
        byte[] writeParams = new byte[1] { (byte)(enabled ? 0x1 : 0x0) };

        // The bank is unlocked only around this one-byte write and relocked right after it.
        UnlockMemoryBank(FEATURE_MB, node);
        WriteMemoryBank(FEATURE_MB, ENABLED_ADDR, writeParams, node);
        LockMemoryBank(FEATURE_MB, node);
    }




    protected override void ReadValuesData(NetworkLayout.NetworkNode node, int numberOfChannels)
    {
        // The length is one count byte plus numberOfChannels * ConstantLookup.le(4) * 2 bytes; the
        // cast to byte wraps totals above 255.
        byte channelLength = (byte)((numberOfChannels * ConstantLookup.le(4) * 2) + 0x1);

        // Read and write both start at offset NUMBER_MAX_CHANNELS in this bank.
        ReadMemoryBank(FEATURE_MB, NUMBER_MAX_CHANNELS, channelLength, HandleValuesData, node);
    }

    protected override void WriteValuesData(int numberOfActiveChannels, List<List<CloScene>> channels, int numberOfChannels, NetworkLayout.NetworkNode node)
    {
        byte channelLength = (byte)((numberOfChannels * ConstantLookup.le(4) * 2) + 0x1);
        byte[] writeParams = new byte[channelLength];

        byte addr = 0x1;
        int index = 0x0;

        // Byte 0 holds the active-channel count, truncated to its low eight bits.
        writeParams[0x0] = (byte)numberOfActiveChannels;

        for (; index < numberOfChannels; index++)
        {
            // Each scene becomes a time byte, then a dim-level byte. Convert.ToByte throws for
            // values outside 0 to 255, and scenes beyond the buffer size throw
            // IndexOutOfRangeException.
            foreach (CloScene item in channels[index])
            {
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
        // Any byte other than 1 reads as disabled.
        bool enabled = message.Data[0x0] == 0x1;

        FeatureData[FeatureSet.CloMultiChannel.Enabled].Rows.Add(new object[1] { enabled });
    }

    protected override void HandleValuesData(CommunicationMessage message)
    {
        int numberOfActiveChannels = message.Data[0x0];
        Dictionary<int, string> featureAddresses = null;
        string featureAddress = null;

        FeatureData[FeatureSet.CloMultiChannel.NumberOfActiveChannels].Rows.Add(new object[1] { numberOfActiveChannels });

        // Keys are reply offsets where a channel's pairs begin; the loop switches table when index
        // equals a key.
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

        for (int index = 0x1; index < message.Data.Length; index += 2)
        {
            if (featureAddresses.ContainsKey(index))
            {
                featureAddress = featureAddresses[index];
            }

            // Each row holds the pair as raw bytes; with an even Data length, the final index + 1
            // falls outside the array.
            FeatureData[featureAddress].Rows.Add(new object[2] { message.Data[index], message.Data[index + 1] });
        }
    }
}
