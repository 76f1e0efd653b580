/*
 * Neutral status page that shows a fixed localized identifying message on the plain template, with
 * no buttons. It leaves cancel batch and file location visible and hides finish batch.
 */
using MultiOneWorkflowGUI.ViewModels;
using Languages.Resources;
using WorkflowActivities.Storage;

namespace MultiOneWorkflowGUI.Services.Views
{
    internal class IdentifyingDeviceView : WizardPageBaseView
    {
        public IdentifyingDeviceView(WorkflowStorage storage) : base(storage)
        {
        }

        internal override System.Windows.Controls.UserControl UserControl
        {
            get
            {
                var viewModel = new GenericViewModel(Storage, Views.ViewFeedbackType.Neutral,
                    WorkflowStrings.IdentifyingDeviceView_Identifying, System.Windows.Visibility.Hidden);
                return GetTemplateView(viewModel);
            }
        }

        internal override bool CancelBatchVisible { get { return true; } }
        internal override bool FileLocationVisible { get { return true; } }
        internal override bool FinishBatchVisible { get { return false; } }
    }
}
