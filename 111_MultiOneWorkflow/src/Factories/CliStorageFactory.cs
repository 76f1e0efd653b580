using ActivitiesInterface;
using CommLayerInterface;
using WorkflowActivities.Storage;
using WorkflowDataHandler;

namespace MultiOneWorkflow.Factories
{
    /// <summary>
    /// Gives the command-line program its storage: batch size 1, no protocol and no file chosen yet
    /// (the argument checks fill them in), a valid empty configuration and a last exit code of pass.
    /// </summary>
    public class CliStorageFactory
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
