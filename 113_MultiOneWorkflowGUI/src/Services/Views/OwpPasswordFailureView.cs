/*
 * Error page for an OwpPassword failure. Storage.GuiMessage is mapped through
 * ErrorCodeToTextMapper and shown in a negative view model whose RetryCommand drives the retry
 * template. Cancel and file location are shown, and finish is hidden.
 */
using System.Windows;
using System.Windows.Controls;
using MultiOneWorkflowGUI.ViewModels;
using WorkflowActivities.Storage;

namespace MultiOneWorkflowGUI.Services.Views
{
    internal class OwpPasswordFailureView : WizardPageBaseView
    {
        public OwpPasswordFailureView(WorkflowStorage storage)
            : base(storage)
        {
        }

        #region Overrides of WizardPageBaseView

        internal override UserControl UserControl
        {
            get
            {
                // The mapping runs on each read, so a different code stored before the next build
                // gives different text.
                var viewModel = new GenericViewModel(Storage, ViewFeedbackType.Negative, ErrorCodeToTextMapper.GetErrorTextForErrorCode(Storage.GuiMessage), Visibility.Visible);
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

        #endregion
    }
}
