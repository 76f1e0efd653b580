/// <summary>
/// LabelPrinter variant that sets the landscape flag from config and reads each offset from its own
/// config entry.
/// </summary>
internal class LandscapePrinter : LabelPrinter
{
    internal LandscapePrinter(string printerName)
      : base(printerName)
    {
      this.PrinterConfig.DefaultPageSettings.Landscape = ConfigLookup.kw(0) != 0;
    }

    internal override int HorizontalOffset => ConfigLookup.kw(1);

    internal override int VerticalOffset => ConfigLookup.kw(2);
}
