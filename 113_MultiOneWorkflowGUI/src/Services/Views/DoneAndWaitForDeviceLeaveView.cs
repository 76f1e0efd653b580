/*
 * Closing page that waits for the device to leave, built with no command from this class. Its
 * constructor is internal, unlike the public constructors of the other pages in this set.
 */
using System.Windows;
using System.Windows.Controls;
using Languages.Resources;
using MultiOneWorkflowGUI.ViewModels;
using WorkflowActivities.Storage;

namespace MultiOneWorkflowGUI.Services.Views
{
    internal class DoneAndWaitForDeviceLeaveView : WizardPageBaseView
    {
        internal DoneAndWaitForDeviceLeaveView(WorkflowStorage storage)
            : base(storage)
        {
        }

        internal override UserControl UserControl
        {
            get
            {
                // The feedback type follows Storage.EarlierActivityFailed: true gives Negative and
                // false gives Positive. The wait text is the same either way, so only the tone
                // changes between the two outcomes.
                var viewModel = new GenericViewModel(Storage, Storage.EarlierActivityFailed ? ViewFeedbackType.Negative : ViewFeedbackType.Positive, WorkflowStrings.DoneAndWaitForDeviceLeaveView_WaitForDeviceLeave, Visibility.Hidden);
                return GetSuccessTemplateView(viewModel, WorkflowStrings.DoneAndWaitForDeviceLeaveView_WaitForDeviceLeave);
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
    }
}
