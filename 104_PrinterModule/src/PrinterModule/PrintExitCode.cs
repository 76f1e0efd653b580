namespace PrinterModule
{
  /// <summary>
  /// Outcome of a print command, from the print queue's state (PrinterUtility.GetPrintExitCode).
  /// </summary>
  public enum PrintExitCode
  {
    SUCCESS,
    ERROR_UNKNOWN,
    ERROR_PRINTER,
    ERROR_OFFLINE,
    ERROR_PAPER_JAM,
  }
}
