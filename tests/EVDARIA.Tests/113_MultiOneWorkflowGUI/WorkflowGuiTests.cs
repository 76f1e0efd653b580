using System;
using System.IO;
using System.Threading;
using ActivitiesExecutor;
using ActivitiesInterface;
using CommLayerInterface;
using EVDARIA.Tests.FeatureAlo;
using FeaturesHandler.Activity;
using FileHandler.XML;
using global::MultiOneWorkflowGUI.Factories;
using global::MultiOneWorkflowGUI.Models;
using global::MultiOneWorkflowGUI.Services;
using global::MultiOneWorkflowGUI.ViewModels;
using global::MultiOneWorkflowGUI.ViewModels.Preferences;
using StateMachineHandler;
using WorkflowActivities.Storage;
using WorkflowDataHandler;
using Xunit;

namespace EVDARIA.Tests.MultiOneWorkflowGUI
{
    /// <summary>
    /// The GUI's view models and services as the program joins them. WPF does not run on Mono: the view
    /// models whose fields or signatures hold WPF types (pages, GenericViewModel and its Retry/Skip/Exit/
    /// Proceed commands, the batch size page, the label preview, the main and wizard windows) cannot be
    /// loaded here, so the tests drive the ones that can.
    /// </summary>
    [Collection("CommunicationManager")]
    public class WorkflowGuiTests
    {
        private sealed class PickedFile : IFileSystemService
        {
            private readonly string _file;

            public PickedFile(string file)
            {
                _file = file;
            }

            public string GetFileLocation(string defaultPath, string filter) => _file;
        }

        private static WorkflowStorage NewStorage() => new WorkflowStorageFactory().GetWorkflowStorage();

        private static string SettingsFile => Path.Combine(global::Utility.AssemblyInfo.GetApplicationDataPathWithApplicationSpecificHash(), "user.config");

        private static WorkflowSettings SavedSettings() => (WorkflowSettings)XMLHandler.Load(SettingsFile, typeof(WorkflowSettings));

        [Fact]
        public void TheExecutorOfTheModeIsBuiltAndRunsOnTheSimulatedReader()
        {
            // NFC: the DALI workflow machine cannot be built here, its activity ids are hidden values.
            var storage = NewStorage();
            storage.CommunicationType = CommType.Nfc;
            storage.SelectedInterface = "Zentevik LCN9610";
            storage.SelectedPort = "9610001";
            var factory = new WorkflowExecutorFactory();

            storage.ConfigurationMode = DeviceConfigurationMode.SingleDevice;
            Assert.IsType<WorkflowInitializeExecutor>(factory.GetExecutor(storage, true));
            Assert.IsType<WorkflowPreSingleShotExecutor>(factory.GetExecutor(storage, false, ExecutionDone.Done));
            Assert.IsType<WorkflowSingleShotExecutor>(factory.GetExecutor(storage, false, ExecutionDone.NotCompleted));
            storage.ConfigurationMode = DeviceConfigurationMode.AllDevices;
            var executor = factory.GetExecutor(storage, false, ExecutionDone.NotCompleted);
            Assert.IsType<WorkflowExecutor>(executor);

            global::CommLayer.CommunicationManager.Instance.StopServices();
            var steps = new System.Collections.Concurrent.ConcurrentQueue<Step>();
            var moved = new ManualResetEventSlim();
            storage.StorageChangedEvent += (s, e) => { steps.Enqueue(storage.CurrentStep); if (steps.Count > 2) moved.Set(); };
            global::Utility.Threading.ThreadedExecution(() => executor.Start(), "ExecutorThread");
            try
            {
                Assert.True(moved.Wait(10000), "steps: " + string.Join(", ", steps));
                Assert.Contains(Step.PrepareSystem, steps);
                Assert.DoesNotContain(Step.SystemError, steps);
                Assert.DoesNotContain(Step.NoSupportedInterfaceConnected, steps);
                Assert.NotNull(storage.CommunicationManager);
            }
            finally
            {
                executor.Shutdown();
                global::CommLayer.CommunicationManager.Instance.StopServices();
            }
        }

        [Fact]
        public void OpeningAFileSetsTheModeByItsExtension()
        {
            var storage = NewStorage();
            storage.ConfigurationMode = DeviceConfigurationMode.SingleDevice;
            storage.CommunicationType = CommType.Nfc;

            new StartupPageViewModel(storage, new PickedFile("/data/run.mos")).OpenFileCommand.Execute(null);
            Assert.Equal(DeviceConfigurationType.Dynamic, storage.ConfigurationType);
            Assert.Equal("/data/run.mos", storage.SingleShotSchedulerFileLocation);
            Assert.Equal(UserAction.UserActionExecutionStateMachine, storage.UserAction);

            var page = new StartupPageViewModel(storage, new PickedFile("/data/features.xml"));
            page.OpenFileCommand.Execute(null);
            Assert.Equal(DeviceConfigurationType.Static, storage.ConfigurationType);
            Assert.Equal("/data/features.xml", page.FileLocation);
            Assert.Equal(string.Empty, storage.SingleShotSchedulerFileLocation);

            // Outside single device NFC every pick is a feature file; a cancelled pick changes nothing.
            storage.ConfigurationMode = DeviceConfigurationMode.AllDevices;
            storage.UserAction = UserAction.None;
            new StartupPageViewModel(storage, new PickedFile("/data/other.mos")).OpenFileCommand.Execute(null);
            Assert.Equal("/data/other.mos", storage.FileLocation);
            Assert.Equal(DeviceConfigurationType.Static, storage.ConfigurationType);
            storage.UserAction = UserAction.None;
            new StartupPageViewModel(storage, new PickedFile(null)).OpenFileCommand.Execute(null);
            Assert.Equal("/data/other.mos", storage.FileLocation);
            Assert.Equal(UserAction.None, storage.UserAction);
        }

