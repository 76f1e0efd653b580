/*
 * Prints one bitmap on a named printer. Print copies the bitmap onto a larger canvas shifted by
 * the offsets, then runs a PrintDocument whose page handler draws that canvas and whose end
 * handler disposes it and checks the printer's queue. The _labelBitmap field carries the canvas
 * from Print to both handlers. Every outcome goes to PrintCommandIssued subscribers as
 * PrinterEventArgs, and with no subscriber nothing is reported.
 */
using PrinterModule;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.Printing;

#nullable disable
internal class LabelPrinter : IPrinter
{
  private const int DPI = 900;
  /// <summary>
  /// Canvas built by PrepareBitmap; this instance owns it until OnEndPrint disposes it.
  /// </summary>
  private Bitmap _labelBitmap;
  private readonly int horizontalOffset;
  private readonly int verticalOffset;
  private System.Drawing.Printing.PrinterSettings printerConfig;

  internal LabelPrinter(string printerName)
  {
    // Both offsets read the same config entry, so in this class they are equal.
    this.horizontalOffset = ConfigLookup.kw(1);
    this.verticalOffset = ConfigLookup.kw(1);
    this.PrinterConfig = new System.Drawing.Printing.PrinterSettings()
    {
      PrinterName = printerName
    };
  }

  public event EventHandler<PrinterEventArgs> PrintCommandIssued;

  /// <summary>
  /// Virtual so subclasses can change the padding; PrepareBitmap reads these properties rather than
  /// the fields.
  /// </summary>
  internal virtual int HorizontalOffset => this.horizontalOffset;

  internal virtual int VerticalOffset => this.verticalOffset;

  protected System.Drawing.Printing.PrinterSettings PrinterConfig
  {
    get => this.printerConfig;
    set => this.printerConfig = value;
  }

  public void Print(Bitmap labelData)
  {
    this._labelBitmap = this.PrepareBitmap(labelData);
    try
    {
      using (PrintDocument printDocument = new PrintDocument()
      {
        PrinterSettings = this.PrinterConfig,
        PrintController = new StandardPrintController()
      })
      {
        // Handlers are attached before Print, which raises PrintPage and then EndPrint before it
        // returns; the using block then disposes the document.
        printDocument.PrintPage += new PrintPageEventHandler(this.OnPrintPage);
        printDocument.EndPrint += new PrintEventHandler(this.OnEndPrint);
        printDocument.Print();
      }
    }
    catch (InvalidPrinterException ex)
    {
      // A printer name that names no valid printer ends here; the exception is swallowed whether
      // or not anyone is subscribed.
      EventHandler<PrinterEventArgs> handler = this.PrintCommandIssued;
      if (handler == null)
        return;
      handler(this, new PrinterEventArgs((PrintExitCode) ConfigLookup.kw(3), new int?(), ex.Message));
    }
    catch (Win32Exception ex)
    {
      // The native error code is passed on so subscribers can tell Win32 failures apart. Other
      // exception types still reach the caller.
      EventHandler<PrinterEventArgs> handler = this.PrintCommandIssued;
      if (handler == null)
        return;
      handler(this, new PrinterEventArgs((PrintExitCode) ConfigLookup.kw(0), new int?(ex.NativeErrorCode), ex.Message));
    }
  }

  private void OnPrintPage(object sender, PrintPageEventArgs ppeArgs)
  {
    Graphics graphics = ppeArgs.Graphics;
    // The whole canvas is drawn at one point taken from config; the offsets already shift the
    // label within it.
    graphics.DrawImage(this._labelBitmap, new PointF(ConfigLookup.qo(0), ConfigLookup.qo(0)));
  }

  private void OnEndPrint(object sender, EventArgs e)
  {
    // Disposed before the queue query so the canvas is released even when no status is reported.
    this._labelBitmap.Dispose();
    this.ReportPrintStatus();
  }

  private void ReportPrintStatus()
  {
    LocalPrintServer server = new LocalPrintServer();
    PrintQueue printQueue = this.GetPrintQueue(server, this.PrinterConfig.PrinterName);
    // GetPrintQueue has already raised its own failure event, so nothing more is sent here.
    if (printQueue == null)
      return;
    PrintExitCode exitCode = PrinterUtility.GetPrintExitCode(printQueue);
    EventHandler<PrinterEventArgs> handler = this.PrintCommandIssued;
    if (handler == null)
      return;
    handler(this, new PrinterEventArgs(exitCode, new int?(), string.Empty));
  }

  private PrintQueue GetPrintQueue(LocalPrintServer server, string printerName)
  {
    try
    {
      return new PrintQueue(server, printerName, (PrintSystemDesiredAccess) ConfigLookup.kw(4));
    }
    catch (PrintQueueException ex)
    {
      // The message is matched against a resource string to choose between two exit codes; any
      // other failure gets the same code as the Win32 path.
      if (ex.Message.Contains(ResourceStringTable.LookupString(34095)))
      {
        EventHandler<PrinterEventArgs> handler = this.PrintCommandIssued;
        if (handler != null)
          handler(this, new PrinterEventArgs((PrintExitCode) ConfigLookup.kw(5), new int?(), string.Empty));
      }
      else
      {
        EventHandler<PrinterEventArgs> handler = this.PrintCommandIssued;
        if (handler != null)
          handler(this, new PrinterEventArgs((PrintExitCode) ConfigLookup.kw(0), new int?(), string.Empty));
      }
      return null;
    }
  }

  private Bitmap PrepareBitmap(Bitmap bitmap)
  {
    // For example, a 400x200 label with offsets 10 and 5 gives a 410x205 canvas whose top and left
    // strips stay blank.
    Bitmap bitmap1 = new Bitmap(bitmap.Width + this.HorizontalOffset, bitmap.Height + this.VerticalOffset);
    // DrawImage with a point uses the image's physical size, so this resolution sets the printed
    // size.
    bitmap1.SetResolution(ConfigLookup.qo(1), ConfigLookup.qo(1));
    using (Graphics graphics = Graphics.FromImage(bitmap1))
    {
      graphics.SmoothingMode = (SmoothingMode) ConfigLookup.kw(6);
      graphics.InterpolationMode = (InterpolationMode) ConfigLookup.kw(7);
      graphics.PixelOffsetMode = (PixelOffsetMode) ConfigLookup.kw(8);
      graphics.TextRenderingHint = (TextRenderingHint) ConfigLookup.kw(9);
      graphics.DrawImage(bitmap, this.HorizontalOffset, this.VerticalOffset);
      // Pending drawing is pushed out before the Graphics is disposed and the canvas is returned.
      graphics.Flush();
    }
    return bitmap1;
  }
}
