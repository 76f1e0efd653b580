/*
 * Builds an error page whose text is a fixed localized string, prefixed with an error number by
 * PrefixWithErrorNumber, on a negative-feedback GenericViewModel. The base class wraps it in the
 * error template with one Retry button, bound to the view model's RetryCommand.
 */
using MultiOneWorkflowGUI.ViewModels;
using Languages;
using WorkflowActivities.Storage;

namespace MultiOneWorkflowGUI.Services.Views
{
    internal class IdentificationErrorMultipleDevicesView : WizardPageBaseView
    {
        public IdentificationErrorMultipleDevicesView(WorkflowStorage storage) : base(storage)
        {
        }

        internal override System.Windows.Controls.UserControl UserControl
        {
            get
            {
                var viewModel = new GenericViewModel(Storage, Views.ViewFeedbackType.Negative, 
                    Languages.Languages.PrefixWithErrorNumber(Languages.Resources.WorkflowStrings.IdentificationErrorMultipleDevicesView_MultipleDevicesConnected), System.Windows.Visibility.Hidden);
                // Each read of this property builds a new view model and a new view.
                return GetErrorTemplateViewWithRetry(viewModel, viewModel.RetryCommand);
            }
        }

        internal override bool CancelBatchVisible { get { return true; } }
        internal override bool FileLocationVisible { get { return true; } }
        internal override bool FinishBatchVisible { get { return false; } }
    }
}
