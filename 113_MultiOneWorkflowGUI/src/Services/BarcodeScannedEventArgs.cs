/*
 * Carries the text from one barcode scan to event handlers as a read-only Result set once in the
 * constructor.
 */
using System;
using System.Windows.Forms;
using MultiOneWorkflowGUI.ViewModels;

namespace MultiOneWorkflowGUI.Services

{
    public class BarcodeScannedEventArgs : EventArgs
    {
        public BarcodeScannedEventArgs(string result)
        {
            Result = result;
        }

        public string Result { get; }
    }
}
