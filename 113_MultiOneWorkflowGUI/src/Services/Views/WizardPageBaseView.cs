/*
 * Base class for the per-step wizard pages. Each subclass supplies its control through
 * UserControl, usually by creating a GenericViewModel and calling one of the protected helpers,
 * and states which surrounding controls are visible. The Add calls take no view, so the builder
 * holds the view in progress. That is why each helper starts with CreateTemplateView and ends with
 * GetFinishedTemplateView.
 */
using MultiOneWorkflowGUI.Services.ViewBuilders;
using MultiOneWorkflowGUI.ViewModels;
using MultiOneWorkflowGUI.Views;
using Languages.Resources;
using CommLayerInterface;
using System.Windows.Controls;
using System.Windows.Input;
using WorkflowActivities.Storage;

namespace MultiOneWorkflowGUI.Services.Views
{
    internal abstract class WizardPageBaseView
    {
        /// <summary>
        /// One builder per page instance, reused by every template helper call.
        /// </summary>
        private readonly TemplateViewBuilder _templateBuilder;
        /// <summary>
        /// A separate builder, used only by GetSpecificLabelDataView, which yields a
        /// SpecificLabelDataView rather than a TemplateView.
        /// </summary>
        private readonly AddSpecificLabelDataViewBuilder _addSpecificLabelDataViewBuilder;
        /// <summary>
        /// The subclasses shown build this on every read, so reading it twice gives two controls
        /// bound to two view models.
        /// </summary>
        internal abstract UserControl UserControl { get; }

        internal WizardPageBaseView(WorkflowStorage storage)
        {
            Storage = storage;
            _templateBuilder = new TemplateViewBuilder();
            _addSpecificLabelDataViewBuilder = new AddSpecificLabelDataViewBuilder();
        }

        /// <summary>
        /// Each concrete page must state these three flags; the flags below have defaults.
        /// </summary>
        internal abstract bool CancelBatchVisible { get; }
        internal abstract bool FinishBatchVisible { get; }
        internal abstract bool FileLocationVisible { get; }
        /// <summary>
        /// True only when a scheduler file path is set and the connection is not
        /// CommType.INTERLOCK_BOX. An empty SchedulerFileLocation gives false for any communication
        /// type, and a set path with an interlock box also gives false.
        /// </summary>
        internal virtual bool SchedulerFileLocationVisible
        {
            get
            {
                return !string.IsNullOrEmpty(Storage.SchedulerFileLocation) &&
                    Storage.CommunicationType != CommType.INTERLOCK_BOX;
            }
        }

        /// <summary>
        /// Defaults to true. SystemErrorView turns features written off, and both SystemErrorView
        /// and IdentificationResettingAddressesView turn the progress bar off.
        /// </summary>
        internal virtual bool FeaturesWrittenVisible { get { return true; } }
        internal virtual bool ProgressBarVisible { get { return true; } }

        /// <summary>
        /// Set once in the constructor; subclasses read messages and settings from it each time
        /// they build their control.
        /// </summary>
        protected WorkflowStorage Storage { get; }

        /// <summary>
        /// Plain page: starts the view and returns it with no buttons, icon or error status.
        /// </summary>
        protected TemplateView GetTemplateView(ViewModel viewModel)
        {
            _templateBuilder.CreateTemplateView(viewModel);

            return _templateBuilder.GetFinishedTemplateView();
        }
        /// <summary>
        /// Adds an open-file button, then uses FeatureFileSelectionMode to choose whether that
        /// button or the barcode scanner is visible.
        /// </summary>
        protected TemplateView GetSingleShotTemplateViewWithCancel(ViewModel viewModel, ICommand openCommand)
        {
            _templateBuilder.CreateTemplateView(viewModel);
            _templateBuilder.AddRightButton(WorkflowStrings.StartupPage_OpenFile_Shortcut, openCommand);
            
            // Don't show button to open feature file when selecting multiple files
            var finishedView = _templateBuilder.GetFinishedTemplateView();
            // MultipleFeatureFilesOnly shows the scanner; any other mode shows the button and
            // hides the scanner. Both visibilities are set on the view after the builder has
            // finished with it.
            if (Storage.FeatureFileSelectionMode == FeatureFileSelectionMode.MultipleFeatureFilesOnly)
            {
                finishedView.BtnRight.Visibility = System.Windows.Visibility.Hidden;
                finishedView.BarcodeScanner.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                finishedView.BtnRight.Visibility = System.Windows.Visibility.Visible;
                finishedView.BarcodeScanner.Visibility = System.Windows.Visibility.Hidden;
            }
            
            return finishedView;
        }

        /// <summary>
        /// Error status, then Exit on the right, then the icon; in these files only SystemErrorView
        /// uses it.
        /// </summary>
        protected TemplateView GetErrorTemplateViewWithExit(ViewModel viewModel, ICommand exitCommand)
        {
            _templateBuilder.CreateTemplateView(viewModel);
            _templateBuilder.AddErrorStatus();
            _templateBuilder.AddRightButton(WorkflowStrings.WizardPageBaseView_Exit_Shortcut, exitCommand);
            _templateBuilder.AddIcon();

            return _templateBuilder.GetFinishedTemplateView();
        }

