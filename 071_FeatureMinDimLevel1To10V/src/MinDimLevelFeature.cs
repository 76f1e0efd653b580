/// <summary>
/// Accepts dim levels from pa(0) up to pa(7), where the base class starts at pa(10). Scaling,
/// queuing and the bank write are the same as in the base.
/// </summary>
internal class MinDimLevelFeature : MinDimLevelMemoryFeature
{
    public MinDimLevelFeature(CommLayer.ICommunicationManager commManager)
        : base(commManager)
    {
    }

    internal override void ApplyMemoryMinDimLevel(int minDimLevel, NetworkLayout.NetworkNode node)
    {
        if (minDimLevel < ParameterLookup.pa(0) || minDimLevel > ParameterLookup.pa(7))
        {
            throw new System.ArgumentException(string.Format(FeatureGenerics.FeatureGenericStrings.Script_FeatureValueNotWithinRange, nameof(minDimLevel), nameof(minDimLevel)));
        }
        else
        {
            // Math.Round rounds midpoints to even, so a product of 2.5 becomes 2 and 3.5 becomes
            // 4.
            minDimLevel = (int)System.Math.Round(minDimLevel * ParameterLookup.vr(0));
        }

        FeatureData[Utility.FeatureSet.MinDimLevelOneToTenVolt.MinDimLevel].Clear();
        QueueAction(() => WriteMinDimLevelBank(minDimLevel, node), Utility.FeatureSet.MinDimLevelOneToTenVolt.MinDimLevel, (CommLayerInterface.ReadWriteStatus)ParameterLookup.pa(3), node);
    }
}
