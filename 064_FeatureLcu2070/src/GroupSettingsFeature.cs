using System;
using System.Collections.Generic;
using CommLayer;
using CommLayerInterface;
using NetworkLayout;
using FeatureGenerics;
using Utility;
using Utility.DebugLog;

/// <summary>
/// This class provides the the LCU2070 red yellow green purple group settings implementation
/// Feature specific tasks:
/// - read the memory bank data and convert raw data to tables
/// - update the memory bank data from the feature tables
/// - write the memory bank data to the devices
/// </summary>
internal class GroupSettingsFeature : GroupFeatureScript
{
    // feature data
    private const ushort FEATURE_MB = 0x6445;

    // specific feature settings offsets
    private const byte PBU_SETTINGS_START = 4;
    
    //Command Entry (used to write memory control register which is used to update controls and lights).
    private const ushort CONTROLS_COMMAND_ENTRY_MB = 0x6445 - 8;
    private const byte PBU_2070_SETTINGS_CMD = 0x75;
    private const int STORE_PBU_SETTINGS_PARAM = 1;

    public GroupSettingsFeature(ICommunicationManager commManager)
        : base(commManager)
    {
    }

    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort> { FEATURE_MB };
    }

    protected override void OnReadRequested(NetworkNode node)
    {
        // Reads four bytes from offset 4, one per colour group, so the bytes sit at offsets 4 to 7
        // of the bank.
        ReadMemoryBank(FEATURE_MB, PBU_SETTINGS_START, 4, m => PopulateGroupValues(m), node);
    }

    protected override void OnWriteRequested(byte[] data, NetworkNode node)
    {
        // Bank access runs in order: unlock, write the settings, send the store command, then lock
        // again.
        UnlockMemoryBank(FEATURE_MB, node);
        WriteMemoryBank(FEATURE_MB, PBU_SETTINGS_START, data, node);
        // The command entry sits 8 below the feature bank. The store parameter is 1, so the last
        // argument is true.
        WriteCommandEntry(CONTROLS_COMMAND_ENTRY_MB, PBU_2070_SETTINGS_CMD, new byte[1] { Convert.ToByte(STORE_PBU_SETTINGS_PARAM) }, node, STORE_PBU_SETTINGS_PARAM == 1);
        LockMemoryBank(FEATURE_MB, node);
    }

    /// <summary>
    /// The device order is red, purple, yellow, green. That is why green takes byte 3 and yellow
    /// takes byte 2.
    /// </summary>
    private void PopulateGroupValues(CommunicationMessage message)
    {
        FeatureData[FeatureSet.Lcu2070.RedGroupSettings].Rows.Add(message.Data[0]);
        FeatureData[FeatureSet.Lcu2070.PurpleGroupSettings].Rows.Add(message.Data[1]);
        FeatureData[FeatureSet.Lcu2070.GreenGroupSettings].Rows.Add(message.Data[3]);
        FeatureData[FeatureSet.Lcu2070.YellowGroupSettings].Rows.Add(message.Data[2]);
    }
}
