/*
 * Creates the three top-level pages (startup, prepare-system and wizard), each by setting a new
 * view model as the DataContext of a new control. Every view model gets the WorkflowStorage held
 * by this factory. Only the wizard page's view model also gets the WizardPageViewFactory.
 */
using MultiOneWorkflowGUI.ViewModels;
using MultiOneWorkflowGUI.Views;
using System.Windows.Controls;
using WorkflowActivities.Storage;

namespace MultiOneWorkflowGUI.Services.Views
{
    internal class MainPageViewFactory
    {
        private readonly WorkflowStorage _storage;
        private readonly WizardPageViewFactory _wizardPageViewFactory;

        internal MainPageViewFactory(WorkflowStorage storage, WizardPageViewFactory wizardPageViewFactory)
        {
            _storage = storage;
            _wizardPageViewFactory = wizardPageViewFactory;
        }

        /// <summary>
        /// The file-system service is taken per call rather than stored, and only the startup view
        /// model receives it.
        /// </summary>
        internal UserControl GetStartupPage(IFileSystemService ioService)
        {
            var viewModel = new StartupPageViewModel(_storage, ioService);
            var startupPage = new StartupPage { DataContext = viewModel };
            return startupPage;
        }

        internal UserControl GetPrepareSystemView()
        {
            var viewModel = new PrepareSystemViewModel(_storage);
            var prepareSystemView = new PrepareSystemView { DataContext = viewModel };
            return prepareSystemView;
        }

        internal UserControl GetWizardPage()
        {
            var viewModel = new WizardPageViewModel(_storage, _wizardPageViewFactory);
            var wizardPage = new WizardPage { DataContext = viewModel };
            return wizardPage;
        }
    }
}
