using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using ActivitiesInterface;
using WorkflowActivities.Storage;
using WorkflowDataHandler;

namespace WorkflowActivities
{
    /// <summary>Takes the machine's default printer for the labels when none is selected.</summary>
    public class SelectDefaultPrinterActivity : WorkflowActivity
    {
        public SelectDefaultPrinterActivity(WorkflowStorage storage, bool waitForUserInput) : base(storage, waitForUserInput) { }

        protected override Step ActivityStep => Step.SelectDefaultPrinter;

        protected override void RunActivity()
        {
            if (!Storage.LabelPrintingEnablePrinter || !string.IsNullOrEmpty(Storage.LabelPrintingSelectedPrinter))
            {
                Succeed();
                return;
            }

            var printer = new PrinterSettings();
            if (!printer.IsValid)
            {
                Fail(Step.SelectDefaultPrinterError, ExitCode.LabelDataPrinterFailed, Languages.Languages.PrefixWithErrorNumber(Languages.Resources.ComponentStrings.ValidateDirectPrinterActivity_PrinterIsNoLongerConnected));
                return;
            }

            Storage.LabelPrintingSelectedPrinter = printer.PrinterName;
            Succeed();
        }
    }

    /// <summary>Checks that the selected label printer is still installed.</summary>
    public class ValidateDirectPrinterActivity : WorkflowActivity
    {
        public ValidateDirectPrinterActivity(WorkflowStorage storage, bool waitForUserInput) : base(storage, waitForUserInput) { }

        protected override Step ActivityStep => Step.ValidateDirectPrinter;

        protected override void RunActivity()
        {
            if (!Storage.LabelPrintingEnablePrinter)
            {
                Succeed();
                return;
            }

            if (!PrinterModule.PrinterUtility.AllInstalledPrinters().Contains(Storage.LabelPrintingSelectedPrinter))
            {
                Fail(Step.PrinterError, ExitCode.LabelDataPrinterFailed, Languages.Languages.PrefixWithErrorNumber(Languages.Resources.ComponentStrings.ValidateDirectPrinterActivity_PrinterIsNoLongerConnected));
                return;
            }

            Succeed();
        }
    }

    /// <summary>Draws the label of the configured device: one line per label field the settings ask for.</summary>
    public class WorkflowGenerateLabelImageActivity : WorkflowActivity
    {
        private const int LABEL_DPI = 100;

        public WorkflowGenerateLabelImageActivity(WorkflowStorage storage, bool waitForUserInput) : base(storage, waitForUserInput) { }

        protected override Step ActivityStep => Step.GenerateLabelImage;

        protected override void RunActivity()
        {
            if (!Storage.LabelPrintingEnablePrinter)
            {
                Succeed();
                return;
            }

            try
            {
                var lines = new System.Collections.Generic.List<string>();
                var device = Storage.WriteDevice ?? Storage.ReadDevice;
                if (device != null)
                {
                    lines.Add(device.DisplayName);
                    if (Storage.LabelPrintingPrintVersion) lines.Add(device.Version);
                    if (Storage.LabelPrintingPrintDeviceUniqueId && device.Node != null) lines.Add(device.Node.ToString());
                }
                if (Storage.LabelPrintingPrintDate) lines.Add(DateTime.Now.ToString("yyyy-MM-dd"));
                if (Storage.LabelPrintingPrintCustomField1) lines.Add(Storage.DataLoggingCustomFields.CustomField1);
                if (Storage.LabelPrintingPrintCustomField2) lines.Add(Storage.DataLoggingCustomFields.CustomField2);

                // The label size is in inches; at 100 dpi one pixel is the printer's unit (1/100 inch).
                var image = new Bitmap(Math.Max(1, (int)(Storage.LabelWidth * LABEL_DPI)), Math.Max(1, (int)(Storage.LabelHeight * LABEL_DPI)));
                image.SetResolution(LABEL_DPI, LABEL_DPI);
                using (var graphics = Graphics.FromImage(image))
                using (var font = new Font(FontFamily.GenericSansSerif, Math.Max(1, Storage.LabelFontSize)))
                {
                    graphics.Clear(Color.White);
                    graphics.DrawString(string.Join(Environment.NewLine, lines), font, Brushes.Black, 0, 0);
                }

                Storage.LabelImage = image;
            }
            catch (Exception e)
            {
                Fail(Step.LabelCreationError, ExitCode.LabelDataGenerationFailed, Languages.Languages.PrefixWithErrorNumber(Languages.Resources.ComponentStrings.GenerateLabelImageActivity_LabelCannotBeCreated) + " " + e.Message);
                return;
            }

            Succeed();
        }
    }

    /// <summary>Prints the label image on the selected printer.</summary>
    public class PrintingActivity : WorkflowActivity
    {
        public PrintingActivity(WorkflowStorage storage, bool waitForUserInput) : base(storage, waitForUserInput) { }

        protected override Step ActivityStep => Step.Printing;

        protected override void RunActivity()
        {
            if (!Storage.LabelPrintingEnablePrinter || Storage.LabelImage == null)
            {
                Succeed();
                return;
            }

            try
            {
                using (var document = new PrintDocument())
                {
                    document.PrinterSettings.PrinterName = Storage.LabelPrintingSelectedPrinter;
                    document.PrintPage += (s, e) => e.Graphics.DrawImage(Storage.LabelImage, 0, 0);
                    document.Print();
                }
            }
            catch (Exception e)
            {
                Fail(Step.PrintingError, ExitCode.LabelDataPrinterFailed, Languages.Languages.PrefixWithErrorNumber(Languages.Resources.ComponentStrings.PrintingActivity_PrintingErrorOccurred) + " " + e.Message);
                return;
            }

            Succeed();
        }
    }
}
