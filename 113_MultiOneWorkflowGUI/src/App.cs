/*
 * Boots the desktop workflow application. The constructor sets the culture and logging, then fills
 * one shared WorkflowStorage from the saved settings. It loads the workflow configuration first,
 * and loads the supported-devices and scheduler files only when that configuration is valid.
 * OnStartup checks the trial period, then shows the main window, binds its view model to the
 * storage and launches a WorkflowExecutor on a separate thread. Each executor's Done event decides
 * what happens next: reload the configuration and start a fresh executor, start a new one that
 * carries the previous outcome, or stop on Exit. Every loader catches
 * WorkflowConfiguratorException and turns it into an invalid configuration with that exception's
 * message, while an unhandled exception ends in a logged error dialog and process exit.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using ActivitiesExecutor;
using ActivitiesInterface;
using MultiOneWorkflowCore;
using MultiOneWorkflowGUI.Factories;
using MultiOneWorkflowGUI.Models;
using MultiOneWorkflowGUI.Resources;
using MultiOneWorkflowGUI.Services;
using MultiOneWorkflowGUI.Services.Views;
using MultiOneWorkflowGUI.ViewModels;
using MultiOneWorkflowGUI.Views;
using Languages;
using Logging;
using Utility;
using System.Collections.Generic;
using StateMachineHandler;
using System.Threading;
using System.Windows.Controls;
using System.Globalization;
using LordeMex;
using WorkflowActivities.Storage;


namespace MultiOneWorkflowGUI
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Rolling-file logger created in the constructor; it receives version and system info,
        /// executor events and fatal errors.
        /// </summary>
        private readonly ILogging _log;
        /// <summary>
        /// Single storage instance shared by the page factories, the view model and every executor
        /// created; reloading writes into this same object rather than replacing it.
        /// </summary>
        private readonly WorkflowStorage _storage;
        private readonly IFileSystemService _fileSystemService;

        /// <summary>
        /// Created in the constructor but shown only from RunMainView, after the trial check lets
        /// startup continue.
        /// </summary>
        private readonly MainView _view;

        /// <summary>
        /// Replaced on every run by CreateExecutor, which moves the Done and LoggableEvent handlers
        /// to the new instance so only the current executor reports back.
        /// </summary>
        private WorkflowExecutor _executor;

        public App()
        {
            // Must be set before any window exists; with it, access keys in the default scope
            // respond only while Alt is held.
            CoreCompatibilityPreferences.IsAltKeyRequiredInAccessKeyDefaultScope = true;

            // Naming the UI thread sets it apart from the "ExecutorThread" started in
            // ExecutorStart.
            Thread.CurrentThread.Name = "MainThread";

            var language = WorkflowSettingsManager.Settings.SelectedLanguage;

            // An empty or missing language keeps the system culture; both UI and formatting
            // culture are set before InitializeComponent so resources loaded afterwards follow the
            // chosen language.
            if (!string.IsNullOrEmpty(language))
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(language);
                Thread.CurrentThread.CurrentCulture = new CultureInfo(language);
            }

            InitializeComponent();

            // Registered before the rest of construction, so exceptions raised while loading
            // settings and files also lead to the error dialog.
            SetupExceptionHandling();

            _view = new MainView();

            // setup the logging
            var logname = System.IO.Path.Combine(AssemblyInfo.GetApplicationDataPathWithApplicationSpecificHash(), "CydeRa-rolling-log.txt");

            // A single sink, a rolling file at logname, is configured; version and full system
            // info are written right after, so each session's log begins with them.
            _log = LoggerFactory.CreateLogger("EVDARIA Workflow log", new List<Tuple<LogType, string>> { new Tuple<LogType, string>(LogType.RollingFile, logname) }, true);
            // The returned license object is discarded; only the call itself is needed here.
            _ = WorkflowLicenseFactory.CreateLicense();
            _log.Info(WorkflowUtility.GetVersion());
            _log.Info(SystemInfo.FullSystemInfo);

            _storage = new WorkflowStorageFactory().GetWorkflowStorage();
            // Carries a failed settings load into storage so later code can see that the values
            // below may be defaults.
            _storage.UserPreferencesLoadFailure = WorkflowSettingsManager.HasLoadFailure;

            // Explicit saved choices win: each nullable setting overrides the storage default only
            // when it has a value, and each is checked on its own.
            if (WorkflowSettingsManager.Settings.UseLocalPreferences.HasValue)
            {
                _storage.UseLocalPreferences = WorkflowSettingsManager.Settings.UseLocalPreferences.Value;
            }

            if (WorkflowSettingsManager.Settings.UseWorkflowConfig.HasValue)
            {
                _storage.UseWorkflowConfigFile = WorkflowSettingsManager.Settings.UseWorkflowConfig.Value;
            }

            // This configures for the newly introduced options in version 1.4.9.10424
            if (WorkflowSettingsManager.Settings.UseLocalPreferences == null && WorkflowSettingsManager.Settings.UseWorkflowConfig == null)
            {
                // if the workflow configuration file has beem set, it is the old configuration mechanism ...
                if (!string.IsNullOrEmpty(WorkflowSettingsManager.Settings.WorkflowConfigurationFileLocation))
                {
                    // Both options null means the settings predate them; a non-empty configuration
                    // file location selects file mode, e.g. a saved path gives file mode on and
                    // local preferences off.
                    _storage.UseWorkflowConfigFile = true;
                    _storage.UseLocalPreferences = false;
                }
                else
                {
                    // This is a clean installation so preselect the more modern GUI based configuration mode
                    _storage.UseWorkflowConfigFile = false;
                    _storage.UseLocalPreferences = true;
                }
            }

            // Must come first: LoadWorkflowConfiguration reads the file location back from
            // storage.
            LocateWorkflowConfigurationFileLocation();
            LoadWorkflowConfiguration();

            // These three are copied straight from settings whichever configuration mode was used.
            _storage.CheckUniqueId = WorkflowSettingsManager.Settings.CheckUniqueId;
            _storage.DisplayFeatures = WorkflowSettingsManager.Settings.DisplayFeatures;
            _storage.ConfigurationMode = WorkflowSettingsManager.Settings.ConfigurationMode;

            // do this only when we have valid WorkflowConfiguration.
            if (_storage.WorkflowConfiguration.IsValid)
            {
                // Each Locate call must precede its Load call, because the loaders read the
                // location from storage; with an invalid configuration both files are skipped and
                // the first error message stays.
                LocateSupportedDevicesFileLocation();
                LoadSupportedDevicesFile();

                LocateSchedulerFileLocation();
                LoadSchedulerFile();
            }

            // Unlike the device and scheduler files, label printing, barcode and data logging
            // setup run even when the configuration is invalid; if one of them throws, its message
            // replaces any earlier ErrorMessage.
            SetupLabelPrinting();

            CheckBarcodeReadingFeaturesFilesLocation();
            
            // Storage always receives a culture name: with no saved language it falls back to the
            // English culture constant.
            _storage.SelectedLanguage = string.IsNullOrEmpty(WorkflowSettingsManager.Settings.SelectedLanguage) ? NonLocalizableStrings.PreferencesViewModel_Languages_English_Culture : WorkflowSettingsManager.Settings.SelectedLanguage;

            SetupDataLogging();

            // From here on, any configuration change in storage asks the running executor to
            // restart through ExecutorRestart.
            _storage.WorkflowConfigurationChanged += StorageOnWorkflowConfigurationChanged;

            // Shared by the wizard page factory and the main view model built in RunMainView.
            _fileSystemService = new FileSelectionService();
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            // With a time limit in place, the main view opens only inside the trial period and a
            // warning with the end date is logged. Past that date the message is logged as fatal
            // and shown, the exit code becomes -1 and the app shuts down before base.OnStartup
            // runs. Without the limit the view starts directly. Dates use invariant culture so the
            // log text does not depend on the selected language.
            if (AssemblyInfo.GetTimeBomb())
            {
                if (AssemblyInfo.WithinTrialPeriod())
                {
                    RunMainViewAfterActivation();
                    _log.Info(string.Format(NonLocalizableStrings.App_TrialPeriodWarning, AssemblyInfo.EndOfTrialPeriod().ToString(CultureInfo.InvariantCulture)));
                }
                else
                {
                    var message = string.Format(NonLocalizableStrings.App_TrialPeriodExpired, AssemblyInfo.EndOfTrialPeriod().ToString(CultureInfo.InvariantCulture));
                    _log.Fatal(message);

                    ZentevikMessageBox.Show(message);

                    Environment.ExitCode = -1;
                    Current.Shutdown();
                    return;
                }
            }
            else
            {
                RunMainViewAfterActivation();
            }

            base.OnStartup(e);
        }


        /// <summary>
        /// The three Locate methods only copy a location from settings into storage; no file is
        /// opened here.
        /// </summary>
        private void LocateWorkflowConfigurationFileLocation()
        {
            var workflowConfigurationFileLocation = WorkflowSettingsManager.Settings.WorkflowConfigurationFileLocation;
            _storage.WorkflowConfigurationFileLocation = workflowConfigurationFileLocation;
        }

        private void LocateSupportedDevicesFileLocation()
        {
            var supportedDevicesFileLocation = WorkflowSettingsManager.Settings.SupportedDevicesFileLocation;
            _storage.SupportedDevicesFileLocation = supportedDevicesFileLocation;
        }

        private void LocateSchedulerFileLocation()
        {
            var schedulerFileLocation = WorkflowSettingsManager.Settings.SchedulerFileLocation;
            _storage.SchedulerFileLocation = schedulerFileLocation;
        }

        /// <summary>
        /// Fills storage.WorkflowConfiguration in one of two modes. File mode lets the configurator
        /// read the file; local preferences mode copies the DALI flags from settings. If neither
        /// flag is true nothing is filled in, but the protocol validation still runs. Called at
        /// construction and again on every executor restart.
        /// </summary>
        private void LoadWorkflowConfiguration()
        {
            try
            {
                if (_storage.UseWorkflowConfigFile == true)
                {
                    WorkflowConfigurator.ConfigureStorageByWorkflowConfigurationFile(_storage, _storage.WorkflowConfigurationFileLocation);
                }
                else if (_storage.UseLocalPreferences == true)
                {
                    // No file is read in this mode, so the mandatory fields are declared present
                    // instead of being checked.
                    _storage.WorkflowConfiguration.AllMandatoryFieldsProvided = true;
                    _storage.WorkflowConfiguration.CheckDeviceModel = WorkflowSettingsManager.Settings.CheckDeviceModel;
                    _storage.WorkflowConfiguration.WriteAndVerify = WorkflowSettingsManager.Settings.DaliVerify;
                    _storage.WorkflowConfiguration.IdentifyAlways = WorkflowSettingsManager.Settings.DaliIdentifyAlways;
                    _storage.WorkflowConfiguration.MultipleDeviceConfiguring = WorkflowSettingsManager.Settings.DaliMultipleDevice;
                    _storage.WorkflowConfiguration.CheckDevicePresent = WorkflowSettingsManager.Settings.DaliCheckDevicePresent;
                    _storage.WorkflowConfiguration.CommissionAll = WorkflowSettingsManager.Settings.DaliCommissionAll;
                    _storage.WorkflowConfiguration.DaliFactoryNew = WorkflowSettingsManager.Settings.DaliFactoryNew;
                }

                // Validate per protocol
                WorkflowDataHandler.WorkflowFileValidatorStrategy.GetWorkflowFileValidator(_storage.CommunicationType).ValidateWorkflowFileForProtocol(_storage.WorkflowConfiguration);
            }
            catch (WorkflowConfiguratorException ex)
            {
                // Only WorkflowConfiguratorException becomes an invalid configuration; any other
                // exception propagates to the caller. Every loader below follows the same pattern.
                _storage.WorkflowConfiguration.IsValid = false;
                _storage.WorkflowConfiguration.ErrorMessage = ex.Message;
            }
        }

        /// <summary>
        /// Two configurator calls in a fixed order: first which data goes on a label and where,
        /// then printer, layout and which fields print. If the first one throws, the second is
        /// skipped.
        /// </summary>
        private void SetupLabelPrinting()
        {
            try
            {
                // Sets the storage fields for data to be printed to a label and for the label printing
                WorkflowConfigurator.ConfigureStorageByLabelDataSettings(_storage,
                                                                         WorkflowSettingsManager.Settings.LabelDataEnabled,
                                                                         WorkflowSettingsManager.Settings.LabelDataLocation,
                                                                         WorkflowSettingsManager.Settings.LabelPrintingSpecificData,
                                                                         WorkflowSettingsManager.Settings.LabelPrintingIncludeUniqueIdOfDevice);

                // Set the storage fields necessary for printing during commissioning
                WorkflowConfigurator.ConfigureStorageByLabelDataPrintingSettings(_storage,
                                                                                 WorkflowSettingsManager.Settings.LabelFontSize,
                                                                                 WorkflowSettingsManager.Settings.LabelWidth,
                                                                                 WorkflowSettingsManager.Settings.LabelHeight,
                                                                                 WorkflowSettingsManager.Settings.LabelPrintingEnablePrinter,
                                                                                 WorkflowSettingsManager.Settings.LabelPrintingSelectedPrinter,
                                                                                 WorkflowSettingsManager.Settings.LabelPrintingPrintFeature1,
                                                                                 WorkflowSettingsManager.Settings.LabelFeature1,
                                                                                 WorkflowSettingsManager.Settings.LabelPrintingPrintFeature2,
                                                                                 WorkflowSettingsManager.Settings.LabelFeature2,
                                                                                 WorkflowSettingsManager.Settings.LabelPrintingPrintCustomField1,
                                                                                 WorkflowSettingsManager.Settings.LabelPrintingPrintCustomField2,
                                                                                 WorkflowSettingsManager.Settings.LabelPrintingPrintDate,
                                                                                 WorkflowSettingsManager.Settings.LabelPrintingPrintDeviceUniqueId,
                                                                                 WorkflowSettingsManager.Settings.LabelPrintingPrintVersion,
                                                                                 WorkflowSettingsManager.Settings.LabelPrintingPrintQrCode,
                                                                                 WorkflowSettingsManager.Settings.CheckDeviceModel);
            }
            catch (WorkflowConfiguratorException ex)
            {
                _storage.WorkflowConfiguration.IsValid = false;
                _storage.WorkflowConfiguration.ErrorMessage = ex.Message;
            }
        }

        /// <summary>
        /// Passes the feature file selection mode and folder from settings; a configurator error
        /// marks the whole workflow configuration invalid.
        /// </summary>
        private void CheckBarcodeReadingFeaturesFilesLocation()
        {
            try
            {
                // Sets the storage fields for folder location from where the barcode reading setting is to be used
                WorkflowConfigurator.ConfigureStorageByBarcodeReadingSettings(_storage,
                                                                              WorkflowSettingsManager.Settings.FeatureFileSelectionMode,
                                                                              WorkflowSettingsManager.Settings.BarcodeReadingFeaturesFilesLocation);
            }
            catch (WorkflowConfiguratorException ex)
            {
                _storage.WorkflowConfiguration.IsValid = false;
                _storage.WorkflowConfiguration.ErrorMessage = ex.Message;
            }
        }

        /// <summary>
        /// Passes the enabled flag, file location, generation frequency and the two content options
        /// from settings; errors are handled like the other loaders.
        /// </summary>
        private void SetupDataLogging()
        {
            try
            {
                // Sets the storage fields for the data logging
                WorkflowConfigurator.ConfigureStorageByDataLoggingSettings(_storage,
                                                                           WorkflowSettingsManager.Settings.DataLoggingEnabled,
                                                                           WorkflowSettingsManager.Settings.DataLoggingFileLocation,
                                                                           WorkflowSettingsManager.Settings.DataLoggingFileGenerationFrequency,
                                                                           WorkflowSettingsManager.Settings.DataLoggingReadDevicePropertiesEnabled,
                                                                           WorkflowSettingsManager.Settings.DataLoggingUseCustomData);
            }
            catch (WorkflowConfiguratorException ex)
            {
                _storage.WorkflowConfiguration.IsValid = false;
                _storage.WorkflowConfiguration.ErrorMessage = ex.Message;
            }
        }

        private void LoadSupportedDevicesFile()
        {
            try
            {
                // Reads from the location set by LocateSupportedDevicesFileLocation, so that call
                // has to run first.
                WorkflowConfigurator.ConfigureStorageBySupportedDevicesFile(_storage, _storage.SupportedDevicesFileLocation);
            }
            catch (WorkflowConfiguratorException ex)
            {
                _storage.WorkflowConfiguration.IsValid = false;
                _storage.WorkflowConfiguration.ErrorMessage = ex.Message;
            }
        }

        private void LoadSchedulerFile()
        {
            try
            {
                WorkflowConfigurator.ConfigureStorageBySchedulerFile(_storage, _storage.SchedulerFileLocation, false);
            }
            catch (WorkflowConfiguratorException ex)
            {
                _storage.WorkflowConfiguration.IsValid = false;
                _storage.WorkflowConfiguration.ErrorMessage = ex.Message;
            }
        }

        /// <summary>
        /// Only forwards to RunMainView; both the trial and the unrestricted path use it.
        /// </summary>
        private void RunMainViewAfterActivation()
        {
            RunMainView();
        }

        private void RunMainView()
        {
            // The wizard page factory is built first because the main page factory takes it, and
            // both use the same storage and file service.
            var wizardPageViewFactory = new WizardPageViewFactory(_storage, _fileSystemService);
            var mainPageViewFactory = new MainPageViewFactory(_storage, wizardPageViewFactory);

            var viewModel = new MainViewModel(_storage, _fileSystemService, mainPageViewFactory);
            // Lets the view model trigger a full process restart through
            // ViewModelOnRestartRequired.
            viewModel.RestartRequired += ViewModelOnRestartRequired;

            // F1 on the main window runs the view model's user manual command.
            var inputBinding = new InputBinding(viewModel.ShowUserManualCommand, new KeyGesture(Key.F1));
            _view.InputBindings.Add(inputBinding);

            // File errors raised by the view model are shown as message boxes by the view.
            viewModel.FileExceptionHappened += _view.ShowMessageBox;

            _view.DataContext = viewModel;

            _view.Closing += ViewOnClosing;

            // MainWindow is set before Show so that the error dialog's Owner points to this
            // window.
            Current.MainWindow = _view;
            _view.MainViewModel = viewModel;
            _view.SubscribeEvents();
            _view.Show();

            // Only this first executor gets startup=true; every later one uses the default false.
            CreateExecutor(true);
            ExecutorStart();
        }

        /// <summary>
        /// Detaches the handlers from the previous executor first, so a finished instance can no
        /// longer call ExecutorOnDone or log. The factory then builds a new executor from storage,
        /// the startup flag and the outcome of the previous run.
        /// </summary>
        private void CreateExecutor(bool startup = false, ExecutionDone executionDone = ExecutionDone.NotCompleted)
        {
            if (_executor != null)
            {
                _executor.Done -= ExecutorOnDone;
                _executor.LoggableEvent -= LoggableEventHandler;
            }

            _executor = new WorkflowExecutorFactory().GetExecutor(_storage, startup, executionDone);
            _executor.Done += ExecutorOnDone;
            _executor.LoggableEvent += LoggableEventHandler;

        }

        private void ExecutorOnDone(object sender, ExecutorDoneEventArgs eventArgs)
        {
            if (eventArgs.ExectionDoneReason == ExecutionDone.Restart)
            {
                // CreateExecutor repeats these removals; removing a handler that is no longer
                // attached has no further effect.
                _executor.Done -= ExecutorOnDone;
                _executor.LoggableEvent -= LoggableEventHandler;

                // We need to clear all variables here
                _storage.CurrentStep = WorkflowDataHandler.Step.Unknown;

                // The reload mirrors the constructor, except that label printing, barcode and data
                // logging setup run here only when the configuration is valid.
                LoadWorkflowConfiguration();

                // Do this only with valid configuration
                if (_storage.WorkflowConfiguration.IsValid)
                {
                    LocateSupportedDevicesFileLocation();
                    LoadSupportedDevicesFile();

                    SetupLabelPrinting();

                    CheckBarcodeReadingFeaturesFilesLocation();

                    LocateSchedulerFileLocation();
                    LoadSchedulerFile();

                    SetupDataLogging();
                }

                // The new executor gets startup=false and the default NotCompleted reason.
                CreateExecutor();
                ExecutorStart();
            }
            else if (eventArgs.ExectionDoneReason == ExecutionDone.Exit)
            {
                // No new executor is created or started, so workflow execution ends here.
                return;
            }
            else
            {
                // Any other reason starts a fresh executor that is told how the previous one
                // ended; the configuration is not reloaded.
                CreateExecutor(executionDone: eventArgs.ExectionDoneReason);
                ExecutorStart();
            }
        }

        private void ExecutorStart()
        {
            // Start runs on a separate named thread, so the UI thread is not blocked by the
            // workflow.
            Threading.ThreadedExecution(() => _executor.Start(), "ExecutorThread");
        }

        private void StorageOnWorkflowConfigurationChanged(object sender, EventArgs eventArgs)
        {
            // Only asks the executor to restart; the files are reloaded in ExecutorOnDone's
            // Restart branch, not here.
            ExecutorRestart();
        }

        private void ExecutorRestart()
        {
            _executor.Restart();
        }

        private void ExecutorStop()
        {
            _executor.Shutdown();
        }

        private void ViewModelOnRestartRequired(object sender, EventArgs eventArgs)
        {
            // Shuts down the WPF application, then Windows Forms Restart launches a new instance
            // of the process.
            Current.Shutdown();
            System.Windows.Forms.Application.Restart();
        }

        private void ViewOnClosing(object sender, CancelEventArgs cancelEventArgs)
        {
            // The executor is shut down before the application so its work ends together with the
            // window; closing is never cancelled.
            ExecutorStop();

            Current.Shutdown();
        }

        private void LoggableEventHandler(object sender, LoggableEventArgs e)
        {
            // Lines are written as "timestamp: message."; e.g. message "Device found" becomes
            // "<timestamp>: Device found." Levels other than Error and Info are dropped.
            if (e.Level == LoggableEventArgs.Levels.Error)
            {
                _log.Error(string.Format("{0}: {1}.", e.TimeStamp, e.Message));
            }
            else if (e.Level == LoggableEventArgs.Levels.Info)
            {
                _log.Info(string.Format("{0}: {1}.", e.TimeStamp, e.Message));
            }
        }

        private void SetupExceptionHandling()
        {
            AppDomain.CurrentDomain.UnhandledException += OnUnHandledException;
        }

        private void OnUnHandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // CheckAccess is true when this already runs on the UI dispatcher thread; otherwise
            // the dialog is marshaled with a blocking Invoke, because WPF windows must be created
            // on that thread.
            if (Dispatcher.CheckAccess())
            {
                ShowErrorDialog(e.ExceptionObject as Exception);
            }
            else
            {
                Current.Dispatcher.Invoke(new Action(() => ShowErrorDialog(e.ExceptionObject as Exception)));
            }
        }

        private void ShowErrorDialog(Exception exception)
        {
            try
            {
                var attributes = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                // A title is used only when exactly one AssemblyTitleAttribute is found; zero or
                // several give the fallback name.
                var applicationName = attributes.Length == 1 ? ((AssemblyTitleAttribute)attributes[0]).Title : "Workflow (unknown application name)";

                var additionalLines = new List<string> { "Version " + AssemblyInfo.GetApplicationVersionFull(), SystemInfo.FullSystemInfo };
                // An empty entry is appended after the version and system info lines that are
                // passed to the fatal log entry.
                additionalLines.Add(string.Empty);

                // Logs the exception as fatal with the application name, version and system info,
                // before any UI is attempted.
                _log.Fatal(string.Format(Languages.Resources.WorkflowStrings.ExceptionOccurred, applicationName), exception, additionalLines);

                var viewmodel = new ErrorDialogViewModel(_log.GetLogLocation());

                ErrorDialogView view = new ErrorDialogView
                {
                    Owner = Current.MainWindow,
                    DataContext = viewmodel,
                };

                // RequestClose is static, so each call adds another handler that closes this
                // particular view.
                ErrorDialogViewModel.RequestClose += (s, e) => { view.Close(); };

                view.ShowDialog();
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
            }
            finally
            {
                // Runs whether or not the dialog could be shown: the process always ends with exit
                // code -1, and failures while showing it go only to Trace.
                Environment.Exit(-1);
            }
        }
    }
}
