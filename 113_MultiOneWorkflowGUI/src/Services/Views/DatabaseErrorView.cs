/*
 * Fatal page for a database error. It shows a fixed localized message prefixed with an error
 * number and passes only the view model's ExitCommand to the exit template. Every flag override
 * returns false, so cancel, file location, finish and the progress bar are all hidden.
 */
using System.Windows;
using System.Windows.Controls;
using Languages;
using Languages.Resources;
using MultiOneWorkflowGUI.ViewModels;
using WorkflowActivities.Storage;

namespace MultiOneWorkflowGUI.Services.Views
{
    internal class DatabaseErrorView : WizardPageBaseView
    {
        public DatabaseErrorView(WorkflowStorage storage)
            : base(storage)
        {
        }

        internal override UserControl UserControl
        {
            get
            {
                // The text comes from WorkflowStrings rather than Storage.GuiMessage, so it does
                // not depend on anything the failing step stored.
                var viewModel = new GenericViewModel(Storage, ViewFeedbackType.Negative, Languages.Languages.PrefixWithErrorNumber(WorkflowStrings.DatabaseErrorView_DatabaseError), Visibility.Hidden);

                return GetErrorTemplateViewWithExit(viewModel, viewModel.ExitCommand);
            }
        }

        internal override bool CancelBatchVisible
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