        /// <summary>
        /// Same sequence as the Exit variant, with Retry on the right.
        /// </summary>
        protected TemplateView GetErrorTemplateViewWithRetry(ViewModel viewModel, ICommand retryCommand)
        {
            _templateBuilder.CreateTemplateView(viewModel);
            _templateBuilder.AddErrorStatus();
            _templateBuilder.AddRightButton(WorkflowStrings.WizardPageBaseView_Retry_Shortcut, retryCommand);
            _templateBuilder.AddIcon();

            return _templateBuilder.GetFinishedTemplateView();
        }

        protected TemplateView GetErrorTemplateViewWithSkip(ViewModel viewModel, ICommand skipCommand)
        {
            _templateBuilder.CreateTemplateView(viewModel);
            _templateBuilder.AddErrorStatus();
            _templateBuilder.AddRightButton(WorkflowStrings.WizardPageBaseView_Skip_Shortcut, skipCommand);
            _templateBuilder.AddIcon();

            return _templateBuilder.GetFinishedTemplateView();
        }

        /// <summary>
        /// Retry goes on the left and Skip on the right, between the error status and the icon.
        /// </summary>
        protected TemplateView GetErrorTemplateViewWithRetrySkip(ViewModel viewModel, ICommand retryCommand, ICommand skipCommand)
        {
            _templateBuilder.CreateTemplateView(viewModel);
            _templateBuilder.AddErrorStatus();
            _templateBuilder.AddLeftButton(WorkflowStrings.WizardPageBaseView_Retry_Shortcut, retryCommand);
            _templateBuilder.AddRightButton(WorkflowStrings.WizardPageBaseView_Skip_Shortcut, skipCommand);
            _templateBuilder.AddIcon();

            return _templateBuilder.GetFinishedTemplateView();
        }

        /// <summary>
        /// Error status and icon with no button.
        /// </summary>
        protected TemplateView GetErrorTemplateView(ViewModel viewModel)
        {
            _templateBuilder.CreateTemplateView(viewModel);
            _templateBuilder.AddErrorStatus();
            _templateBuilder.AddIcon();

            return _templateBuilder.GetFinishedTemplateView();
        }

        /// <summary>
        /// The error flag decides whether error status is added. Here the button is added before
        /// the status, while the error helpers add the status first.
        /// </summary>
        protected TemplateView GetRightButtonTemplateView(ViewModel viewModel, string buttonText, ICommand buttonCommand,
            bool error)
        {
            _templateBuilder.CreateTemplateView(viewModel);
            _templateBuilder.AddRightButton(buttonText, buttonCommand);

            if (error)
            {
                _templateBuilder.AddErrorStatus();
            }

            return _templateBuilder.GetFinishedTemplateView();
        }

        /// <summary>
        /// Adds the given input field, then an OK button on the right, with no error status or
        /// icon.
        /// </summary>
        protected TemplateView GetInputFieldTemplateView(ViewModel viewModel, InputField inputField, ICommand okCommand)
        {
            _templateBuilder.CreateTemplateView(viewModel);
            _templateBuilder.AddInputField(inputField);
            _templateBuilder.AddRightButton(WorkflowStrings.WizardPageBaseView_OK_Shortcut, okCommand);
            
            return _templateBuilder.GetFinishedTemplateView();
        }
        
        /// <summary>
        /// Adds only the icon to the plain view.
        /// </summary>
        protected TemplateView GetSuccessTemplateView(ViewModel viewModel, string labelText)
        {
            _templateBuilder.CreateTemplateView(viewModel);
            _templateBuilder.AddIcon();
            return _templateBuilder.GetFinishedTemplateView();
        }

        protected TemplateView GetSuccessTemplateViewWithOk(ViewModel viewModel, string labelText, ICommand okCommand)
        {
            _templateBuilder.CreateTemplateView(viewModel);
            _templateBuilder.AddRightButton(WorkflowStrings.WizardPageBaseView_OK_Shortcut, okCommand);
            _templateBuilder.AddIcon();
            return _templateBuilder.GetFinishedTemplateView();
        }

        /// <summary>
        /// Error status with a Proceed button on the right, but no icon.
        /// </summary>
        protected TemplateView GetWarningTemplateViewWithProceed(ViewModel viewModel, string labelText, ICommand proceedCommand)
        {
            _templateBuilder.CreateTemplateView(viewModel);
            _templateBuilder.AddErrorStatus();
            _templateBuilder.AddRightButton(WorkflowStrings.WizardPageBaseView_Proceed_Shortcut, proceedCommand);
            return _templateBuilder.GetFinishedTemplateView();
        }

        /// <summary>
        /// Uses the label-data builder and adds one OK button on the right.
        /// </summary>
        protected SpecificLabelDataView GetSpecificLabelDataView(ViewModel viewModel, ICommand okCommand)
        {
            _addSpecificLabelDataViewBuilder.CreateTemplateView(viewModel);
            _addSpecificLabelDataViewBuilder.AddRightButton(WorkflowStrings.WizardPageBaseView_OK_Shortcut, okCommand);
            return _addSpecificLabelDataViewBuilder.GetFinishedTemplateView();
        }
    }
}
