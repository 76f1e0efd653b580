/*
 * Picks the communication protocol, interface and port, and asks the user to choose when the
 * choice is ambiguous. SetSelectedProtocol turns the saved settings into a hint and lets the
 * storage's communication manager resolve an actual connection. It writes that result into the
 * storage. It then opens the modal connection settings dialog when the saved port is not found
 * among several connected ports, or when nothing was saved and several interfaces are connected.
 */
using System;
using System.Collections.Generic;
using CommLayerInterface;
using WorkflowActivities.Storage;
using MultiOneWorkflowGUI.Models;
using MultiOneWorkflowGUI.ViewModels;
using MultiOneWorkflowGUI.Views;
using System.Windows;

namespace MultiOneWorkflowGUI.Services
{
    internal class ProtocolSelectionService
    {
		/// <summary>
		/// Load Protocol selected in Settings.xml in config folder
		/// </summary>
		internal void SetSelectedProtocol(WorkflowStorage storage)
		{
			// Verify if we already have connection configurations stored
			Tuple<CommType, string, string> connectionSettings = null;
			// With no saved protocol the hint stays null, so the manager chooses on its own.
			if (WorkflowSettingsManager.Settings.SelectedProtocol != CommType.None)
			{
				connectionSettings = new Tuple<CommType, string, string>(WorkflowSettingsManager.Settings.SelectedProtocol,
                                                                        WorkflowSettingsManager.Settings.SelectedInterface,
                                                                        WorkflowSettingsManager.Settings.SelectedPort);
			}

			// Obtain the first valid interface + port + number of devices connected
			Tuple<CommType, string, string> newSelectedConfig = storage.CommunicationManager.GetConnectionSettings(connectionSettings);
			storage.CommunicationType = newSelectedConfig.Item1;
			storage.SelectedInterface = newSelectedConfig.Item2;
			storage.SelectedPort = newSelectedConfig.Item3;
            ICommHandler selectedCommHandler = storage.CommunicationManager.GetCommunicationHandler(newSelectedConfig.Item1);
            List<CommType> availableInterfaces = storage.CommunicationManager.GetConnectedInterfaces();

            // Example: a saved port that is missing while three ports are connected opens the
            // dialog; with only one connected port the resolved setting is kept without asking.
            if ((!selectedCommHandler.FindSelectedPort(WorkflowSettingsManager.Settings.SelectedPort, WorkflowSettingsManager.Settings.SelectedInterface) && selectedCommHandler.GetConnectedPorts().Length > 1) ||
			    (WorkflowSettingsManager.Settings.SelectedProtocol == CommType.None && availableInterfaces.Count > 1))
			{
                ShowConnectionSettingsWindow(storage);
			}
        }

        private static void ShowConnectionSettingsWindow(WorkflowStorage storage)
        {
            ConnectionSettingsViewModel connectionSettingsViewModel = new ConnectionSettingsViewModel(storage);
            ConnectionSettingsView connectionSettingsView = new ConnectionSettingsView();

            // Register the events for showing the MessageBox
            connectionSettingsViewModel.SaveExceptionHappened += connectionSettingsView.ShowMessageBox;
            // RequestClose is static, so the handler is attached to the type rather than to this
            // view model instance.
            ConnectionSettingsViewModel.RequestClose += (s, e) => connectionSettingsView.Close();

            // Open the Settings Window
            connectionSettingsView.Owner = Application.Current.MainWindow;

            connectionSettingsView.DataContext = connectionSettingsViewModel;
            // ShowDialog blocks until the view closes, so SetSelectedProtocol returns only after
            // the user is done with the dialog.
            connectionSettingsView.ShowDialog();
        }
    }
}
