/*
 * Handles the line-switch feature for a network node: an enabled flag held in a one-column table
 * in FeatureData, plus threshold and polarity settings. Reads and writes are queued through the
 * base class. A read fetches the line-switch byte from the interaction-features bank, and its
 * parse callback appends one row. Writes go out as interaction-feature-definition command entries
 * rather than as memory-bank writes.
 */
using System.Collections.Generic;

using Utility;

using CommLayer;

using DeviceLayerInterface;
using System.Data;
using NetworkLayout;
using CommLayerInterface;
using FeatureGenerics;

class LineSwitchFeature : CommFeatureBase
{
    public LineSwitchFeature(ICommunicationManager commManager) : base(commManager) 
    {
        // The table and its single column share the Enabled key, which is how the queued actions
        // and AddEnabledRow find it.
        DataTable table = new DataTable(FeatureSet.LineSwitch.Enabled);
        table.Columns.Add(FeatureSet.LineSwitch.Enabled, typeof(bool));

        FeatureData.Add(FeatureSet.LineSwitch.Enabled, table);

    }
    
    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort>();
    }

    internal void QueueReadAction(NetworkNode node)
    {
        // Clearing first drops rows from earlier reads, so the table fills only when
        // ParseEnabledResponse runs for this request.
        FeatureData[FeatureSet.LineSwitch.Enabled].Clear();

        QueueAction(() =>
        {
            ReadEnabledStatus(node);
        }, FeatureSet.LineSwitch.Enabled, CommLayerInterface.ReadWriteStatus.Read, node );
        
    }

    internal void QueueWriteAction(bool enabled, NetworkNode node)
    {
        FeatureData[FeatureSet.LineSwitch.Enabled].Clear();

        QueueAction(() =>
        {
            WriteEnabledCommand(enabled, node);
        }, FeatureSet.LineSwitch.Enabled, ReadWriteStatus.Write, node);
    }

    protected override void WriteLevelEntries(int activeLevel, int inactiveLevel, int polarity, NetworkNode node)
    {
        byte[] data = new byte[12];

        // This uses the same 7-bit split as LevelBankWriter, so 1000 gives an LSB of 104 and an
        // MSB of 7; only the destination differs, a command entry.
        data[(int)LineSwitchConfiguration.LowerThresholdLSB] = (byte)(activeLevel & 0x7F);
        data[(int)LineSwitchConfiguration.LowerThresholdMSB] = (byte)((activeLevel >> 7) & 0x7F);
        data[(int)LineSwitchConfiguration.UpperThresholdLSB] = (byte)(inactiveLevel & 0x7F);
        data[(int)LineSwitchConfiguration.UpperThresholdMSB] = (byte)((inactiveLevel >> 7) & 0x7F);
        data[(int)LineSwitchConfiguration.LineSwitchPolarity] = (byte)(polarity);

        WriteCommandEntry((ushort)DeviceCommands.InteractionFeatureDefinitions, (byte)InteractionFeatureDefinitions.LineSwitchDefinition, data, node);
    }

    protected virtual void ReadEnabledStatus(NetworkNode node)
    {
        ReadMemoryBank((ushort)Banks.InteractionFeatures, (byte)MemoryPages.Page1, (byte)Page1.LineSwitch, ParseEnabledResponse, node);
    }

    protected virtual void WriteEnabledCommand(bool enabled, NetworkNode node)
    {
        // The third byte carries the state, 1 for enabled and 2 for disabled.
        byte[] data = new byte[3] { (byte)0x01, (byte)0x00, (byte)(enabled  ? 1 : 2) };

        WriteCommandEntry((ushort)DeviceCommands.InteractionFeatureDefinitions, (byte)InteractionFeatureDefinitions.LineSwitchDefinition, data, node);
    }

    protected virtual void ParseEnabledResponse(CommunicationMessage message)
    {
        // Only bit 7 decides the state: a byte of 0x85 reads as enabled, 0x05 as disabled.
        bool state = (message.Data[(int)SystemFeature_Page1.LineSwitch] & 0x80) > 0;
        
        AddEnabledRow(state);
    }

    protected void AddEnabledRow(bool enabled)
    {
        FeatureData[FeatureSet.LineSwitch.Enabled].Rows.Add(enabled);
    }
}
