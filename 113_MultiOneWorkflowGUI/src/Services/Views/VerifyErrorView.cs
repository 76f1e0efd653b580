/*
 * Error page for a failed verification. It shows a fixed localized message prefixed with an error
 * number on the negative error template, with Retry on the left and Skip on the right, built the
 * same way as the write-error page.
 */
using MultiOneWorkflowGUI.ViewModels;
using WorkflowActivities.Storage;

namespace MultiOneWorkflowGUI.Services.Views
{
    internal class VerifyErrorView : WizardPageBaseView
    {
        public VerifyErrorView(WorkflowStorage storage) : base(storage)
        {
        }

        internal override System.Windows.Controls.UserControl UserControl
        {
            get
            {
                var viewModel = new GenericViewModel(Storage, Views.ViewFeedbackType.Negative,
                    Languages.Languages.PrefixWithErrorNumber(Languages.Resources.WorkflowStrings.VerifyErrorView_VerificationFailed), System.Windows.Visibility.Visible);
                return GetErrorTemplateViewWithRetrySkip(viewModel, viewModel.RetryCommand, viewModel.SkipCommand);
            }
        }

        internal override bool CancelBatchVisible { get { return true;} }
        internal override bool FileLocationVisible { get { return true; } }
        internal override bool FinishBatchVisible { get { return false; } }
    }
}
