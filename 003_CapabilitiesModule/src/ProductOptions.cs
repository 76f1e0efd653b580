/// <summary>
/// Extends the curve-selection variant with one extra entry in the first options byte.
/// </summary>
internal class ProductOptions : VoltageCurveSelectionOptions
{
    protected override void AddFirstOptions(MutablePropertyRecord productOptionsByte1)
    {
        // Base entries first; a duplicate key here would make Add throw.
        base.AddFirstOptions(productOptionsByte1);
        productOptionsByte1.agm.Add(StringResources.aas(30), (ConfigurationSetting)StringResources.aas(48));
    }
}
