/*
 * Page for choosing a single-shot file. Its control uses the GenericViewModel overload that takes
 * the file-system service, and it adds an open-file button whose visibility the base class chooses
 * from the feature file selection mode.
 */
using MultiOneWorkflowGUI.ViewModels;
using WorkflowActivities.Storage;

namespace MultiOneWorkflowGUI.Services.Views
{
    internal class SingleShotOpenFileView : WizardPageBaseView
    {
        private readonly IFileSystemService _fileSystemService;

        public SingleShotOpenFileView(WorkflowStorage storage, IFileSystemService fileSystemService) : base(storage)
        {
            _fileSystemService = fileSystemService;
            // Creating this view, not showing it, empties both paths in storage.
            storage.FileLocation = string.Empty;
            storage.SingleShotSchedulerFileLocation = string.Empty;
        }

        internal override System.Windows.Controls.UserControl UserControl
        {
            get
            {
                var viewModel = new GenericViewModel(Storage, _fileSystemService);
                return GetSingleShotTemplateViewWithCancel(viewModel, viewModel.ShowOpenFileCommand);
            }
        }

        internal override bool CancelBatchVisible { get { return true; } }
        internal override bool FileLocationVisible { get { return false; } }
        internal override bool FinishBatchVisible { get { return false; } }
    }
}
