/*
 * Reads and writes one feature memory bank on a network node: an enabled flag at offset 4 and a
 * 17-byte block of scenes at offset 5. Reads pass a callback that decodes the reply and hands the
 * result to the base class's store methods. Writes put the bank in unlock, write, lock order. In
 * the scene block, byte 0 stays zero and each scene follows as a time byte and a dim-level byte.
 */
#region Using

using System;
using System.Collections.Generic;

using CommLayerInterface;
using FeatureClo;
using FeatureGenerics;
using NetworkLayout;

#endregion

#region CloNetworkScript class

internal class CloNetworkScript : CloScript
{
    #region Private fields

    private const int NUMBER_OF_SCENES = 16;
    private const ushort FEATURE_MB = 0x6404;
    private const byte ENABLED_ADDR = 4;
    private const byte VALUES_ADDR = 5;

    #endregion

    #region Constructor

    public CloNetworkScript(CommLayer.ICommunicationManager commManager) : base(commManager)
    {
    }

    #endregion

    #region Public methods

    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort> { FEATURE_MB };
    }

    #endregion

    #region Private methods

    protected override void ReadEnabledData(NetworkNode node)
    {
        // Three bytes are requested from offset 4, but HandleEnabledData decodes only the first.
        ReadMemoryBank(FEATURE_MB, 4, 3, (message) => HandleEnabledData(message), node);
    }

    protected override void ReadValuesData(NetworkNode node)
    {
        // The reply must be exactly 17 bytes, or HandleValuesData throws.
        ReadMemoryBank(FEATURE_MB, 5, 17, (message) => HandleValuesData(message), node);
    }

    protected override void WriteEnabledData(bool enabled, NetworkNode node)
    {
        byte[] dataToWrite = new byte[] { 0 };
        dataToWrite[0] = (byte)(enabled ? 1 : 0);

        // The write only happens between unlocking the bank and locking it again.
        UnlockMemoryBank(FEATURE_MB, node);
        WriteMemoryBank(FEATURE_MB, 4, dataToWrite, node);
        LockMemoryBank(FEATURE_MB, node);
    }

    protected override void WriteValuesData(List<CloScene> scenes, NetworkNode node)
    {
        // Pairs start at index 1, so the 16 bytes after byte 0 hold eight scenes, and any unused
        // pairs stay zero.
        byte[] dataToWrite = new byte[17];
        int i = 1;

        foreach (var scene in scenes)
        {
            // Each scene is checked before the bus is touched, so one bad scene means nothing is
            // written.
            if (scene.Time < 0 || scene.Time > 124)
                throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, "Working hours", "0-62"));

            if ((scene.DimLevel > 10) || (scene.DimLevel < 1))
                throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, "Dim level", "1-10"));

            dataToWrite[i] = Convert.ToByte(scene.Time);
            dataToWrite[i + 1] = Convert.ToByte(scene.DimLevel);

            i += 2;
        }

        UnlockMemoryBank(FEATURE_MB, node);
        WriteMemoryBank(FEATURE_MB, 5, dataToWrite, node);
        LockMemoryBank(FEATURE_MB, node);
    }

    protected override void HandleEnabledData(CommunicationMessage message)
    {
        byte highByteValue = message.Data[0];

        // Any value other than 1 is read as disabled.
        bool isOn = (highByteValue == 1) ? true : false;

        StoreEnabledData(isOn);
    }

    protected override void HandleValuesData(CommunicationMessage message)
    {
        int handlerMessageLength = message.Data.Length;

        if (handlerMessageLength != 17)
        {
            throw new InvalidOperationException(FeatureClo.Strings.CloScheduleIncomplete);
        }
        List<CloScene> scenes = new List<CloScene>();

        // For example, bytes 1 and 2 become the first scene and bytes 15 and 16 the eighth; byte 0
        // is skipped.
        for (int i = 1; i < message.Data.Length; i += 2)
        {
            scenes.Add(new CloScene(message.Data[i], message.Data[i + 1]));
        }

        StoreValuesData(scenes);
    }

    #endregion
}

#endregion
