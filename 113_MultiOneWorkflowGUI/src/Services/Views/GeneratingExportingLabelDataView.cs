/*
 * Progress page shown while label data is generated and exported. A neutral view model with a
 * fixed status string goes into the plain template, with no command wired by this class.
 */
using System.Windows;
using System.Windows.Controls;
using Languages.Resources;
using MultiOneWorkflowGUI.ViewModels;
using WorkflowActivities.Storage;

namespace MultiOneWorkflowGUI.Services.Views
{
    internal class GeneratingExportingLabelDataView : WizardPageBaseView
    {
        public GeneratingExportingLabelDataView(WorkflowStorage storage)
            : base(storage)
        {
        }

        internal override UserControl UserControl
        {
            get
            {
                var viewModel = new GenericViewModel(Storage, ViewFeedbackType.Neutral, WorkflowStrings.GeneratingExportingLabelDataView_ExportingLabelData, Visibility.Visible);
                return GetTemplateView(viewModel);
            }
        }

        internal override bool CancelBatchVisible
        {
            // Cancel is hidden during export, as on the reading and scheduler-running pages.
            get { return false; }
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
