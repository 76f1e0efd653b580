/*
 * Success page that ends a batch. A positive view model with the finish-batch text goes into the
 * success template, and this is the one page in the set whose FinishBatchVisible returns true.
 */
using System.Windows;
using Languages.Resources;
using MultiOneWorkflowGUI.ViewModels;
using WorkflowActivities.Storage;

namespace MultiOneWorkflowGUI.Services.Views
{
    internal class FinishBatchView : WizardPageBaseView
    {
        public FinishBatchView(WorkflowStorage storage) 
            : base(storage)
        {
        }

        internal override System.Windows.Controls.UserControl UserControl
        {
            get
            {
                var viewModel = new GenericViewModel(Storage, ViewFeedbackType.Positive, WorkflowStrings.FinishBatchView_FinishBatch, Visibility.Visible);
                return GetSuccessTemplateView(viewModel, WorkflowStrings.FinishBatchView_FinishBatch);
            }
        }

        internal override bool CancelBatchVisible
        {
            get
            {
                // Cancel is hidden while finish is shown, so the two batch buttons never appear
                // together on this page.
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
                return true;
            }
        }
    }
}
