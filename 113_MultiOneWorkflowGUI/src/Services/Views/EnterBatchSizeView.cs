/*
 * Input page that asks for a batch size. An InputField carrying the prompt text and the string "1"
 * is passed, together with an EnterBatchSizeViewModel and its OkCommand, to the input-field
 * template.
 */
using System.Windows.Controls;
using Languages.Resources;
using MultiOneWorkflowGUI.ViewModels;
using WorkflowActivities.Storage;

namespace MultiOneWorkflowGUI.Services.Views
{
    internal class EnterBatchSizeView : WizardPageBaseView
    {
        public EnterBatchSizeView(WorkflowStorage storage)
            : base(storage)
        {
        }

        internal override UserControl UserControl
        {
            get
            {
                // A new field and view model are made on every read of UserControl, replacing the
                // previous pair.
                var tbTitle = new InputField(WorkflowStrings.EnterBatchSizeView_EnterBatchSize, "1");

                // The view model starts Neutral with an empty message, so no status text comes
                // from storage on this page.
                var viewModel = new EnterBatchSizeViewModel(Storage, ViewFeedbackType.Neutral, string.Empty);
                return GetInputFieldTemplateView(viewModel, tbTitle, viewModel.OkCommand);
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

        internal override bool ProgressBarVisible
        {
            get
            {
                // The progress bar is hidden while this input is awaited.
                return false;
            }
        }
    }
}
