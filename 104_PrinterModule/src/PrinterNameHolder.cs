/// <summary>
/// Mutable holder for one printer name, set at construction and replaceable later through
/// PrinterName.
/// </summary>
internal class PrinterNameHolder
{
    private string printerName;

    public string PrinterName
    {
        get
        {
            return printerName;
        }
        set
        {
            printerName = value;
        }
    }

    public PrinterNameHolder(string name)
    {
        printerName = name;
    }
}
