using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Input;
using CommLayerInterface;
using MultiOneWorkflowGUI.Models;
using WorkflowActivities.Storage;
using WpfUtility.Commands;

namespace MultiOneWorkflowGUI.ViewModels
{
    /// <summary>
    /// Lets the user pick the protocol and port among the connected interfaces. Save puts the
    /// choice in storage and in the user settings, so the next start picks it without asking.
    /// </summary>
    public class ConnectionSettingsViewModel : ViewModel
    {
        private CommType _selectedProtocol;

        public ConnectionSettingsViewModel(WorkflowStorage storage)
        {
            Storage = storage;
            Protocols = Storage.CommunicationManager.GetConnectedInterfaces()
                               .ToDictionary(GuiUtility.GetDisplayableProtocolString, protocol => protocol);
            _selectedProtocol = Storage.CommunicationType;
            UpdatePorts();
            if (Ports.Contains(Storage.SelectedPort))
            {
                SelectedPort = Storage.SelectedPort;
            }
        }

        /// <summary>
        /// Static: the service that opens the dialog closes it whichever instance asks.
        /// </summary>
        public static event EventHandler RequestClose;

        /// <summary>
        /// Raised with the message when the settings file cannot be written.
        /// </summary>
        public event EventHandler<string> SaveExceptionHappened;

        /// <summary>
        /// Display name to protocol of every connected interface.
        /// </summary>
        public Dictionary<string, CommType> Protocols { get; }

        public CommType SelectedProtocol
        {
            get { return _selectedProtocol; }
            set
            {
                if (_selectedProtocol != value)
                {
                    _selectedProtocol = value;
                    UpdatePorts();
                    InvokePropertyChanged(nameof(SelectedProtocol));
                }
            }
        }

        public List<string> Ports { get; private set; }

        public string SelectedPort { get; set; }

        public string SelectedInterface { get; private set; }

        public ICommand SaveCommand
        {
            get { return new RelayCommand(parameter => Save()); }
        }

        public ICommand CancelCommand
        {
            get { return new RelayCommand(parameter => RequestClose?.Invoke(this, EventArgs.Empty)); }
        }

        /// <summary>
        /// The choice goes to storage and to the user settings; the dialog closes also when the
        /// settings file cannot be written, after the user was told.
        /// </summary>
        internal void Save()
        {
            Storage.CommunicationType = SelectedProtocol;
            Storage.SelectedInterface = SelectedInterface;
            Storage.SelectedPort = SelectedPort;

            WorkflowSettingsManager.Settings.SelectedProtocol = SelectedProtocol;
            WorkflowSettingsManager.Settings.SelectedInterface = SelectedInterface;
            WorkflowSettingsManager.Settings.SelectedPort = SelectedPort;

            try
            {
                WorkflowSettingsManager.Save();
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is InvalidOperationException)
            {
                SaveExceptionHappened?.Invoke(this, e.Message);
            }

            RequestClose?.Invoke(this, EventArgs.Empty);
        }

        private void UpdatePorts()
        {
            var handler = Protocols.ContainsValue(_selectedProtocol) ? Storage.CommunicationManager.GetCommunicationHandler(_selectedProtocol) : null;
            Ports = handler == null ? new List<string>() : handler.GetConnectedPorts().Select(port => port.Name).ToList();
            SelectedInterface = handler?.GetFirstConnectedInterface()?.Name;
            SelectedPort = Ports.FirstOrDefault();
            InvokePropertyChanged(nameof(Ports));
            InvokePropertyChanged(nameof(SelectedPort));
        }
    }
}
