using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MultiOneWorkflowGUI.Models;
using MultiOneWorkflowGUI.Resources;
using MultiOneWorkflowGUI.Services;
using MultiOneWorkflowGUI.Services.Views;
using MultiOneWorkflowGUI.ViewModels.Preferences;
using MultiOneWorkflowGUI.Views;
using WorkflowActivities.Storage;
using WorkflowDataHandler;
using WpfUtility.Commands;

namespace MultiOneWorkflowGUI.ViewModels
{
    /// <summary>
    /// The main window: shows the start page, the prepare-system page or the wizard for the step
    /// the workflow is in, and opens the manual, the preferences and the about window.
    /// </summary>
    public class MainViewModel : ViewModel
    {
        private enum MainPage
        {
            None,
            Startup,
            PrepareSystem,
            Wizard
        }

        private readonly IFileSystemService _fileSystemService;
        private readonly MainPageViewFactory _mainPageViewFactory;
        private readonly Dictionary<MainPage, UserControl> _pages = new Dictionary<MainPage, UserControl>();
        private MainPage _shownPage;
        private UserControl _currentPage;

        internal MainViewModel(WorkflowStorage storage, IFileSystemService fileSystemService, MainPageViewFactory mainPageViewFactory)
        {
            Storage = storage;
            _fileSystemService = fileSystemService;
            _mainPageViewFactory = mainPageViewFactory;
            Storage.StorageChangedEvent += StorageOnStorageChanged;
            ShowPage();
        }

        /// <summary>
        /// Raised when stored preferences take effect only after a restart.
        /// </summary>
        public event EventHandler RestartRequired;

        /// <summary>
        /// Raised with the message when a file cannot be opened or written.
        /// </summary>
        public event EventHandler<string> FileExceptionHappened;

        public string Title => NonLocalizableStrings.MainView_WindowTitle;

        public UserControl CurrentPage
        {
            get { return _currentPage; }
            private set
            {
                _currentPage = value;
                InvokePropertyChanged(nameof(CurrentPage));
            }
        }

        public ICommand ShowUserManualCommand
        {
            get { return new RelayCommand(parameter => OpenHelpFile(Properties.Resources.manualFile)); }
        }

        public ICommand ShowPreferencesCommand
        {
            get { return new RelayCommand(parameter => ShowPreferences()); }
        }

        public ICommand ShowAboutCommand
        {
            get
            {
                // The hardware rows stay empty while no interface is set up.
                return new RelayCommand(parameter => new AboutView(Storage.CommunicationManager == null) { Owner = Application.Current.MainWindow }.ShowDialog());
            }
        }

        /// <summary>
        /// Stores every tab's preferences, writes the user settings and asks for a restart when a
        /// tab needs one. A settings file that cannot be written is reported and asks no restart.
        /// </summary>
        internal void StorePreferences(params PreferencesTabItemGenericViewModel[] tabs)
        {
            foreach (var tab in tabs)
            {
                tab.StorePreferences();
            }

            try
            {
                WorkflowSettingsManager.Save();
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is InvalidOperationException)
            {
                FileExceptionHappened?.Invoke(this, e.Message);
                return;
            }

            if (tabs.Any(tab => tab.RestartRequired))
            {
                RestartRequired?.Invoke(this, EventArgs.Empty);
            }
        }

        private void ShowPreferences()
        {
            var generalPreferences = new GeneralPreferencesViewModel(Storage);
            var labelDataPreferences = new LabelDataPreferencesViewModel(Storage);
            var view = new PreferencesView { Owner = Application.Current.MainWindow };
            view.GeneralTab.DataContext = generalPreferences;
            view.LabelDataTab.DataContext = labelDataPreferences;

            if (view.ShowDialog() == true)
            {
                StorePreferences(generalPreferences, labelDataPreferences);
            }
        }

        /// <summary>
        /// Help files lie relative to the program's folder.
        /// </summary>
        private void OpenHelpFile(string relativePath)
        {
            var path = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, relativePath));
            try
            {
                Process.Start(path);
            }
            catch (Exception e) when (e is Win32Exception || e is FileNotFoundException)
            {
                FileExceptionHappened?.Invoke(this, e.Message);
            }
        }

        private void StorageOnStorageChanged(object sender, EventArgs e)
        {
            if (GetPageForStep(Storage.CurrentStep) != _shownPage)
            {
                UiThread.Invoke(ShowPage);
            }
        }

        private void ShowPage()
        {
            var page = GetPageForStep(Storage.CurrentStep);
            if (page == _shownPage)
            {
                return;
            }

            _shownPage = page;
            UserControl control;
            if (!_pages.TryGetValue(page, out control))
            {
                // Each page is built once and keeps its view model for the life of the window.
                switch (page)
                {
                    case MainPage.Startup:
                        control = _mainPageViewFactory.GetStartupPage(_fileSystemService);
                        break;
                    case MainPage.PrepareSystem:
                        control = _mainPageViewFactory.GetPrepareSystemView();
                        break;
                    default:
                        control = _mainPageViewFactory.GetWizardPage();
                        break;
                }

                _pages.Add(page, control);
            }

            CurrentPage = control;
        }

        /// <summary>
        /// Before a run and when one stopped the start page shows, the start page also when the
        /// workflow waits for a file; every other step shows in the wizard.
        /// </summary>
        private static MainPage GetPageForStep(Step step)
        {
            switch (step)
            {
                case Step.Unknown:
                case Step.Stop:
                case Step.SelectFile:
                    return MainPage.Startup;
                case Step.PrepareSystem:
                    return MainPage.PrepareSystem;
                default:
                    return MainPage.Wizard;
            }
        }
    }
}
