/*
 * Error page that shows a fixed localized system-error message prefixed with an error number, with
 * only an Exit button bound to ExitCommand. It turns off every surrounding control flag: cancel
 * batch, file location, features written, finish batch and progress bar.
 */
using MultiOneWorkflowGUI.ViewModels;
using Languages.Resources;
using System.Windows;
using WorkflowActivities.Storage;

namespace MultiOneWorkflowGUI.Services.Views
{
    internal class SystemErrorView : WizardPageBaseView
    {
        public SystemErrorView(WorkflowStorage storage) : base(storage)
        {
        }

        internal override System.Windows.Controls.UserControl UserControl
        {
            get
            {
                var viewModel = new GenericViewModel(Storage, Views.ViewFeedbackType.Negative,
                    Languages.Languages.PrefixWithErrorNumber(WorkflowStrings.SystemErrorView_SystemError), Visibility.Hidden);
                return GetErrorTemplateViewWithExit(viewModel, viewModel.ExitCommand);
            }
        }

        internal override bool CancelBatchVisible { get { return false; } }
        internal override bool FileLocationVisible { get { return false; } }
        internal override bool FeaturesWrittenVisible { get { return false; } }
        internal override bool FinishBatchVisible { get { return false; } }
        internal override bool ProgressBarVisible { get { return false; } }
    }
}
