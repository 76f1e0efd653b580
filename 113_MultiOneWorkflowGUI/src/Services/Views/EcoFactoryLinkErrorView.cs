/*
 * Error page for EcoFactoryLink failures. Storage.GuiMessage goes unchanged into a negative view
 * model, and that model's RetryCommand is wired into the retry template. The visibility argument
 * is Visible.
 */
using System.Windows;
using System.Windows.Controls;
using MultiOneWorkflowGUI.ViewModels;
using WorkflowActivities.Storage;

namespace MultiOneWorkflowGUI.Services.Views
{
    internal class EcoFactoryLinkErrorView : WizardPageBaseView
    {
        public EcoFactoryLinkErrorView(WorkflowStorage storage)
            : base(storage)
        {
        }

        internal override UserControl UserControl
        {
            get
            {
                var viewModel = new GenericViewModel(Storage, ViewFeedbackType.Negative, Storage.GuiMessage, Visibility.Visible);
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

        internal override bool FinishBatchVisible
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// File location is hidden here, as on DeviceComparisonErrorView, while cancel stays
        /// visible and finish stays hidden.
        /// </summary>
        internal override bool FileLocationVisible
        {
            get
            {
                return false;
            }
        }
    }
}
