/*
 * Error page whose message is not fixed. It maps the error code held in Storage.GuiMessage to
 * display text through ErrorCodeToTextMapper, puts that text on a negative-feedback
 * GenericViewModel, and shows it in the error template with a single Retry button.
 */
using MultiOneWorkflowGUI.ViewModels;
using WorkflowActivities.Storage;

namespace MultiOneWorkflowGUI.Services.Views
{
    internal class IdentificationErrorNoDevicesView : WizardPageBaseView
    {
        public IdentificationErrorNoDevicesView(WorkflowStorage storage) : base(storage)
        {
        }

        internal override bool CancelBatchVisible { get { return true; } }
        internal override bool FileLocationVisible { get { return true; } }
        internal override bool FinishBatchVisible { get { return false; } }
        internal override System.Windows.Controls.UserControl UserControl
        {
            get
            {
                // GuiMessage is read when the property is evaluated, not when the view is
                // constructed.
                var viewModel = new GenericViewModel(Storage, Views.ViewFeedbackType.Negative,
                    ErrorCodeToTextMapper.GetErrorTextForErrorCode(Storage.GuiMessage), System.Windows.Visibility.Hidden);
                return GetErrorTemplateViewWithRetry(viewModel, viewModel.RetryCommand);
            }
        }
    }
}
