namespace PrinterModule
{
  /// <summary>
  /// Printer model found from the printer's driver name (PrinterUtility.GetPrinterType).
  /// </summary>
  public enum PrinterType
  {
    UNKNOWN,
    DYMO,
    DYMO_TURBO,
    ZEBRA,
  }
}
