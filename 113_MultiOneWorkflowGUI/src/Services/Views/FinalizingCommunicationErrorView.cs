/*
 * Error page shown when finalizing communication fails. A fixed localized message with an error
 * number goes into a negative view model, and both its RetryCommand and its SkipCommand are wired
 * into the retry-skip template. Cancel and file location are shown, and finish is hidden.
 */
using System.Windows;
using System.Windows.Controls;
using Languages;
using Languages.Resources;
using MultiOneWorkflowGUI.ViewModels;
using WorkflowActivities.Storage;

namespace MultiOneWorkflowGUI.Services.Views
{
    internal class FinalizingCommunicationErrorView : WizardPageBaseView
    {
        public FinalizingCommunicationErrorView(WorkflowStorage storage)
            : base(storage)
        {
        }

        #region Overrides of WizardPageBaseView

        internal override UserControl UserControl
        {
            get
            {
				// The visibility argument is Visible, whereas DataLoggingErrorView and
				// GenericLabelDataErrorView pass Hidden for their retry-skip pages.
				var viewModel = new GenericViewModel(Storage, ViewFeedbackType.Negative, Languages.Languages.PrefixWithErrorNumber(WorkflowStrings.FinalizingCommunicationErrorView_FinalizeCommunicationFailed), Visibility.Visible);

                return GetErrorTemplateViewWithRetrySkip(viewModel, viewModel.RetryCommand, viewModel.SkipCommand);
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

        #endregion
    }
}
