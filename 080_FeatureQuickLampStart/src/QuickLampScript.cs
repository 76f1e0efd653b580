/*
 * Device access for the fluorescent variant. Reading fetches one byte at offset 10 of memory bank
 * 0xC903. Writing sends command 0x65 to command entry bank 0xC902, with parameter 0 to enable and
 * 1 to disable. The read reply becomes a bool row through AddEnabledRow.
 */
using System;
using System.Collections.Generic;
using CommLayer;
using CommLayerInterface;
using FeatureGenerics.Scripts;
using NetworkLayout;

class QuickLampScript : QuickLampScriptBase
{
    #region Private constants
    
    private const UInt16 FLUO_ZENTEVIK_CONTROLS_DC = 0xC903;
    private const byte QLS_ENABLE_OFFSET = 10;

    private const UInt16 FLUO_CMD_ENTRY = 0xC902; /* Fluo Command Entry Memory Designation */
    private const byte SET_QLS_COMMAND = 0x65; /* Set QLS Command */
    private const byte SET_QLS_ENABLE_PARAM = 0; /* Set QLS to enable in Command Entry Memory */
    /// <summary>
    /// The write encoding is inverted: 0 enables and 1 disables, which is unlike the read reply.
    /// </summary>
    private const byte SET_QLS_DISABLE_PARAM = 1; /* Set QLS to disable in Command Entry Memory */

    #endregion

    internal QuickLampScript(ICommunicationManager commManager)
        : base(commManager)
    {
    }

    public override List<UInt16> UsedMemoryBanks()
    {
        // Only the read bank is reported, not the command entry bank.
        return new List<UInt16> { FLUO_ZENTEVIK_CONTROLS_DC };
    }

    protected override void ReadEnabledState(NetworkNode node)
    {
        ReadMemoryBank(FLUO_ZENTEVIK_CONTROLS_DC, QLS_ENABLE_OFFSET, sizeof(byte),
                       ReadCommandReply, node);
    }

    protected override void WriteEnabledState(bool enabled, NetworkNode node)
    {
        byte enableOrDisable = enabled ? SET_QLS_ENABLE_PARAM : SET_QLS_DISABLE_PARAM;
        UInt16 commandMemory = FLUO_CMD_ENTRY;
        // The command code is passed in the offset position of WriteCommandEntry.
        byte commandOffset = SET_QLS_COMMAND;

        WriteCommandEntry(commandMemory, commandOffset, new byte[] { enableOrDisable }, node, true);
    }

    private void ReadCommandReply(CommunicationMessage message)
    {
        // Any nonzero byte reads as enabled, for example 0x01 gives true and 0x00 gives false.
        bool enabled = Convert.ToBoolean(message.Data[0]);
        AddEnabledRow(enabled);
    }
}
