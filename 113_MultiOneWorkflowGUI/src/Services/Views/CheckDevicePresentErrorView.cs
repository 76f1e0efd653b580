/*
 * Wizard page shown when a device presence check fails. It shows the storage's current GUI message
 * as negative feedback in an error template that offers a retry. The cancel-batch button and the
 * file location are visible and finish-batch is hidden.
 */
using System.Windows.Controls;
using ActivitiesInterface;
using MultiOneWorkflowGUI.ViewModels;
using WorkflowActivities.Storage;

namespace MultiOneWorkflowGUI.Services.Views
{
	class CheckDevicePresentErrorView : WizardPageBaseView
    {

        #region Constructors

        public CheckDevicePresentErrorView(WorkflowStorage storage)
            : base(storage)
        {
        }

        #endregion Constructors

        #region Properties

        internal override UserControl UserControl
        {
            get
            {
				// A new view model is built on each read, so each read shows the current
				// GuiMessage.
				GenericViewModel genericViewModel = new GenericViewModel(Storage, ViewFeedbackType.Negative, Storage.GuiMessage, System.Windows.Visibility.Visible);
				return GetErrorTemplateViewWithRetry(genericViewModel, genericViewModel.RetryCommand);
            }
        }

        internal override bool CancelBatchVisible
        {
            get { return true; }
        }

        internal override bool FinishBatchVisible
        {
            get { return false; }
        }

        internal override bool FileLocationVisible
        {
            get { return true; }
        }

        #endregion Properties
    }
}
