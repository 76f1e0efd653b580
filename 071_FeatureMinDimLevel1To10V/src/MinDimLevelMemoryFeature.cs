/// <summary>
/// Stores the dim level in bank pa(9) in scaled form. ApplyMemoryMinDimLevel checks the range,
/// multiplies by vr(0), rounds and queues WriteMinDimLevelBank under the MinDimLevel key. Reads
/// start in OnMinDimLevel1to10VoltReceived, whose callback divides by vr(0) before passing the
/// value to fs.
/// </summary>
internal class MinDimLevelMemoryFeature : FeatureBase
{
    public MinDimLevelMemoryFeature(CommLayer.ICommunicationManager commManager)
        : base(commManager)
    {
    }

    public override System.Collections.Generic.List<ushort> UsedMemoryBanks()
    {
        return new System.Collections.Generic.List<ushort> { (ushort)ParameterLookup.pa(9) };
    }

    internal override void ApplyMemoryMinDimLevel(int minDimLevel, NetworkLayout.NetworkNode node)
    {
        if (minDimLevel < ParameterLookup.pa(10) || minDimLevel > ParameterLookup.pa(7))
        {
            throw new System.ArgumentException(string.Format(FeatureGenerics.FeatureGenericStrings.Script_FeatureValueNotWithinRange, nameof(minDimLevel), nameof(minDimLevel)));
        }
        else
        {
            minDimLevel = (int)System.Math.Round(minDimLevel * ParameterLookup.vr(0));
        }

        FeatureData[Utility.FeatureSet.MinDimLevelOneToTenVolt.MinDimLevel].Clear();
        QueueAction(() => WriteMinDimLevelBank(minDimLevel, node), Utility.FeatureSet.MinDimLevelOneToTenVolt.MinDimLevel, (CommLayerInterface.ReadWriteStatus)ParameterLookup.pa(3), node);
    }

    // Handle the response of the query command. When this is received,
    // read the corresponding memory bank with the appropriate feature value.
    protected override void OnMinDimLevel1to10VoltReceived(NetworkLayout.NetworkNode node)
    {
        ReadMemoryBank((ushort)ParameterLookup.pa(9), (byte)ParameterLookup.pa(11), (byte)ParameterLookup.pa(0), HandleMinDimLevelRead, node);
    }

    protected override void WriteMinDimLevelBank(int minDimLevel, NetworkLayout.NetworkNode node)
    {
        // Convert.ToUInt16 throws OverflowException if the scaled value is below 0 or above 65535.
        // BitConverter then yields two bytes in the machine's byte order.
        byte[] data = System.BitConverter.GetBytes(System.Convert.ToUInt16(minDimLevel));
        base.UnlockMemoryBank((ushort)ParameterLookup.pa(9), node);
        WriteMemoryBank((ushort)ParameterLookup.pa(9), (byte)ParameterLookup.pa(11), data, node);
        base.LockMemoryBank((ushort)ParameterLookup.pa(9), node);
    }

    private void HandleMinDimLevelRead(CommLayerInterface.CommunicationMessage message)
    {
        int intValue = message.Data[ParameterLookup.pa(2)];
        // Dividing by the factor used on write undoes the scaling, but both steps round, so a read
        // may not equal the value originally passed in.
        intValue = (int)System.Math.Round(intValue / ParameterLookup.vr(0));

        fs(intValue);
    }
}
