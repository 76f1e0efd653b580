/*
 * Error page for a failed configuration override. Storage.GuiMessage is shown unchanged through
 * the plain error template, with no retry, skip or exit command passed by this class.
 */
using System.Windows;
using System.Windows.Controls;
using MultiOneWorkflowGUI.ViewModels;
using WorkflowActivities.Storage;

namespace MultiOneWorkflowGUI.Services.Views
{
    internal class OverrideConfigurationErrorView : WizardPageBaseView
    {
        public OverrideConfigurationErrorView(WorkflowStorage storage)
            : base(storage)
        {
        }

        internal override UserControl UserControl
        {
            get
            {
                // The view-model setup matches ConnectionErrorView and ProjectFileErrorView; only
                // the flag overrides set this page apart, and here they hide file location.
                var viewModel = new GenericViewModel(Storage, ViewFeedbackType.Negative, Storage.GuiMessage, Visibility.Hidden);
                return GetErrorTemplateView(viewModel);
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
    }
}
