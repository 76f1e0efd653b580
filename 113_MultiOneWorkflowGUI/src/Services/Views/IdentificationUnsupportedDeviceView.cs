/*
 * Error page that turns the error code in Storage.GuiMessage, together with
 * Storage.GuiMessageParams, into text. It shows that text on the negative error template with a
 * single Retry button bound to RetryCommand.
 */
using MultiOneWorkflowGUI.ViewModels;
using WorkflowActivities.Storage;

namespace MultiOneWorkflowGUI.Services.Views
{
    internal class IdentificationUnsupportedDeviceView : WizardPageBaseView
    {
        public IdentificationUnsupportedDeviceView(WorkflowStorage storage) : base(storage)
        {
        }

        internal override System.Windows.Controls.UserControl UserControl
        {
            get
            {
                // This uses the mapper overload that also takes the parameters, unlike the
                // no-devices page.
                var viewModel = new GenericViewModel(Storage, Views.ViewFeedbackType.Negative,
                    ErrorCodeToTextMapper.GetErrorTextForErrorCode(Storage.GuiMessage, Storage.GuiMessageParams), System.Windows.Visibility.Hidden);
                return GetErrorTemplateViewWithRetry(viewModel, viewModel.RetryCommand);
            }
        }

        internal override bool CancelBatchVisible { get { return true; } }
        internal override bool FileLocationVisible { get { return true; } }
        internal override bool FinishBatchVisible { get { return false; } }
    }
}
