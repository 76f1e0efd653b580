using System;
using MultiOneWorkflowGUI.Services;
using WorkflowActivities.Storage;
using WorkflowDataHandler;

namespace MultiOneWorkflowGUI.ViewModels
{
    /// <summary>
    /// Shown while the workflow prepares the system. Once the preparation has set up the
    /// communication, the protocol and port are chosen (from the user settings, or by the user when
    /// that is not clear); a changed protocol restarts the workflow on it.
    /// </summary>
    public class PrepareSystemViewModel : ViewModel
    {
        public PrepareSystemViewModel(WorkflowStorage storage)
        {
            Storage = storage;
            Storage.StorageChangedEvent += StorageOnStorageChanged;
        }

        private void StorageOnStorageChanged(object sender, EventArgs e)
        {
            if (Storage.CurrentStep == Step.PrepareSystem || Storage.CommunicationManager == null)
            {
                return;
            }

            Storage.StorageChangedEvent -= StorageOnStorageChanged;
            UiThread.Invoke(SelectProtocol);
        }

        internal void SelectProtocol()
        {
            var communicationType = Storage.CommunicationType;
            var selectedPort = Storage.SelectedPort;

            new ProtocolSelectionService().SetSelectedProtocol(Storage);

            if (Storage.CommunicationType != communicationType || Storage.SelectedPort != selectedPort)
            {
                // The application restarts the workflow whenever its configuration is set.
                Storage.WorkflowConfiguration = Storage.WorkflowConfiguration;
            }
        }
    }
}
