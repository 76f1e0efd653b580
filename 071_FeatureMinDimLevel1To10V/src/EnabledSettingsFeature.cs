/// <summary>
/// Reads and writes a node's enabled flag and a minimum dim level by queuing work on the base
/// class. Each public entry clears the matching FeatureData slot, then queues a lambda under the
/// Enabled or MinDimLevel key. The enabled state is read from bank pa(13) and written as a command
/// entry at pa(15). The dim level lives in bank pa(12): it is read when the base raises
/// OnMinDimLevel1to10VoltReceived, and written between an unlock and a lock of that bank.
/// </summary>
internal class EnabledSettingsFeature : FeatureBase
{
    public EnabledSettingsFeature(CommLayer.ICommunicationManager commManager)
        : base(commManager)
    {
    }

    public override System.Collections.Generic.List<ushort> UsedMemoryBanks()
    {
        return new System.Collections.Generic.List<ushort> { (ushort)ParameterLookup.pa(12) };
    }

    internal void ReadEnabledFeature(NetworkLayout.NetworkNode node)
    {
        // Clearing before queuing means the slot can only hold what the queued read later
        // produces.
        FeatureData[Utility.FeatureSet.MinDimLevelOneToTenVolt.Enabled].Clear();
        QueueAction(() => ReadEnabledState(node), Utility.FeatureSet.MinDimLevelOneToTenVolt.Enabled, (CommLayerInterface.ReadWriteStatus)ParameterLookup.pa(5), node);
    }

    internal void WriteEnabledFeature(bool enabled, NetworkLayout.NetworkNode node)
    {
        FeatureData[Utility.FeatureSet.MinDimLevelOneToTenVolt.Enabled].Clear();
        QueueAction(() => WriteEnabledState(enabled, node), Utility.FeatureSet.MinDimLevelOneToTenVolt.Enabled, (CommLayerInterface.ReadWriteStatus)ParameterLookup.pa(3), node);
    }

    internal override void WriteMinDimLevelFeature(int minDimLevel, NetworkLayout.NetworkNode node)
    {
        // Out-of-range input throws here, before any slot is cleared or any action is queued.
        if (minDimLevel < ParameterLookup.pa(2) || minDimLevel > ParameterLookup.pa(7))
        {
            throw new System.ArgumentException(string.Format(FeatureGenerics.FeatureGenericStrings.Script_FeatureValueNotWithinRange, nameof(minDimLevel), nameof(minDimLevel)));
        }
        else
        {
            FeatureData[Utility.FeatureSet.MinDimLevelOneToTenVolt.MinDimLevel].Clear();
            QueueAction(() => WriteMinDimLevelBankState(minDimLevel, node), Utility.FeatureSet.MinDimLevelOneToTenVolt.MinDimLevel, (CommLayerInterface.ReadWriteStatus)ParameterLookup.pa(3), node);
        }
    }

    // Handle the response of the query command.
    // When this is received, read the corresponding memory bank with the appropriate feature value.
    protected override void OnMinDimLevel1to10VoltReceived(NetworkLayout.NetworkNode node)
    {
        ReadMemoryBank((ushort)ParameterLookup.pa(12), (byte)ParameterLookup.pa(4), (byte)ParameterLookup.pa(0), HandleMinDimLevelRead, node);
    }

    protected override void WriteMinDimLevelBankState(int minDimLevel, NetworkLayout.NetworkNode node)
    {
        // The buffer is pa(0) bytes long, the same length the read in
        // OnMinDimLevel1to10VoltReceived requests. The level goes at index pa(2), where
        // HandleMinDimLevelRead takes it back, and the other bytes stay zero.
        byte[] minLevelData = new System.Byte[ParameterLookup.pa(0)];

        minLevelData[ParameterLookup.pa(2)] = (byte)minDimLevel;

        base.UnlockMemoryBank((ushort)ParameterLookup.pa(12), node);
        // The write sits between the unlock and the lock of the same bank, so reordering these
        // calls would send it outside that pair.
        WriteMemoryBank((ushort)ParameterLookup.pa(12), (byte)ParameterLookup.pa(4), minLevelData, node);
        base.LockMemoryBank((ushort)ParameterLookup.pa(12), node);
    }

    protected virtual void ReadEnabledState(NetworkLayout.NetworkNode node)
    {
        ReadMemoryBank((ushort)ParameterLookup.pa(13), (byte)ParameterLookup.pa(14), (byte)ParameterLookup.pa(0), OnEnabledBankRead, node);
    }

    protected virtual void WriteEnabledState(bool enabled, NetworkLayout.NetworkNode node)
    {
        byte[] unusedByte = new byte[ParameterLookup.pa(5)];
        unusedByte[ParameterLookup.pa(2)] = (byte)ParameterLookup.pa(3);
        unusedByte[ParameterLookup.pa(0)] = System.Convert.ToByte(enabled);
        // Reversing runs after both slots are set, so each value is sent at the mirrored index.
        System.Array.Reverse(unusedByte);
        WriteCommandEntry((ushort)ParameterLookup.pa(15), (byte)ParameterLookup.pa(5), unusedByte, node, ParameterLookup.pa(0) != 0);
    }

    protected virtual void OnEnabledBankRead(CommLayerInterface.CommunicationMessage message)
    {
        // BitArray counts from the least significant bit of the first byte, so bit n is bit n mod
        // 8 of byte n / 8.
        var values = new System.Collections.BitArray(message.Data);

        fs(values[ParameterLookup.pa(3)]);
    }

    private void HandleMinDimLevelRead(CommLayerInterface.CommunicationMessage message)
    {
        // Only the one byte at pa(2) is taken, with no scaling, matching what
        // WriteMinDimLevelBankState stores.
        int minDimLevel = message.Data[ParameterLookup.pa(2)];
        fs(minDimLevel);
    }

}
