/*
 * Error page that maps the error code in Storage.GuiMessage to text and shows it on the negative
 * error template. It offers a single Skip button, not Retry, bound to SkipCommand, and passes
 * Visibility.Visible to the view model where most identification errors pass Hidden.
 */
using MultiOneWorkflowGUI.ViewModels;
using WorkflowActivities.Storage;

namespace MultiOneWorkflowGUI.Services.Views
{
    internal class SetFeatureWriteFlagsMultiOneDirtyBitsInvalidView : WizardPageBaseView
    {
        public SetFeatureWriteFlagsMultiOneDirtyBitsInvalidView(WorkflowStorage storage) : base(storage)
        {
        }

        internal override System.Windows.Controls.UserControl UserControl
        {
            get
            {
                var viewModel = new GenericViewModel(Storage, Views.ViewFeedbackType.Negative,
                    ErrorCodeToTextMapper.GetErrorTextForErrorCode(Storage.GuiMessage), System.Windows.Visibility.Visible);
                return GetErrorTemplateViewWithSkip(viewModel, viewModel.SkipCommand);
            }
        }

        internal override bool CancelBatchVisible { get { return true; } }
        internal override bool FileLocationVisible { get { return true; } }
        internal override bool FinishBatchVisible { get { return false; } }
    }
}
