/*
 * Reads and writes the MTP Lite enabled flag in a node's memory bank. The base class registers a
 * one-column bool table under the enabled name. The concrete script queues read and write actions
 * against that table. A read fetches one byte and appends it as a row, which the data handler
 * later loads into its model.
 */
using System;
using System.Collections.Generic;
using Utility;
using NetworkLayout;

using CommLayerInterface;
using CommLayer;

using System.Data;



abstract class MtpLiteScriptBase : FeatureGenerics.Scripts.FeatureScript
{
    protected MtpLiteScriptBase(ICommunicationManager commManager) : base(commManager)
    {

        var table = new DataTable(FeatureSet.MtpLite.Enabled);
        table.Columns.Add(FeatureSet.MtpLite.Enabled, typeof(bool));
        FeatureData.Add(FeatureSet.MtpLite.Enabled, table);
    }


    internal abstract void ReadEnabledNode(NetworkNode node);
    internal abstract void WriteEnabledNode(bool enabled, NetworkNode node);
}


class MtpLiteScript : MtpLiteScriptBase
{
    private const UInt16 FEATURE_MB = 0xCF06;
    private const byte ENABLED_ADDR = 0x11; 

    internal MtpLiteScript(ICommunicationManager commManager) : base(commManager) { }

    public override List<UInt16> UsedMemoryBanks()
    {
        return new List<UInt16>() { FEATURE_MB };
    }

    internal override void ReadEnabledNode(NetworkNode node)
    {
        // Clearing first makes the row appended by HandleEnabledMessage the table's only row,
        // which LoadEnabledFromTable requires.
        FeatureData[FeatureSet.MtpLite.Enabled].Clear();
        QueueAction(() => ReadEnabledMemory(node), FeatureSet.MtpLite.Enabled, ReadWriteStatus.Read, node);
    }

    internal override void WriteEnabledNode(bool enabled, NetworkNode node)
    {
        FeatureData[FeatureSet.MtpLite.Enabled].Rows.Clear();
        QueueAction(() => WriteEnabledMemory(enabled, node), FeatureSet.MtpLite.Enabled, ReadWriteStatus.Write, node);
    }


    protected void HandleEnabledMessage(CommunicationMessage message)
    {
        // Only a first byte of exactly 0x01 counts as enabled, and any other value reads as
        // disabled.
        bool enabled = message.Data[0] == 0x01;
        AddEnabledRow(enabled);
    }

    protected void AddEnabledRow(bool enabled)
    {
        FeatureData[FeatureSet.MtpLite.Enabled].Rows.Add(enabled);
    }

    private void ReadEnabledMemory(NetworkNode node)
    {
        ReadMemoryBank(FEATURE_MB, ENABLED_ADDR, 0x01, HandleEnabledMessage, node);
    }

    private void WriteEnabledMemory(bool enabled, NetworkNode node)
    {
        
            byte[] data = new byte[] { (byte)(enabled ? 0x01 : 0x00) };
                    
            // The bank is unlocked before the one-byte write and locked again after it, in that
            // order.
            UnlockMemoryBank(FEATURE_MB, node);
            WriteMemoryBank(FEATURE_MB, ENABLED_ADDR, data, node);
            LockMemoryBank(FEATURE_MB, node);
            
    }
}
