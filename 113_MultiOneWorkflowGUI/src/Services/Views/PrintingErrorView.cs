/*
 * Error page for a printing failure. Storage.GuiMessage is mapped through ErrorCodeToTextMapper,
 * shown in a negative view model, and paired with both retry and skip commands.
 */
using System.Windows;
using System.Windows.Controls;
using MultiOneWorkflowGUI.ViewModels;
using WorkflowActivities.Storage;

namespace MultiOneWorkflowGUI.Services.Views
{
    internal class PrintingErrorView : WizardPageBaseView
    {
        public PrintingErrorView(WorkflowStorage storage)
            : base(storage)
        {
        }

        internal override UserControl UserControl
        {
            get
            {
                var viewModel = new GenericViewModel(Storage, ViewFeedbackType.Negative, ErrorCodeToTextMapper.GetErrorTextForErrorCode(Storage.GuiMessage), Visibility.Visible);
                return GetErrorTemplateViewWithRetrySkip(viewModel, viewModel.RetryCommand, viewModel.SkipCommand);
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
                // File location is hidden here while cancel stays visible; the other retry-skip
                // pages in this set all show file location.
                return false;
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
