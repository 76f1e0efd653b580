/*
 * Error page for label-data failures. Storage.GuiMessage is shown unchanged, with retry and skip
 * commands taken from one negative view model.
 */
using System.Windows;
using System.Windows.Controls;
using MultiOneWorkflowGUI.ViewModels;
using WorkflowActivities.Storage;

namespace MultiOneWorkflowGUI.Services.Views
{
    internal class GenericLabelDataErrorView : WizardPageBaseView
    {
        public GenericLabelDataErrorView(WorkflowStorage storage)
            : base(storage)
        {
        }

        internal override UserControl UserControl
        {
            get
            {
                var viewModel = new GenericViewModel(Storage, ViewFeedbackType.Negative, Storage.GuiMessage, Visibility.Hidden);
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

        internal override bool FinishBatchVisible
        {
            get
            {
                return false;
            }
        }

        internal override bool FileLocationVisible
        {
            get
            {
                return true;
            }
        }

		internal override bool ProgressBarVisible
		{
			// Unlike the fixed flags, this one is computed on each read. The progress bar shows
			// only when Storage.ConfigurationMode is SingleConfiguration, and any other mode hides
			// it.
			get { return Storage.ConfigurationMode == DeviceConfigurationMode.SingleConfiguration; }
		}
    }
}
