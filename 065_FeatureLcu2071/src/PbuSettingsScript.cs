using CommLayerInterface;
using FeatureGenerics.Scripts;
using NetworkLayout;
using System;
using System.Collections.Generic;
using static Utility.FeatureSet;

/// <summary>
/// Represents the script for the LCU2071 feature.
/// </summary>
internal class PbuSettingsScript : SceneFeatureScript
{
    private const ushort FeatureMb = 0x6446; // Base Address ~ 25670

    private const byte PbuSettingsStart = 4;

    private const byte SceneSettingsLength = 2;

    // Address for the Controls Command Entry Memory Bank ~ 25661.
    private const ushort ControlsCommandEntryMb = 0x643D;

    // Command value for storing the settings ~ 118.
    private const byte Pbu2071SettingsCmd = 118;

    private const int StorePbuSettingsParam = 1;

    private const int FirstNibbleMask = 0x0f;
    private const int SecondNibbleShift = 4;

    /// <summary>
    /// Initializes a new instance of the <see cref="PbuSettingsScript"/> class.
    /// </summary>
    /// <param name="commManager">The communication manager.</param>
    public PbuSettingsScript(CommLayer.ICommunicationManager commManager)
        : base(commManager)
    {
    }

    /// <inheritdoc />
    /// <remarks>
    /// Gets a <see cref="List{T}" /> containing the memory banks that this feature uses.
    /// </remarks>
    public override List<ushort> UsedMemoryBanks() => new List<ushort> { FeatureMb };

    /// <inheritdoc />
    protected override void ReadSettings(NetworkNode node)
    {
        // Two bytes starting at offset 4 hold all four scenes, one half-byte each.
        ReadMemoryBank(
            FeatureMb,
            PbuSettingsStart,
            SceneSettingsLength,
            ProcessMemoryBankResponse,
            node);
    }

    /// <inheritdoc />
    protected override void WriteSettings(byte[] data, NetworkNode node)
    {
        // Order matters: the bank is unlocked before the write and locked again only after the
        // store command has been issued.
        UnlockMemoryBank(FeatureMb, node);

        WriteMemoryBank(FeatureMb, PbuSettingsStart, data, node);

        var mb5Data = new byte[1];
        // The same constant is the command parameter and also sets the flag passed last to
        // WriteCommandEntry, so changing it changes both.
        mb5Data[0] = Convert.ToByte(StorePbuSettingsParam);

        WriteCommandEntry(ControlsCommandEntryMb, Pbu2071SettingsCmd, mb5Data, node, StorePbuSettingsParam == 1);

        LockMemoryBank(FeatureMb, node);
    }

    /// <summary>
    /// Expects at least two data bytes. Example: byte 0x5A gives red 0x0A and purple 0x05. The
    /// shift needs no mask because a byte has only four high bits.
    /// </summary>
    private void ProcessMemoryBankResponse(CommunicationMessage message)
    {
        FeatureData[Lcu2071.RedSceneSettings].Rows.Add(new object[]
        {
            message.Data[0] & FirstNibbleMask,
        });

        FeatureData[Lcu2071.PurpleSceneSettings].Rows.Add(new object[]
        {
            message.Data[0] >> SecondNibbleShift,
        });

        FeatureData[Lcu2071.GreenSceneSettings].Rows.Add(new object[]
        {
            message.Data[1] & FirstNibbleMask,
        });

        FeatureData[Lcu2071.YellowSceneSettings].Rows.Add(new object[]
        {
            message.Data[1] >> SecondNibbleShift,
        });
    }
}
