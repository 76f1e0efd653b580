/*
 * Error page for a failed schedule run. It shows Storage.GuiMessage unchanged in a negative view
 * model, with the visibility argument Hidden, and wires that model's RetryCommand into the retry
 * template. Cancel and file location are shown, and finish is hidden.
 */
using System.Windows;
using System.Windows.Controls;
using MultiOneWorkflowGUI.ViewModels;
using WorkflowActivities.Storage;

namespace MultiOneWorkflowGUI.Services.Views
{
    internal class ExecuteSchedulerErrorView : WizardPageBaseView
    {
        public ExecuteSchedulerErrorView(WorkflowStorage storage)
            : base(storage)
        {
        }

        internal override UserControl UserControl
        {
            get
            {
                var viewModel = new GenericViewModel(Storage, ViewFeedbackType.Negative, Storage.GuiMessage, Visibility.Hidden);
                // Each read creates a new view model, so the RetryCommand bound here belongs to
                // that fresh instance.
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
