/// <summary>
/// Adds one entry to the second options byte after the timing base entries.
/// </summary>
internal class ProductOptionsExtended : TimingProductData
{
    protected override void AddSecondOptions(MutablePropertyRecord productOptionsByte2)
    {
        // Runs the base first so its entries stay ahead of the added one.
        base.AddSecondOptions(productOptionsByte2);
        productOptionsByte2.agm.Add(StringResources.aas(30), (ConfigurationSetting)StringResources.aas(24));
    }
}
