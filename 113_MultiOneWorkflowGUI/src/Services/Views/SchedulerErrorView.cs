/*
 * Error page for a scheduler failure. Storage.GuiMessage is shown unchanged, and only the view
 * model's ExitCommand is passed to the exit template.
 */
using System.Windows;
using System.Windows.Controls;
using MultiOneWorkflowGUI.ViewModels;
using WorkflowActivities.Storage;

namespace MultiOneWorkflowGUI.Services.Views
{
    internal class SchedulerErrorView : WizardPageBaseView
    {
        public SchedulerErrorView(WorkflowStorage storage)
            : base(storage)
        {
        }

        internal override UserControl UserControl
        {
            get
            {
                var viewModel = new GenericViewModel(Storage, ViewFeedbackType.Negative, Storage.GuiMessage, Visibility.Hidden);
                return GetErrorTemplateViewWithExit(viewModel, viewModel.ExitCommand);
            }
        }

        internal override bool CancelBatchVisible
        {
            get
            {
                // Cancel is hidden here, unlike ExecuteSchedulerErrorView, which offers retry with
                // cancel shown; this page gives only the exit command from this class.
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
