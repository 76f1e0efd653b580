/// <summary>
/// Label printer that reports fixed horizontal and vertical offsets of 14 and turns PrinterConfig's
/// default page settings to landscape when constructed.
/// </summary>
internal class LandscapePrinter2 : LabelPrinter
{
    internal override int HorizontalOffset
    {
        get
        {
            return 14;
        }
    }

    internal override int VerticalOffset
    {
        get
        {
            return 14;
        }
    }

    internal LandscapePrinter2(string printerName) : base(printerName)
    {
        PrinterConfig.DefaultPageSettings.Landscape = true;
    }
}
