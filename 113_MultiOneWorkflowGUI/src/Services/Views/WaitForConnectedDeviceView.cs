/*
 * Neutral prompt to connect a device: a fixed localized message with one right-hand OK button
 * bound to the view model's DeviceConnectedCommand.
 */
using MultiOneWorkflowGUI.ViewModels;
using Languages.Resources;
using WorkflowActivities.Storage;

namespace MultiOneWorkflowGUI.Services.Views
{
    internal class WaitForConnectedDeviceView : WizardPageBaseView
    {
        public WaitForConnectedDeviceView(WorkflowStorage storage) : base(storage)
        {
        }

        internal override System.Windows.Controls.UserControl UserControl
        {
            get
            {
                 var viewModel = new GenericViewModel(Storage, Views.ViewFeedbackType.Neutral,
                    WorkflowStrings.WaitForConnectedDeviceView_ConnectADevice, System.Windows.Visibility.Hidden);
                // The final false keeps the page neutral, because GetRightButtonTemplateView then
                // skips AddErrorStatus.
                return GetRightButtonTemplateView(viewModel, WorkflowStrings.WaitForConnectedDeviceView_OK_Shortcut,
                    viewModel.DeviceConnectedCommand, false);
            }
        }

        internal override bool CancelBatchVisible { get { return true; } }
        internal override bool FileLocationVisible { get { return true; } }
        internal override bool FinishBatchVisible { get { return false; } }
    }
}
