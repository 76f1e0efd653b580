/*
 * Reads a node's emergency level, dimming flag and feature-enabled flag as single bytes at offsets
 * 4, 6 and 7 of memory bank 5. Each reply goes to a parser that adds a row. New settings are
 * applied by sending a command entry rather than by writing that bank.
 */
using CommLayerInterface;
using System;
using System.Collections.Generic;

class LightingBankReader : EmergencyFeatureScript
{
    internal LightingBankReader(CommLayer.ICommunicationManager commManager) : base(commManager)
    {
    }
    
    /// <summary>
    /// Only bank 5 is listed, since every read here targets it.
    /// </summary>
    public override List<ushort> UsedMemoryBanks()
    {
        var list = new List<ushort>();
        list.Add(5/*User Memory*/);
        return list;
    }

    protected override void RefreshLevel(NetworkLayout.NetworkNode node)
    {
        ReadMemoryBank(5/*User Memory*/, 4/*Emergency level memory*/, 1, ParseEmergencyLevel, node);
    }

    protected override void RefreshEnabled(NetworkLayout.NetworkNode node)
    {
        ReadMemoryBank(5/*User Memory*/, 7/*Feature Enabled*/, 1, ParseFeatureEnabled, node);
    }

    protected override void RefreshDimming(NetworkLayout.NetworkNode node)
    {
        ReadMemoryBank(5/*User Memory*/, 6/*Dimming Enabled*/, 1, ParseDimmingEnabled, node);
    }

    protected override void ApplyLevel(int emergencyLevel, NetworkLayout.NetworkNode node)
    {
        // Byte 0 carries the level and byte 1 the fixed value 4; Convert.ToByte throws for levels
        // outside 0 to 255.
        var memoryData = new byte[2];

        memoryData[1] = 4;
        memoryData[0] = Convert.ToByte(emergencyLevel);
        WriteCommandEntry(520/*Light Control Configuration CMD*/, 61/*Reset*/, memoryData, node, true);
    }

    protected override void ApplyDimming(bool dimmingEnabled, NetworkLayout.NetworkNode node)
    {
        var memoryData = new byte[1];
        // Dimming on is sent as 2, off as 10.
        memoryData[0] = Convert.ToByte(dimmingEnabled ? 2 : 10);
        WriteCommandEntry(520/*Light Control Configuration CMD*/, 61/*Reset*/, memoryData, node, true);
    }

    protected override void ApplyEnabled(bool featureEnabled, NetworkLayout.NetworkNode node)
    {
        var memoryData = new byte[1];
        memoryData[0] = Convert.ToByte(featureEnabled ? 0 : 1);
        WriteCommandEntry(520/*Light Control Configuration CMD*/, 61/*Reset*/, memoryData, node, true);
    }

    private void ParseEmergencyLevel(CommLayerInterface.CommunicationMessage message)
    {
        AddLevelRow(message.Data[0]);
    }

    private void ParseFeatureEnabled(CommunicationMessage message)
    {
        // Only a byte of exactly 1 counts as enabled; 0, 2 or any other value reads as disabled.
        var featureEnabled = message.Data[0] == 1;
        AddEnabledRow(featureEnabled);
    }

    private void ParseDimmingEnabled(CommunicationMessage message)
    {
        var dimmingEnabled = message.Data[0] == 1;
        AddDimmingRow(dimmingEnabled);
    }
}
