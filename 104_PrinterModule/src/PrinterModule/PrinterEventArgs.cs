/*
 * Carries one print outcome to PrintCommandIssued subscribers: an exit code, an optional native
 * Win32 error code and a message.
 */
using System;

namespace PrinterModule
{
  public class PrinterEventArgs : EventArgs
  {
    public PrinterEventArgs(
      PrintExitCode exitCode,
      int? win32ErrorCode,
      string exceptionMessage)
    {
      this.ExitCode = exitCode;
      this.ExceptionMessage = exceptionMessage;
      this.Win32ErrorCode = win32ErrorCode;
    }

    public PrintExitCode ExitCode { get; set; }

    public int? Win32ErrorCode { get; set; }

    public string ExceptionMessage { get; set; }

    /// <summary>
    /// The format string comes from the resource table; a null Win32 code formats as empty text.
    /// </summary>
    public string ToStringCustom() => string.Format(ResourceStringTable.LookupString(34251), this.ExceptionMessage, this.Win32ErrorCode);
  }
}
