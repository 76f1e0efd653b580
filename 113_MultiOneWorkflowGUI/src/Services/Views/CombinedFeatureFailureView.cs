/*
 * Error page for a combined-feature failure whose message comes from the caller, not from storage.
 * The getter maps that message through ErrorCodeToTextMapper and builds a retry template around a
 * negative GenericViewModel.
 */
using System.Windows.Controls;
using MultiOneWorkflowGUI.ViewModels;
using WorkflowActivities.Storage;

namespace MultiOneWorkflowGUI.Services.Views
{
    internal class CombinedFeatureFailureView : WizardPageBaseView
    {
        /// <summary>
        /// This value is treated as an error code to translate, not as display text, and it stays
        /// fixed for the life of this page.
        /// </summary>
        private readonly string _errorMessage;

        public CombinedFeatureFailureView(WorkflowStorage storage, string errorMessage)
            : base(storage)
        {
            _errorMessage = errorMessage;
        }

        internal override UserControl UserControl
        {
            get
            {
                var viewModel = new GenericViewModel(Storage, ViewFeedbackType.Negative, ErrorCodeToTextMapper.GetErrorTextForErrorCode(_errorMessage), System.Windows.Visibility.Visible);
			   return GetErrorTemplateViewWithRetry(viewModel, viewModel.RetryCommand);
            }
        }

        internal override bool CancelBatchVisible
        {
            get { return true; }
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