        [Fact]
        public void ANewModeIsSavedAndReadAtTheNextStartAndRestartsTheWorkflow()
        {
            EntryProgram.Run(NewModeIsSavedAndRestartsTheWorkflow);
            EntryProgram.Run(SavedModeIsReadAtStart);
        }

        private static void NewModeIsSavedAndRestartsTheWorkflow()
        {
            var storage = NewStorage();
            storage.ConfigurationMode = DeviceConfigurationMode.AllDevices;
            var restarts = 0;
            storage.WorkflowConfigurationChanged += (s, e) => restarts++;

            new StartupPageViewModel(storage, new PickedFile(null)).ConfigurationMode = DeviceConfigurationMode.SingleDevice;

            Assert.Equal(1, restarts);
            Assert.Equal(DeviceConfigurationMode.SingleDevice, storage.ConfigurationMode);
        }

        private static void SavedModeIsReadAtStart()
        {
            Assert.False(WorkflowSettingsManager.HasLoadFailure);
            Assert.Equal(DeviceConfigurationMode.SingleDevice, WorkflowSettingsManager.Settings.ConfigurationMode);
        }

        [Fact]
        public void TheProtocolAndPortAreChosenOnTheBusAndTheChoiceIsSaved() => EntryProgram.Run(ProtocolAndPortAreChosenOnTheBusAndTheChoiceIsSaved);

        private static void ProtocolAndPortAreChosenOnTheBusAndTheChoiceIsSaved()
        {
            using (var bus = new SimulatedDaliBus(string.Empty))
            {
                WorkflowSettingsManager.Settings.SelectedProtocol = CommType.None;
                var storage = NewStorage();
                storage.CommunicationManager = bus.Manager;

                // One interface with one port: the automatic pick stands, no dialog.
                new ProtocolSelectionService().SetSelectedProtocol(storage);
                Assert.Equal(CommType.Dali, storage.CommunicationType);
                Assert.False(string.IsNullOrEmpty(storage.SelectedPort));

                var closed = false;
                EventHandler onClose = (s, e) => closed = true;
                ConnectionSettingsViewModel.RequestClose += onClose;
                var dialog = new ConnectionSettingsViewModel(storage);
                Assert.Contains(CommType.Dali, dialog.Protocols.Values);
                Assert.Contains(storage.SelectedPort, dialog.Ports);
                dialog.SaveCommand.Execute(null);
                ConnectionSettingsViewModel.RequestClose -= onClose;

                Assert.True(closed);
                var saved = SavedSettings();
                Assert.Equal(CommType.Dali, saved.SelectedProtocol);
                Assert.Equal(storage.SelectedPort, saved.SelectedPort);
                Assert.Equal(storage.SelectedInterface, saved.SelectedInterface);
            }
        }

        [Fact]
        public void SpecificLabelDataIsRequiredForThePrintedFieldsOnly()
        {
            var storage = NewStorage();
            storage.LabelPrintingPrintCustomField1 = true;
            var page = new SpecificLabelDataViewModel(storage);

            page.CustomField1 = " ";
            Assert.NotEmpty(page.Error);
            Assert.False(page.OkCommand.CanExecute(null));
            page.AcceptInput();
            Assert.Equal(UserAction.None, storage.UserAction);

            page.CustomField1 = "L-17";
            Assert.Empty(page.Error);
            page.OkCommand.Execute(null);
            Assert.Equal("L-17", storage.DataLoggingCustomFields.CustomField1);
            Assert.Equal(UserAction.Continue, storage.UserAction);
        }

        [Fact]
        public void GeneralPreferencesAreStoredAndOnlyAChangedLanguageAsksForARestart() => EntryProgram.Run(GeneralPreferencesAreStored);

        private static void GeneralPreferencesAreStored()
        {
            var storage = NewStorage();
            storage.SelectedLanguage = "en-US";
            var preferences = new GeneralPreferencesViewModel(storage);

            preferences.SelectedLanguage = "de-DE";
            Assert.True(preferences.RestartRequired);
            preferences.SelectedLanguage = "en-US";
            Assert.False(preferences.RestartRequired);

            preferences.SelectedLanguage = "es-ES";
            preferences.StartMaximized = true;
            preferences.StorePreferences();
            WorkflowSettingsManager.Save();

            Assert.Equal("es-ES", storage.SelectedLanguage);
            var saved = SavedSettings();
            Assert.Equal("es-ES", saved.SelectedLanguage);
            Assert.True(saved.StartMaximized);
        }
    }
}
