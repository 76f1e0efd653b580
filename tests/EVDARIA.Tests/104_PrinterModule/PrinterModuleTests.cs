using System;
using System.Drawing;
using System.IO;
using System.Xml.Linq;
using PrinterModule;
using Xunit;

namespace EVDARIA.Tests.PrinterModule
{
    public class PrinterModuleTests
    {
        /// <summary>
        /// Runs the action with the WMI stand-in listing, besides its usual objects, the given printers.
        /// </summary>
        private static void WithPrinters(Action action, params XElement[] printers)
        {
            string defaultFile = Path.Combine(Path.GetDirectoryName(new Uri(typeof(PrinterUtility).Assembly.CodeBase).LocalPath), "Wmi.settings.xml");
            XElement settings = File.Exists(defaultFile) ? XElement.Load(defaultFile) : new XElement("Wmi");
            settings.Add(printers);
            string file = Path.Combine(Path.GetTempPath(), "printers-" + Guid.NewGuid() + ".xml");
            settings.Save(file);
            Environment.SetEnvironmentVariable("EVDARIA_WMI_SETTINGS", file);
            try
            {
                action();
            }
            finally
            {
                Environment.SetEnvironmentVariable("EVDARIA_WMI_SETTINGS", null);
                File.Delete(file);
            }
        }

        private static XElement Printer(string name, string driver, bool offline) =>
            new XElement("Win32_Printer", new XAttribute("Name", name), new XAttribute("DriverName", driver), new XAttribute("WorkOffline", offline));

        [Fact]
        public void PrinterTypeAndConnectionComeFromTheInstalledPrinter()
        {
            WithPrinters(() =>
            {
                Assert.Equal(PrinterType.DYMO, PrinterUtility.GetPrinterType("Dymo"));
                Assert.Equal(PrinterType.DYMO_TURBO, PrinterUtility.GetPrinterType("Turbo"));
                Assert.Equal(PrinterType.ZEBRA, PrinterUtility.GetPrinterType("Zebra"));
                Assert.Equal(PrinterType.UNKNOWN, PrinterUtility.GetPrinterType("Other"));
                Assert.True(PrinterUtility.PrinterIsConnected("Zebra"));
                Assert.False(PrinterUtility.PrinterIsConnected("Turbo"));
                Assert.False(PrinterUtility.PrinterIsConnected("Missing"));
            },
            Printer("Dymo", "DYMO LabelWriter 450", false),
            Printer("Turbo", "DYMO LabelWriter 450 Turbo", true),
            Printer("Zebra", "ZDesigner GX430t", false),
            Printer("Other", "Generic", false));
        }

        [Fact]
        public void LabelForTheDefaultPrinterStopsAtTheHiddenDrawingSettings()
        {
            // No printer is installed here (the default name is empty). The label is prepared for the printer the
            // factory picks; the drawing settings are hidden values (ConfigLookup.kw(6) as smoothing mode), which the
            // graphics library refuses, so the job stops before the print call and reports nothing.
            Assert.Empty(PrinterUtility.AllInstalledPrinters());
            var name = PrinterUtility.DefaultPrinterName();
            var printer = PrinterFactory.CreatePrinter(name, PrinterUtility.GetPrinterType(name));
            PrinterEventArgs issued = null;
            printer.PrintCommandIssued += (s, e) => issued = e;
            using (var label = new Bitmap(200, 100))
            {
                Assert.Throws<ArgumentException>(() => printer.Print(label));
            }
            Assert.Null(issued);
        }
    }
}
