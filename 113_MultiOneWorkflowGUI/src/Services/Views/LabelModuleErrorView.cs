/*
 * Error page for a label-module failure. Storage.GuiMessage is treated as an error code, mapped to
 * text by ErrorCodeToTextMapper, and shown in a negative view model whose ExitCommand goes to the
 * exit template. Cancel and file location are shown, while finish and the progress bar are hidden.
 */
using System.Windows;
using System.Windows.Controls;
using MultiOneWorkflowGUI.ViewModels;
using WorkflowActivities.Storage;

namespace MultiOneWorkflowGUI.Services.Views
{
    internal class LabelModuleErrorView : WizardPageBaseView
    {
        public LabelModuleErrorView(WorkflowStorage storage)
            : base(storage)
        {
        }

        internal override UserControl UserControl
        {
            get
            {
                // Here GuiMessage passes through the mapper, whereas pages such as
                // ConnectionErrorView put it on screen as stored.
                var viewModel = new GenericViewModel(Storage, ViewFeedbackType.Negative, ErrorCodeToTextMapper.GetErrorTextForErrorCode(Storage.GuiMessage),
                                                     Visibility.Hidden);
                return GetErrorTemplateViewWithExit(viewModel, viewModel.ExitCommand);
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
                return false;
            }
        }
    }
}
