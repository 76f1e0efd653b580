/*
 * Asks the user to pick a file through the file-system service and records the choice in the
 * shared workflow storage. Only single-device NFC offers .mos files in the filter. When a path
 * comes back, the configuration mode, the communication type and the file extension decide two
 * things: whether the path becomes the static configuration file or the scheduler file, and which
 * configuration type is stored. The user action is then set so the state machine runs next. A null
 * result from the service leaves the storage untouched.
 */
using System.IO;
using Languages.Resources;
using WorkflowActivities.Storage;
using MultiOneWorkflowGUI.Models;
using MultiOneWorkflowGUI.ViewModels;
using CommLayerInterface;
using ActivitiesInterface;
using FeaturesHandler.Activity;
namespace MultiOneWorkflowGUI.Commands
{
    internal class ShowOpenFileWindowCommand
    {
        internal void Execute(WorkflowStorage storage, MultiOneWorkflowGUI.Services.IFileSystemService ioService)
        {
            var filter = WorkflowStrings.FileSelectionService_FileSelectionServiceFeatureFiles + "|*.xml|" + WorkflowStrings.FileSelectionService_FileSelectionServiceAllFiles + "|*.*";
            // Single-device NFC is the only case where a .mos scheduler file can be chosen, so it
            // is the only case that widens the filter to *.xml;*.mos.
            if (storage.ConfigurationMode == DeviceConfigurationMode.SingleDevice && storage.CommunicationType == CommType.Nfc)
            {
                filter = WorkflowStrings.FileSelectionService_FileSelectionServiceWorkflowFiles + "|*.xml;*.mos|" + WorkflowStrings.FileSelectionService_FileSelectionServiceAllFiles + "|*.*";
            }
            var applicationInformation = new ApplicationInformation();
            // The dialog always starts in the fixed folder from ApplicationInformation.
            var fileLocation = ioService.GetFileLocation(applicationInformation.DefaultFeaturesConfigurationFilePath, filter);
            if (fileLocation != null)
            {
                // Multi-device modes and single-device DALI take any chosen file as a static
                // configuration, whatever its extension, and leave the scheduler location as it
                // was.
                if (storage.ConfigurationMode != DeviceConfigurationMode.SingleDevice || storage.CommunicationType == CommType.Dali  )
                {
                    storage.FileLocation = fileLocation;                  
                    storage.ConfigurationType = DeviceConfigurationType.Static;
                }
                else if (System.IO.Path.GetExtension(fileLocation) == ".mos")
                {
                    storage.ConfigurationType = DeviceConfigurationType.Dynamic;
                    storage.SingleShotSchedulerFileLocation = fileLocation;
                }
                else if (System.IO.Path.GetExtension(fileLocation) == ".xml")
                {
                    // Clearing the scheduler location stops a .mos file chosen earlier from still
                    // applying after an .xml is picked.
                    storage.FileLocation = fileLocation;
                    storage.SingleShotSchedulerFileLocation = string.Empty;
                    storage.ConfigurationType = DeviceConfigurationType.Static;
                }
                else
                    storage.ConfigurationType = DeviceConfigurationType.Unknown;

                // Set for every branch that a non-null path reaches, including Unknown. The
                // extension checks are exact comparisons, so a single-device NFC file named
                // "A.MOS" lands in Unknown.
                storage.UserAction = UserAction.UserActionExecutionStateMachine;
            }
           
        }
    }
}
