/*
 * Progress page shown while a schedule executes. A neutral GenericViewModel with the fixed
 * execute-schedule string goes into the plain template, with no command from this class, and file
 * location stays visible.
 */
using System.Windows.Controls;
using Languages.Resources;
using MultiOneWorkflowGUI.ViewModels;
using WorkflowActivities.Storage;

namespace MultiOneWorkflowGUI.Services.Views
{
    internal class RunSchedulerView : WizardPageBaseView
    {
        public RunSchedulerView(WorkflowStorage storage)
            : base(storage)
        {
        }

        internal override UserControl UserControl
        {
            get
            {
                // Neutral feedback marks an in-progress state, in contrast to the Negative used by
                // ExecuteSchedulerErrorView.
                var viewModel = new GenericViewModel(Storage, ViewFeedbackType.Neutral, WorkflowStrings.RunSchedulerView_ExecuteSchedule, System.Windows.Visibility.Visible);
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
