/*
 * Neutral waiting page with a fixed localized message on the plain template, leaving cancel batch
 * and file location visible. Unlike the connect-device prompt, it adds no OK button.
 */
using MultiOneWorkflowGUI.ViewModels;
using Languages.Resources;
using WorkflowActivities.Storage;

namespace MultiOneWorkflowGUI.Services.Views
{
    internal class WaitForDevicePresentView : WizardPageBaseView
    {
        internal WaitForDevicePresentView(WorkflowStorage storage) : base(storage)
        {
        }

        internal override System.Windows.Controls.UserControl UserControl
        {
            get
            {
                var viewModel = new GenericViewModel(Storage, Views.ViewFeedbackType.Neutral,
                    WorkflowStrings.WaitForDevicePresentView_WaitForDevicePresent, System.Windows.Visibility.Hidden);
                return GetTemplateView(viewModel);
            }
        }

        internal override bool CancelBatchVisible { get { return true; } }
        internal override bool FileLocationVisible { get { return true; } }
        internal override bool FinishBatchVisible { get { return false; } }
    }
}
