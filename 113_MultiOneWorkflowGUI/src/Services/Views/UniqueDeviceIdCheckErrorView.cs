/*
 * Error page that shows Storage.GuiMessage as is, with no code mapping or error-number prefix, on
 * the negative error template with a Retry button. Unlike most retry pages here, it passes
 * Visibility.Visible to the view model and hides the file location.
 */
using MultiOneWorkflowGUI.ViewModels;
using WorkflowActivities.Storage;

namespace MultiOneWorkflowGUI.Services.Views
{
    internal class UniqueDeviceIdCheckErrorView : WizardPageBaseView
    {
        public UniqueDeviceIdCheckErrorView(WorkflowStorage storage) : base(storage)
        {
        }

        internal override System.Windows.Controls.UserControl UserControl
        {
            get
            {
                var viewModel = new GenericViewModel(Storage, Views.ViewFeedbackType.Negative,
                    Storage.GuiMessage, System.Windows.Visibility.Visible);
                return GetErrorTemplateViewWithRetry(viewModel, viewModel.RetryCommand);
            }
        }

        internal override bool CancelBatchVisible { get { return true; } }
        internal override bool FinishBatchVisible { get { return false; } }
        internal override bool FileLocationVisible { get { return false; } }
    }
}
