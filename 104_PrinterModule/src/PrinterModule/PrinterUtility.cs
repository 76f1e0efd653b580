/*
 * Reads Windows printer information: installed and default printer names through
 * System.Drawing.Printing, connection state and driver-based type through WMI Win32_Printer
 * queries, and an exit code from a System.Printing queue status. Each WMI method scans every
 * printer and compares names by exact, case-sensitive equality. The methods are static and share
 * no state.
 */
using System.Collections.Generic;
using System.Linq;
using System.Printing;
using System.Drawing.Printing;
using System;
using System.Management;

namespace PrinterModule
{
	public static class PrinterUtility
	{
		private const string DYMO_PRINTER_TYPE = "DYMO LabelWriter 450";

		private const string DYMO_TURBO_PRINTER_TYPE = "DYMO LabelWriter 450 Turbo";

		private const string ZEBRA_PRINTER_TYPE = "ZDesigner GX430t";

		public const string NO_DEFAULT_PRINTER = "Default printer is not set.";

		public static bool PrinterIsConnected(string printerName)
		{
			string name = null;
			var managementObjectSearcher = new ManagementObjectSearcher("SELECT * FROM Win32_Printer");
			try
			{
				using (var enumerator = managementObjectSearcher.Get().GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						ManagementBaseObject current = enumerator.Current;
						name = (string)current.GetPropertyValue("Name");
						if (name == printerName)
						{
							if (!(bool)current.GetPropertyValue("WorkOffline"))
							{
								return true;
							}
						}
					}
				}
			}
			finally { ((IDisposable)managementObjectSearcher)?.Dispose(); }
			return false;
		}

		public static List<string> AllInstalledPrinters()
		{
			return PrinterSettings.InstalledPrinters.Cast<string>().ToList();
		}

		public static string DefaultPrinterName()
		{
			var defaultPrinterSettings = new PrinterSettings();
			return defaultPrinterSettings.PrinterName;
		}

		public static PrinterType GetPrinterType(string printerName)
		{
			string name = null;
			string driverName = null;
			var managementObjectSearcher = new ManagementObjectSearcher("SELECT * FROM Win32_Printer");
			try
			{
				using (var enumerator = managementObjectSearcher.Get().GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						ManagementBaseObject current = enumerator.Current;
						name = (string)current.GetPropertyValue("Name");
						if (!(name == printerName))
						{
							continue;
						}
						driverName = (string)current.GetPropertyValue("DriverName");
						// Exact equality, so a Turbo driver name fails this test and is caught by
						// the next one.
						if (driverName == DYMO_PRINTER_TYPE)
						{
							return PrinterType.DYMO;
						}
						if (driverName == DYMO_TURBO_PRINTER_TYPE)
						{
							return PrinterType.DYMO_TURBO;
						}
						if (driverName == ZEBRA_PRINTER_TYPE)
						{
							return PrinterType.ZEBRA;
						}
					}
				}
			}
			finally { ((IDisposable)managementObjectSearcher)?.Dispose(); }
			return PrinterType.UNKNOWN;
		}

		internal static PrintExitCode GetPrintExitCode(PrintQueue pq)
		{
			// QueueStatus is a flag set, so each test matches only a status equal to that one
			// value; combined flags such as Offline with Error leave ERROR_UNKNOWN.
			PrintExitCode result = PrintExitCode.ERROR_UNKNOWN;
			if (pq.QueueStatus == PrintQueueStatus.Error)
			{
				result = PrintExitCode.ERROR_PRINTER;
			}
			if (pq.QueueStatus == PrintQueueStatus.Offline)
			{
				result = PrintExitCode.ERROR_OFFLINE;
			}
			if (pq.QueueStatus == PrintQueueStatus.PaperJam)
			{
				result = PrintExitCode.ERROR_PAPER_JAM;
			}
			if (pq.QueueStatus == PrintQueueStatus.None)
			{
				result = PrintExitCode.SUCCESS;
			}

			return result;
		}
	}
}
