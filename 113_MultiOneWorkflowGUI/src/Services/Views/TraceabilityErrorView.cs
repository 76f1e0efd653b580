/*
 * Error page that maps the code in Storage.GuiMessage to text and offers two choices on the
 * negative error template. Retry goes on the left button and Skip on the right, bound to
 * RetryCommand and SkipCommand.
 */
using MultiOneWorkflowGUI.ViewModels;
using WorkflowActivities.Storage;

namespace MultiOneWorkflowGUI.Services.Views
{
    internal class TraceabilityErrorView : WizardPageBaseView
    {
        public TraceabilityErrorView(WorkflowStorage storage) : base(storage)
        {
        }

        internal override System.Windows.Controls.UserControl UserControl
        {
            get
            {
                var viewModel = new GenericViewModel(Storage, Views.ViewFeedbackType.Negative,
                    ErrorCodeToTextMapper.GetErrorTextForErrorCode(Storage.GuiMessage), System.Windows.Visibility.Hidden);
                return GetErrorTemplateViewWithRetrySkip(viewModel, viewModel.RetryCommand, viewModel.SkipCommand);
            }
        }

        /// <summary>
        /// Cancel batch and file location stay visible beside the two buttons.
        /// </summary>
        internal override bool CancelBatchVisible { get { return true; } }
        internal override bool FileLocationVisible { get { return true; } }
        internal override bool FinishBatchVisible { get { return false; } }
    }
}
