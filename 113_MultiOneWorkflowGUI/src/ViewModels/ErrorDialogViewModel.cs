using System;
using System.Windows.Input;
using WpfUtility.Commands;

namespace MultiOneWorkflowGUI.ViewModels
{
    /// <summary>
    /// The dialog shown for an unhandled exception: tells where the log is and closes on request.
    /// </summary>
    public class ErrorDialogViewModel : ViewModel
    {
        public ErrorDialogViewModel(string logLocation)
        {
            LogLocation = logLocation;
        }

        /// <summary>
        /// Raised for every instance, since the dialog is shown just before the process ends.
        /// </summary>
        public static event EventHandler RequestClose;

        public string LogLocation { get; }

        public ICommand CloseCommand
        {
            get { return new RelayCommand(parameter => RequestClose?.Invoke(this, EventArgs.Empty)); }
        }
    }
}
