/*
 * Neutral status page for resetting addresses. It shows a fixed localized message through the
 * plain template helper, which adds no button, icon or error status.
 */
using MultiOneWorkflowGUI.ViewModels;
using Languages.Resources;
using WorkflowActivities.Storage;

namespace MultiOneWorkflowGUI.Services.Views
{
    internal class IdentificationResettingAddressesView : WizardPageBaseView
    {
        public IdentificationResettingAddressesView(WorkflowStorage storage) : base(storage)
        {
        }

        internal override System.Windows.Controls.UserControl UserControl
        {
            get
            {
                var viewModel = new GenericViewModel(Storage, Views.ViewFeedbackType.Neutral,
                    WorkflowStrings.IdentificationResettingAddressesView_ResettingAddresses, System.Windows.Visibility.Hidden);
                return GetTemplateView(viewModel);
            }
        }

        internal override bool CancelBatchVisible { get { return true; } }
        internal override bool FileLocationVisible { get { return false; } }
        internal override bool FinishBatchVisible { get { return false; } }
        /// <summary>
        /// Overrides the base default of true to hide the progress bar; the file location is hidden
        /// here as well.
        /// </summary>
        internal override bool ProgressBarVisible { get { return false; } }
    }
}
