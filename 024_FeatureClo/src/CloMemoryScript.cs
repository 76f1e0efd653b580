/*
 * Reads and writes the feature's settings in one device memory bank: an enabled flag as a single
 * byte at address 3, and a schedule of 16 scenes, each two bytes of time and dim level, starting
 * at address 4. Each read passes a handler that parses the reply bytes and hands the result to the
 * base class's store methods. Each write checks and packs the values, then wraps the write in an
 * unlock and a lock of the bank.
 */
using CommLayer;
using CommLayerInterface;
using FeatureClo;
using FeatureGenerics;
using NetworkLayout;
using System;
using System.Collections.Generic;
using Utility;

internal class CloMemoryScript : CloScript
{
    private const int NUMBER_OF_SCENES = 16;
    private const ushort FEATURE_MB = 52078;
    private const byte ENABLED_ADDR = 3;
    private const byte VALUES_ADDR = 4;

    public CloMemoryScript(ICommunicationManager commManager) : base(commManager) { }

    public override List<ushort> UsedMemoryBanks() => new List<ushort> { FEATURE_MB };

    protected override void ReadEnabledData(NetworkNode node) => ReadMemoryBank(FEATURE_MB, ENABLED_ADDR, 1, HandleEnabledData, node);
    /// <summary>
    /// Requests 32 bytes, one time byte and one dim-level byte for each of the 16 scenes.
    /// </summary>
    protected override void ReadValuesData(NetworkNode node) => ReadMemoryBank(FEATURE_MB, VALUES_ADDR, NUMBER_OF_SCENES * 2, HandleValuesData, node);

    protected override void WriteEnabledData(bool enabled, NetworkNode node)
    {
        byte[] MemoryBank = new byte[1];
        MemoryBank[0] = (byte)(enabled ? 1 : 0);

        UnlockMemoryBank(FEATURE_MB, node);
        WriteMemoryBank(FEATURE_MB, ENABLED_ADDR, MemoryBank, node);
        LockMemoryBank(FEATURE_MB, node);
    }

    protected override void WriteValuesData(List<CloScene> scenes, NetworkNode node)
    {
        // Scene n goes to bytes 2n and 2n+1, so the third scene (n = 2) fills bytes 4 and 5.
        byte[] MemoryBank = new byte[NUMBER_OF_SCENES * 2];

        int baseAddress = 0;

        // Add each time & level to the memory bank for each written scene
        foreach (CloScene scene in scenes)
        {
            // Each value must fit in one byte, or Convert.ToByte below would fail.
            if (scene.Time > byte.MaxValue || scene.Time < 0)
            {
                throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, "Time", byte.MaxValue.ToString()));
            }

            if (scene.DimLevel > 100 || scene.DimLevel < 0)
            {
                throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, "DimLevel", "1 and 100"));
            }

            MemoryBank[baseAddress] = Convert.ToByte(scene.Time);
            MemoryBank[baseAddress + 1] = Convert.ToByte(scene.DimLevel);

            baseAddress += 2;
        }

        // A memory bank must be unlocked before writing
        UnlockMemoryBank(FEATURE_MB, node);

        // Write the memory bank
        WriteMemoryBank(FEATURE_MB, VALUES_ADDR, MemoryBank, node);

        // Once writing is complete, memory banks must be locked
        LockMemoryBank(FEATURE_MB, node);
    }

    protected override void HandleEnabledData(CommunicationMessage message)
    {
        // Only a byte of exactly 1 counts as enabled; any other value reads as disabled.
        byte enabled = message.Data[0];

        StoreEnabledData(enabled == 1);
    }

    protected override void HandleValuesData(CommunicationMessage message)
    {
        // A reply of any length other than 32 bytes is rejected rather than partly parsed.
        if (message.Data.Length != NUMBER_OF_SCENES * 2)
        {
            throw new InvalidOperationException(Strings.CloScheduleIncomplete);
        }

        List<CloScene> scenes = new List<CloScene>();

        for (int i = 0; i < message.Data.Length; i += 2)
        {
            scenes.Add(new CloScene(message.Data[i], message.Data[i + 1]));
        }

        // The base store drops duplicate scenes, so repeated padding entries become one row.
        StoreValuesData(scenes);
    }
}
