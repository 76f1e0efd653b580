/*
 * Creates a new WorkflowStorage with starting defaults: batch size 1, no communication type, no
 * file, last exit code Pass and no device connected. Its workflow configuration is valid, with an
 * empty error message and every option switched off. Each call returns a separate instance.
 */
using CommLayerInterface;
using WorkflowDataHandler;
using ActivitiesInterface;
using WorkflowActivities.Storage;

namespace MultiOneWorkflowGUI.Factories
{
    public class WorkflowStorageFactory
    {
        public WorkflowStorage GetWorkflowStorage()
        {
            var workflowStorage = new WorkflowStorage
            {
                BatchSize = 1,
                CommunicationType = CommType.Undefined,
                FileLocation = null,
                
                WorkflowConfiguration = new WorkflowConfiguration
                {
                    MultipleDeviceConfiguring = false,
                    IdentifyAlways = false,
                    WriteAndVerify = false,                    
                    IsValid = true,
                    ErrorMessage = string.Empty,
                    CommissionAll = false
                },
                LastExitCode = ExitCode.Pass,
                DeviceConnected = false,
            };
            return workflowStorage;
        }
    }
}
