/*
 * Progress page shown while feature data is read. A neutral view model with a fixed reading string
 * goes into the plain template, and no command is wired by this class.
 */
using System.Windows;
using System.Windows.Controls;
using Languages.Resources;
using MultiOneWorkflowGUI.ViewModels;
using WorkflowActivities.Storage;

namespace MultiOneWorkflowGUI.Services.Views
{
    internal class ReadFeatureDataView : WizardPageBaseView
    {
        public ReadFeatureDataView(WorkflowStorage storage)
            : base(storage)
        {
        }

        internal override UserControl UserControl
        {
            get
            {
                var viewModel = new GenericViewModel(Storage, ViewFeedbackType.Neutral, WorkflowStrings.ReadFeatureDataView_Reading, Visibility.Visible);
                return GetTemplateView(viewModel);
            }
        }

        internal override bool CancelBatchVisible
        {
            get
            {
                // Cancel is hidden on this page, as on the other neutral progress pages in this
                // set.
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

        internal override bool FinishBatchVisible
        {
            get
            {
                return false;
            }
        }
    }
}
