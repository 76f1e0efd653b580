/*
 * Error page for a failed write. It shows a fixed localized message prefixed with an error number,
 * passes Visibility.Visible to the view model, and uses the negative error template with Retry on
 * the left and Skip on the right. Cancel batch and file location stay visible, and finish batch is
 * hidden.
 */
using MultiOneWorkflowGUI.ViewModels;
using Languages.Resources;
using System.Windows;
using System.Windows.Controls;
using WorkflowActivities.Storage;

namespace MultiOneWorkflowGUI.Services.Views
{
    internal class WriteErrorView : WizardPageBaseView
    {
        public WriteErrorView(WorkflowStorage storage) : base(storage)
        {
        }

        internal override System.Windows.Controls.UserControl UserControl
        {
            get
            {
                var viewModel = new GenericViewModel(Storage, Views.ViewFeedbackType.Negative,
                    Languages.Languages.PrefixWithErrorNumber(WorkflowStrings.WriteErrorView_WriteFailed), Visibility.Visible);
                return GetErrorTemplateViewWithRetrySkip(viewModel, viewModel.RetryCommand, viewModel.SkipCommand);
            }
        }

        internal override bool CancelBatchVisible { get { return true; } }
        internal override bool FileLocationVisible { get { return true; } }
        internal override bool FinishBatchVisible { get { return false; } }
    }
}
