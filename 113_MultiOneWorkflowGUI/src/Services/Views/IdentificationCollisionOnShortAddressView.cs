/*
 * Warning page for an identification collision on a short address. It shows the collision notice
 * and continues through the view model's ProceedCommand instead of offering retry, even though the
 * feedback type is Negative.
 */
using System.Windows;
using System.Windows.Controls;
using Languages;
using Languages.Resources;
using MultiOneWorkflowGUI.ViewModels;
using WorkflowActivities.Storage;

namespace MultiOneWorkflowGUI.Services.Views
{
    internal class IdentificationCollisionOnShortAddressView : WizardPageBaseView
    {
        public IdentificationCollisionOnShortAddressView(WorkflowStorage storage)
            : base(storage)
        {
        }

        internal override UserControl UserControl
        {
            get
            {
                // The view model gets the notice with an error-number prefix, while the template
                // builder gets the bare WorkflowStrings text, so the two copies differ by that
                // prefix.
                var viewModel = new GenericViewModel(Storage, ViewFeedbackType.Negative, Languages.Languages.PrefixWithErrorNumber(WorkflowStrings.IdentificationCollisionOnShortAddressView_CollisionNotification), Visibility.Hidden);
                return GetWarningTemplateViewWithProceed(viewModel, WorkflowStrings.IdentificationCollisionOnShortAddressView_CollisionNotification, viewModel.ProceedCommand);
            }
        }

        internal override bool CancelBatchVisible
        {
            get
            {
                return true;
            }
        }

        internal override bool FileLocationVisible
        {
            get
            {
                return true;
            }
        }

        internal override bool FinishBatchVisible
        {
            get
            {
                return false;
            }
        }
    }
}
