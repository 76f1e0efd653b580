/*
 * Error page for a failed feature-data conversion. The raw Storage.GuiMessage is shown in a
 * negative view model, and that view model's RetryCommand is wired into the retry template.
 */
using System.Windows;
using System.Windows.Controls;
using MultiOneWorkflowGUI.ViewModels;
using WorkflowActivities.Storage;

namespace MultiOneWorkflowGUI.Services.Views
{
    internal class ConvertFeatureDataErrorView : WizardPageBaseView
    {
        public ConvertFeatureDataErrorView(WorkflowStorage storage)
            : base(storage)
        {
        }

        internal override UserControl UserControl
        {
            get
            {
                // Unlike the pages that map GuiMessage through ErrorCodeToTextMapper, this one
                // shows it as stored, with the visibility argument set to Hidden.
                var viewModel = new GenericViewModel(Storage, ViewFeedbackType.Negative, Storage.GuiMessage, Visibility.Hidden);
                return GetErrorTemplateViewWithRetry(viewModel, viewModel.RetryCommand);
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
