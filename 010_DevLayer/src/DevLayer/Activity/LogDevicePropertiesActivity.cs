/*
 * Logs identifying properties of every physical device the device layer reports. Node properties
 * are first read for all devices, using the plain read when IdentifyOnly is set and the
 * product-code read otherwise. Only after all reads does a second pass log each device, and then
 * the activity completes with success.
 */
using System;
using System.Collections.Generic;

using ActivitiesInterface;

using CommLayer.InterfaceProxy;

using DeviceLayerInterface;

using DevLayer.Properties;

using NetworkLayout;

namespace DevLayer.Activity
{
    public class LogDevicePropertiesActivity : ActivitiesInterface.Activity
    {
        private readonly ILogDevicePropertiesActivityContent _activityContent;

        public LogDevicePropertiesActivity(
            ILogDevicePropertiesActivityContent activityContent,
            bool waitForUserInput)
            : base(activityContent, waitForUserInput)
        {
            _activityContent = activityContent;
        }

        public override string Name => Strings.ACTIVITY_NAME_LOG_PROPERTIES;

        protected override void ResetActivity()
        {
            // Resets to the step named STEP_2, stored as its enum member name.
            _activityContent.SetCurrentStep(Enum.GetName(typeof(LogDevicePropertiesActivityStep), LogDevicePropertiesActivityStep.STEP_2));
        }

        protected override void RunActivity()
        {
            ICollection<IDevice> devices = _activityContent.DevLayer.GetPhysicalDevices();

            // Both branches build the same proxy and differ only in which read they issue for each
            // device.
            if (_activityContent.IdentifyOnly)
            {
                NodePropertiesProxy proxy = new NodePropertiesProxy(_activityContent.CommunicationManager);

                foreach (IDevice device in devices)
                {
                    proxy.ReadNodeProperties(device.Node);
                }
            }
            else
            {
                NodePropertiesProxy proxy = new NodePropertiesProxy(_activityContent.CommunicationManager);

                foreach (IDevice device in devices)
                {
                    proxy.ReadNodePropertiesProductcode(device.Node);
                }
            }

            // Logging is a separate pass, so every read has been issued before any device is
            // logged.
            foreach (IDevice device in devices)
            {
                LogDeviceProperties(device);
            }

            // No read result is inspected here, and success is reported once the logging pass
            // ends.
            InvokeDone(new SuccessPurpose());
        }

        /// <summary>
        /// Logs seven INFO lines for a device in a fixed order, each a label string followed by its
        /// value.
        /// </summary>
        private void LogDeviceProperties(IDevice device)
        {
            // Devices whose node info is null or not a NodeInfo are skipped without any log line.
            if (device.Node.NodeInfo is NodeInfo nodeInfo)
            {
                InvokeLoggableEvent(Strings.MESSAGE_DEVICE_NAME + device.Node.NodeInfo.GetDisplayableDeviceIdentifier(), LoggableEventArgs.Levels.INFO);

                // The network address line shows the device's display name.
                InvokeLoggableEvent(Strings.MESSAGE_NETWORK_ADDRESS + device.DisplayName, LoggableEventArgs.Levels.INFO);
                InvokeLoggableEvent(Strings.MESSAGE_NETWORK_REVISION + device.Version, LoggableEventArgs.Levels.INFO);

                InvokeLoggableEvent(Strings.MESSAGE_PRODUCT_CODE + device.TwelveNC, LoggableEventArgs.Levels.INFO);
                // A null firmware revision logs the unknown text instead, and the release level
                // falls back the same way when null or empty, so both lines are still written.
                InvokeLoggableEvent(Strings.MESSAGE_FIRMWARE_VERSION + (nodeInfo.FirmwareRevision?.ToString() ?? Strings.MESSAGE_UNKNOWN), LoggableEventArgs.Levels.INFO);
                InvokeLoggableEvent(Strings.MESSAGE_FIRMWARE_RELEASE + (string.IsNullOrEmpty(nodeInfo.FirmwareReleaseLevel) ? Strings.MESSAGE_UNKNOWN : nodeInfo.FirmwareReleaseLevel), LoggableEventArgs.Levels.INFO);

                InvokeLoggableEvent(Strings.MESSAGE_HARDWARE_VERSION + nodeInfo.GetDisplayableHardwareVersion(), LoggableEventArgs.Levels.INFO);
            }
        }
    }
}
