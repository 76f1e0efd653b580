/// <summary>
/// Same behaviour as LandscapePrinter: the landscape flag comes from config and each offset has a
/// separate config entry.
/// </summary>
internal class LandscapePrinter2 : LabelPrinter
{
    internal LandscapePrinter2(string printerName)
      : base(printerName)
    {
      this.PrinterConfig.DefaultPageSettings.Landscape = ConfigLookup.kw(0) != 0;
    }

    internal override int HorizontalOffset => ConfigLookup.kw(1);

    internal override int VerticalOffset => ConfigLookup.kw(2);
}
