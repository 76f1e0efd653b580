/*
 * Picks the printer class for a PrinterType: the default value gives LandscapePrinter, the value
 * equal to kw(0) gives LandscapePrinter2, and any other value gives LabelPrinter.
 */
namespace PrinterModule
{
  public static class PrinterFactory
  {
    public static IPrinter CreatePrinter(string printerName, PrinterType printerType)
    {
      if (printerType == default(PrinterType))
        return new LandscapePrinter(printerName);
      if ((int) printerType == ConfigLookup.kw(0))
        return new LandscapePrinter2(printerName);
      return new LabelPrinter(printerName);
    }
  }
}
