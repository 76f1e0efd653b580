/*
 * Neutral status page for verifying feature data. It shows a fixed localized message on the plain
 * template with no buttons, hides cancel batch, and keeps the progress bar at its default
 * visibility.
 */
using MultiOneWorkflowGUI.ViewModels;
using Languages.Resources;
using WorkflowActivities.Storage;

namespace MultiOneWorkflowGUI.Services.Views
{
    internal class VerifyFeatureDataView : WizardPageBaseView
    {
        public VerifyFeatureDataView(WorkflowStorage storage) : base(storage)
        {
        }

        internal override System.Windows.Controls.UserControl UserControl
        {
            get
            {
                var viewModel = new GenericViewModel(Storage, Views.ViewFeedbackType.Neutral,
                    WorkflowStrings.VerifyFeatureDataView_Verifying, System.Windows.Visibility.Visible);
                return GetTemplateView(viewModel);
            }
        }

        internal override bool CancelBatchVisible { get { return false; } }
        internal override bool FileLocationVisible { get { return true; } }
        internal override bool FinishBatchVisible { get { return false; } }
    }
}
