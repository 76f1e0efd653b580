/*
 * Fatal page for a policy error, built the same way as DatabaseErrorView. It shows a fixed
 * localized message prefixed with an error number, passes the exit command as its only command,
 * and returns false from every flag override.
 */
using System.Windows;
using System.Windows.Controls;
using Languages;
using Languages.Resources;
using MultiOneWorkflowGUI.ViewModels;
using WorkflowActivities.Storage;

namespace MultiOneWorkflowGUI.Services.Views
{
    internal class PolicyErrorView : WizardPageBaseView
    {
        public PolicyErrorView(WorkflowStorage storage)
            : base(storage)
        {
        }

        internal override UserControl UserControl
        {
            get
            {
                // The message depends on no storage field, only on the localized resource.
                var viewModel = new GenericViewModel(Storage, ViewFeedbackType.Negative, Languages.Languages.PrefixWithErrorNumber(WorkflowStrings.PolicyErrorView_PolicyError), Visibility.Hidden);

                return GetErrorTemplateViewWithExit(viewModel, viewModel.ExitCommand);
            }
        }

        internal override bool CancelBatchVisible
        {
            get
            {
                // All four flags are false, unlike PrintingErrorView and most other pages here,
                // which keep cancel visible.
                return false;
            }
        }

        internal override bool FileLocationVisible
        {
            get
            {
                return false;
            }
        }

        internal override bool FinishBatchVisible
        {
            get
            {
                return false;
            }
        }

        internal override bool ProgressBarVisible
        {
            get
            {
                return false;
            }
        }
    }
}
