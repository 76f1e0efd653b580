/*
 * Error page for a device-info mismatch. The message is a fixed WorkflowStrings entry prefixed
 * with an error number, not text from storage, and the page offers retry through the view model's
 * RetryCommand. Cancel and file location are shown, finish is hidden, and progress bar visibility
 * is left to the base class.
 */
using System.Windows;
using System.Windows.Controls;
using Languages;
using Languages.Resources;
using MultiOneWorkflowGUI.ViewModels;
using WorkflowActivities.Storage;

namespace MultiOneWorkflowGUI.Services.Views
{
    internal class DeviceInfoMismatchErrorView : WizardPageBaseView
    {
        public DeviceInfoMismatchErrorView(WorkflowStorage storage)
            : base(storage)
        {
        }

        internal override UserControl UserControl
        {
            get
            {
                var viewModel = new GenericViewModel(Storage, ViewFeedbackType.Negative, Languages.Languages.PrefixWithErrorNumber(WorkflowStrings.DeviceInfoMismatchErrorView_DeviceInfoMismatchError), Visibility.Visible);
                return GetErrorTemplateViewWithRetry(viewModel, viewModel.RetryCommand);
            }
        }

        internal override bool CancelBatchVisible
        {
            get
            {
                return true;
            }
        }

        internal override bool FileLocationVisible
        {
            get
            {
                return true;
            }
        }

        internal override bool FinishBatchVisible
        {
            get
            {
                return false;
            }
        }
    }
}
