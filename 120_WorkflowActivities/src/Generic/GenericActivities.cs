using ActivitiesInterface;
using WorkflowActivities.Storage;
using WorkflowDataHandler;

namespace WorkflowActivities.Generic
{
    /// <summary>Reads the identified device's properties into the storage (for the data log).</summary>
    public class GetDevicePropertiesActivity : WorkflowActivity
    {
        public GetDevicePropertiesActivity(WorkflowStorage storage, bool waitForUserInput) : base(storage, waitForUserInput) { }

        protected override Step ActivityStep => Step.GetDeviceProperties;

        protected override void RunActivity()
        {
            var device = Storage.ReadDevice ?? Storage.WriteDevice;
            if (device == null)
            {
                Fail(Step.GetDeviceProperties, ExitCode.FailedLoadProperties, Languages.Resources.WorkflowStrings.IdentifyingDeviceView_Identifying);
                return;
            }

            Storage.DeviceProperties = new DataloggingDeviceInfo
            {
                DeviceName = device.DisplayName ?? string.Empty,
                DeviceVersion = device.Version ?? string.Empty,
                TwelveNc = device.TwelveNC ?? string.Empty,
                DeviceIdentifier = GetDeviceIdentifier(device)
            };

            // With /dldp the node's own properties are read from the device for the data log.
            var nodeInfo = device.Node?.NodeInfo as NetworkLayout.NodeInfo;
            if (Storage.DataLoggingReadDevicePropertiesEnabled && nodeInfo != null)
            {
                new CommLayer.InterfaceProxy.NodePropertiesProxy(Storage.CommunicationManager).ReadNodeProperties(device.Node);
                Storage.DeviceProperties.HardwareVersion = nodeInfo.GetDisplayableHardwareVersion() ?? string.Empty;
                Storage.DeviceProperties.FirmwareRevision = nodeInfo.FirmwareRevision?.ToString() ?? string.Empty;
            }

            Succeed();
        }
    }

    /// <summary>Last activity of a workflow: the run ends here, keeping the exit code it reached.</summary>
    public class StopActivity : WorkflowActivity
    {
        public StopActivity(WorkflowStorage storage, bool waitForUserInput) : base(storage, waitForUserInput) { }

        protected override Step ActivityStep => Step.Stop;

        protected override void RunActivity()
        {
            InvokeDone(new SuccessPurpose());
        }
    }
}
