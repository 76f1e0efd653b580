/*
 * Wizard page that asks for label data. Each read of UserControl creates a fresh
 * SpecificLabelDataViewModel over the shared WorkflowStorage and passes it, with its OkCommand, to
 * the base class's label-data builder. The flag overrides show cancel and file location and hide
 * finish and the progress bar.
 */
using System.Windows.Controls;
using MultiOneWorkflowGUI.ViewModels;
using WorkflowActivities.Storage;

namespace MultiOneWorkflowGUI.Services.Views
{
    internal class AddSpecificLabelDataView : WizardPageBaseView
    {
        public AddSpecificLabelDataView(WorkflowStorage storage)
            : base(storage)
        {
        }

        internal override UserControl UserControl
        {
            get
            {
	            // A new view model is made on every read of this property, so nothing built by an
	            // earlier read is reused.
	            var viewModel = new SpecificLabelDataViewModel(Storage);
                return GetSpecificLabelDataView(viewModel, viewModel.OkCommand);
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
            get
            {
                return false;
            }
        }
    }
}
