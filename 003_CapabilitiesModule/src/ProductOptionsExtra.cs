/// <summary>
/// Stacks one more second-byte entry on top of ProductOptionsExtended.
/// </summary>
internal class ProductOptionsExtra : ProductOptionsExtended
{
    protected override void AddSecondOptions(MutablePropertyRecord productOptionsByte2)
    {
        // Both base layers run first, so this key must differ from theirs.
        base.AddSecondOptions(productOptionsByte2);
        productOptionsByte2.agm.Add(StringResources.aas(4), (ConfigurationSetting)StringResources.aas(56));
    }
}
