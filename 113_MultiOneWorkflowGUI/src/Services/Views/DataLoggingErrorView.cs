/*
 * Error page for a data-logging failure. It offers retry and skip commands from one negative
 * GenericViewModel built over Storage.GuiMessage, with file location shown.
 */
using System.Windows;
using System.Windows.Controls;
using MultiOneWorkflowGUI.ViewModels;
using WorkflowActivities.Storage;

namespace MultiOneWorkflowGUI.Services.Views
{
    internal class DataLoggingErrorView : WizardPageBaseView
    {
        public DataLoggingErrorView(WorkflowStorage storage)
            : base(storage)
        {
        }

        internal override UserControl UserControl
        {
            get
            {
                var viewModel = new GenericViewModel(Storage, ViewFeedbackType.Negative, Storage.GuiMessage, Visibility.Hidden);
                // Retry and skip both come from the view model created just above, and a later
                // read of UserControl builds a new pair.
                return GetErrorTemplateViewWithRetrySkip(viewModel, viewModel.RetryCommand, viewModel.SkipCommand);
            }
        }

        internal override bool CancelBatchVisible
        {
            // Unlike most error pages in this set, cancel is hidden while this page is shown.
            get
            {
                return false;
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
