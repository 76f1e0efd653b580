/*
 * Error page that shows Storage.GuiMessage verbatim, without the error-code mapper or an
 * error-number prefix. It uses the negative error template with no buttons of its own, while
 * cancel batch and file location stay visible.
 */
using MultiOneWorkflowGUI.ViewModels;
using WorkflowActivities.Storage;

namespace MultiOneWorkflowGUI.Services.Views
{
    internal class SingleShotSchedulerErrorView : WizardPageBaseView
    {
        public SingleShotSchedulerErrorView(WorkflowStorage storage) : base(storage)
        {
        }

        internal override System.Windows.Controls.UserControl UserControl
        {
            get
            {
                var viewModel = new GenericViewModel(Storage, Views.ViewFeedbackType.Negative,
                    Storage.GuiMessage, System.Windows.Visibility.Hidden);
                return GetErrorTemplateView(viewModel);
            }
        }

        internal override bool CancelBatchVisible { get { return true; } }
        internal override bool FileLocationVisible { get { return true; } }
        internal override bool FinishBatchVisible { get { return false; } }
    }
}
