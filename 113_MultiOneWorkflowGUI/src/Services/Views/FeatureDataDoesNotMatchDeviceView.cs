/*
 * Error page raised when feature data does not match the connected device. A fixed localized
 * message prefixed with an error number is shown, and both the retry and skip commands of one
 * negative view model are offered.
 */
using System.Windows;
using System.Windows.Controls;
using Languages;
using Languages.Resources;
using MultiOneWorkflowGUI.ViewModels;
using WorkflowActivities.Storage;

namespace MultiOneWorkflowGUI.Services.Views
{
    internal class FeatureDataDoesNotMatchDeviceView : WizardPageBaseView
    {
        public FeatureDataDoesNotMatchDeviceView(WorkflowStorage storage)
            : base(storage)
        {
        }

        internal override UserControl UserControl
        {
            get
            {
                var viewModel = new GenericViewModel(Storage, ViewFeedbackType.Negative, Languages.Languages.PrefixWithErrorNumber(WorkflowStrings.FeatureDataDoesNotMatchDeviceView_FeatureDataDoesNotMatchDevice), Visibility.Visible);
                // Skip is offered alongside retry, as on the read and finalizing error pages,
                // while cancel also stays visible.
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
    }
}
