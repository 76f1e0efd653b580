/*
 * Error page for a connection failure. It shows Storage.GuiMessage unchanged in a negative
 * GenericViewModel and uses the plain error template, which gets no command from this class.
 * Cancel and file location are shown, and finish is hidden.
 */
using System.Windows;
using System.Windows.Controls;
using MultiOneWorkflowGUI.ViewModels;
using WorkflowActivities.Storage;

namespace MultiOneWorkflowGUI.Services.Views
{
    internal class ConnectionErrorView : WizardPageBaseView
    {
        public ConnectionErrorView(WorkflowStorage storage)
            : base(storage)
        {
        }

        internal override UserControl UserControl
        {
            get
            {
                // GuiMessage is read when UserControl is read, so the text reflects whatever
                // storage holds at that moment.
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
    }
}
