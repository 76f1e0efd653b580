/*
 * Wizard page shown while feature data is being written. Each read of UserControl builds a new
 * neutral-toned view model carrying the writing message and renders it through the base template,
 * so the control is never reused between reads. The page hides the cancel-batch and finish-batch
 * controls and shows the file location.
 */
using MultiOneWorkflowGUI.ViewModels;
using System.Windows;
using Languages.Resources;
using System.Windows.Controls;
using MultiOneWorkflowGUI.Commands;
using WorkflowActivities.Storage;
using MultiOneWorkflowGUI.Models;
using MultiOneWorkflowGUI.Services.ViewBuilders;

namespace MultiOneWorkflowGUI.Services.Views
{
    internal class WriteFeatureDataView : WizardPageBaseView
    {
        public WriteFeatureDataView(WorkflowStorage storage) : base(storage)
        {

        }

        /// <summary>
        /// Every get creates a new view model and view, so repeated reads return different
        /// controls.
        /// </summary>
        internal override UserControl UserControl
        {
            get
            {
                var viewModel = new GenericViewModel(Storage, ViewFeedbackType.Neutral,
                    WorkflowStrings.WriteFeatureDataView_Writing, Visibility.Visible);
                return GetTemplateView(viewModel);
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
            get { return true; }
        }

        internal override bool FinishBatchVisible
        {
            get { return false; }
        }
    }
}
