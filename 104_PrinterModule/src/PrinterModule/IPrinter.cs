using System;
using System.Drawing;

namespace PrinterModule
{
  /// <summary>
  /// A label printer made by PrinterFactory: prints a label bitmap and reports the outcome.
  /// </summary>
  public interface IPrinter
  {
    event EventHandler<PrinterEventArgs> PrintCommandIssued;

    void Print(Bitmap labelData);
  }
}
