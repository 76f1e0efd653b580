/*
 * Success page shown after a device is done, prompting for the next one. A positive
 * GenericViewModel carries the completion string, and its OkCommand goes to the success template.
 */
using System.Windows;
using System.Windows.Controls;
using Languages.Resources;
using MultiOneWorkflowGUI.ViewModels;
using WorkflowActivities.Storage;

namespace MultiOneWorkflowGUI.Services.Views
{
    internal class DoneAndConnectNextDeviceView : WizardPageBaseView
    {
        public DoneAndConnectNextDeviceView(WorkflowStorage storage) 
            : base(storage)
        {
        }

        internal override UserControl UserControl
        {
            get
            {
                var viewModel = new GenericViewModel(Storage, ViewFeedbackType.Positive, WorkflowStrings.DoneAndConnectNextDeviceView_DoneAndConnectNextDevice, Visibility.Visible);
                // The same WorkflowStrings text is passed twice, once to the view model and once
                // to the template builder, so changing one without the other would make them
                // differ.
                return GetSuccessTemplateViewWithOk(viewModel, WorkflowStrings.DoneAndConnectNextDeviceView_DoneAndConnectNextDevice, viewModel.OkCommand);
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
