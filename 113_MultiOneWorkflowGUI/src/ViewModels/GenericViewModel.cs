using System.IO;
using System.Windows;
using System.Windows.Input;
using ActivitiesInterface;
using MultiOneWorkflowGUI.Commands;
using MultiOneWorkflowGUI.Services;
using MultiOneWorkflowGUI.Services.Views;
using WorkflowActivities.Storage;
using WpfUtility.Commands;

namespace MultiOneWorkflowGUI.ViewModels
{
    /// <summary>
    /// View model of a wizard step page: the status text and its feedback look, whether the
    /// identified device is shown, and the buttons, which hand the user's answer to the waiting
    /// activity through the storage.
    /// </summary>
    public class GenericViewModel : ViewModel
    {
        private readonly IFileSystemService _fileSystemService;
        private string _message;
        private ViewFeedbackType _feedbackType;

        public GenericViewModel(WorkflowStorage storage, ViewFeedbackType feedbackType, string message, Visibility deviceInformationVisibility)
        {
            Storage = storage;
            _feedbackType = feedbackType;
            _message = message;
            DeviceInformationVisibility = deviceInformationVisibility;
        }

        /// <summary>
        /// Page that asks for a file: neutral, no message, no device shown.
        /// </summary>
        public GenericViewModel(WorkflowStorage storage, IFileSystemService fileSystemService)
            : this(storage, ViewFeedbackType.Neutral, string.Empty, Visibility.Hidden)
        {
            _fileSystemService = fileSystemService;
        }

        public string Message
        {
            get { return _message; }
            protected set
            {
                _message = value;
                InvokePropertyChanged(nameof(Message));
            }
        }

        public ViewFeedbackType FeedbackType
        {
            get { return _feedbackType; }
            protected set
            {
                _feedbackType = value;
                InvokePropertyChanged(nameof(FeedbackType));
            }
        }

        public Visibility DeviceInformationVisibility { get; }

        /// <summary>
        /// The device the workflow works on, as it was identified.
        /// </summary>
        public string DeviceName
        {
            get { return Storage.ReadDevice?.DisplayName ?? string.Empty; }
        }

        public ICommand RetryCommand
        {
            get { return new RelayCommand(parameter => SetUserAction(UserAction.Retry)); }
        }

        public ICommand SkipCommand
        {
            get { return new RelayCommand(parameter => SetUserAction(UserAction.Skip)); }
        }

        public ICommand ExitCommand
        {
            get { return new RelayCommand(parameter => SetUserAction(UserAction.Cancel)); }
        }

        public virtual ICommand OkCommand
        {
            get { return new RelayCommand(parameter => SetUserAction(UserAction.Continue)); }
        }

        public ICommand ProceedCommand
        {
            get { return new RelayCommand(parameter => SetUserAction(UserAction.Continue)); }
        }

        public ICommand DeviceConnectedCommand
        {
            get { return new RelayCommand(parameter => SetUserAction(UserAction.Continue)); }
        }

        public ICommand ShowOpenFileCommand
        {
            get { return new RelayCommand(parameter => new ShowOpenFileWindowCommand().Execute(Storage, _fileSystemService)); }
        }

        /// <summary>
        /// A scanned barcode names a feature file in the barcode folder: the one file of that name
        /// is opened as a picked file is; none, or several with different extensions, is an error.
        /// </summary>
        internal void BarcodeScanned(object sender, BarcodeScannedEventArgs e)
        {
            var files = Directory.GetFiles(Storage.BarcodeReadingFeaturesFilesLocation, e.Result.Trim() + ".*");
            if (files.Length != 1)
            {
                var errorCode = files.Length == 0 ? ErrorCode.ComponentsBarcodeScanningScannedFileDoesNotExist : ErrorCode.ComponentsBarcodeScanningFilesWithDifferentExtensionAreFound;
                FeedbackType = ViewFeedbackType.Negative;
                Message = ErrorCodeToTextMapper.GetErrorTextForErrorCode(((int)errorCode).ToString());
                return;
            }

            new ShowOpenFileWindowCommand().Execute(Storage, new ScannedFile(files[0]));
        }

        /// <summary>
        /// Setting the action releases the activity that waits for the user.
        /// </summary>
        protected void SetUserAction(UserAction userAction)
        {
            Storage.UserAction = userAction;
        }

        /// <summary>
        /// The scanned file, handed to the open-file rules in place of the file dialog.
        /// </summary>
        private class ScannedFile : IFileSystemService
        {
            private readonly string _file;

            public ScannedFile(string file)
            {
                _file = file;
            }

            public string GetFileLocation(string defaultPath, string filter)
            {
                return _file;
            }
        }
    }
}
