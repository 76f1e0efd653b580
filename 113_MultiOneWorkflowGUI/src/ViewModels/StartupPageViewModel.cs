using System.Collections.Generic;
using System.Windows.Input;
using MultiOneWorkflowGUI.Commands;
using MultiOneWorkflowGUI.Models;
using MultiOneWorkflowGUI.Services;
using WorkflowActivities.Storage;
using WpfUtility.Commands;

namespace MultiOneWorkflowGUI.ViewModels
{
    /// <summary>
    /// The first page: the configuration mode the workflow runs in and the file it configures the
    /// devices with.
    /// </summary>
    public class StartupPageViewModel : ViewModel
    {
        private readonly IFileSystemService _fileSystemService;

        public StartupPageViewModel(WorkflowStorage storage, IFileSystemService fileSystemService)
        {
            Storage = storage;
            _fileSystemService = fileSystemService;
        }

        /// <summary>
        /// The modes the executor factory runs.
        /// </summary>
        public List<DeviceConfigurationMode> ConfigurationModes { get; } = new List<DeviceConfigurationMode>
        {
            DeviceConfigurationMode.AllDevices,
            DeviceConfigurationMode.WorkflowScript,
            DeviceConfigurationMode.SingleDevice
        };

        /// <summary>
        /// A new mode is kept in the user settings and restarts the workflow, so the executor of
        /// the mode runs.
        /// </summary>
        public DeviceConfigurationMode ConfigurationMode
        {
            get { return Storage.ConfigurationMode; }
            set
            {
                if (Storage.ConfigurationMode == value)
                {
                    return;
                }

                Storage.ConfigurationMode = value;
                WorkflowSettingsManager.Settings.ConfigurationMode = value;
                WorkflowSettingsManager.Save();
                InvokePropertyChanged(nameof(ConfigurationMode));

                // The application restarts the workflow whenever its configuration is set.
                Storage.WorkflowConfiguration = Storage.WorkflowConfiguration;
            }
        }

        public string FileLocation => Storage.FileLocation;

        public ICommand OpenFileCommand
        {
            get
            {
                return new RelayCommand(parameter =>
                {
                    new ShowOpenFileWindowCommand().Execute(Storage, _fileSystemService);
                    InvokePropertyChanged(nameof(FileLocation));
                });
            }
        }
    }
}
