/*
 * Error page for a project-file failure. Storage.GuiMessage is shown unchanged through the plain
 * error template, with no command passed by this class.
 */
using System.Windows;
using System.Windows.Controls;
using MultiOneWorkflowGUI.ViewModels;
using WorkflowActivities.Storage;

namespace MultiOneWorkflowGUI.Services.Views
{
    internal class ProjectFileErrorView : WizardPageBaseView
    {
        public ProjectFileErrorView(WorkflowStorage storage)
            : base(storage)
        {
        }

        internal override UserControl UserControl
        {
            get
            {
                var viewModel = new GenericViewModel(Storage, ViewFeedbackType.Negative, Storage.GuiMessage, Visibility.Hidden);
                return GetErrorTemplateView(viewModel);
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

        /// <summary>
        /// Along with FileErrorView, this is the only page here that sets FeaturesWrittenVisible to
        /// false; every other page leaves it to the base class.
        /// </summary>
        internal override bool FeaturesWrittenVisible
        {
            get
            {
                return false;
            }
        }
    }
}
