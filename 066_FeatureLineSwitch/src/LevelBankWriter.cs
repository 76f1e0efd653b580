/*
 * Encodes line-switch threshold levels and polarity into a 12-byte buffer and stores it on the
 * device's interaction page, unlocking the interaction-features bank first and locking it again
 * once the write is done.
 */
using System.Collections.Generic;

using Utility;

using CommLayer;

using DeviceLayerInterface;
using NetworkLayout;
using CommLayerInterface;
using FeatureGenerics;

class LevelBankWriter : CommFeatureBase
{
    public LevelBankWriter(ICommunicationManager commManager) : base(commManager) { }

    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort>()
            {
                (ushort)Banks.InteractionFeatures,
            };
    }

    protected override void WriteLevelEntries(int activeLevel, int inactiveLevel, int polarity, NetworkNode node)
    {
        byte[] data = new byte[12];

        // Each level is split into two 7-bit bytes, so only values from 0 to 16383 are kept; for
        // 300, the LSB is 300 & 0x7F = 44 and the MSB is 2, since 2*128+44 = 300.
        data[(int)LineSwitchParameters.LowerThresholdLSB] = (byte)(activeLevel & 0x7F);
        data[(int)LineSwitchParameters.LowerThresholdMSB] = (byte)((activeLevel >> 7) & 0x7F);
        data[(int)LineSwitchParameters.UpperThresholdLSB] = (byte)(inactiveLevel & 0x7F);
        data[(int)LineSwitchParameters.UpperThresholdMSB] = (byte)((inactiveLevel >> 7) & 0x7F);
        data[(int)LineSwitchParameters.LineSwitchPolarity] = (byte)(polarity);

        UnlockMemoryBank((ushort)Banks.InteractionFeatures, node);

        WriteMemoryBank((ushort)Banks.InteractionFeatures, (byte)MemoryPages.InteractionPage, data, node);
        LockMemoryBank((ushort)Banks.InteractionFeatures, node);
    }
}
