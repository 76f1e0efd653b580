/*
 * Chooses the device search strategy for an identify request from the content's multiple-device
 * and commission-all flags and its communication type. Only multiple-device configuring without
 * commission-all goes to the multiple handler, which supports only DALI and throws for any other
 * type; every other combination goes to the single handler.
 */
using System;
using CommLayer.InterfaceProxy;
using CommLayerInterface;
using DevLayer.Activity;
using NetworkLayout;

static class DeviceSearchFactory
{
    internal static DeviceSearchStrategy CreateActivity(IIdentifyDeviceActivityContent activityContent, NetworkNode networkNode, byte? communicationAddress)
    {
        // Example: MultipleDeviceConfiguring true with CommissionAll true falls through to the
        // single handler, which for DALI builds a commission-all activity.
        if (activityContent.MultipleDeviceConfiguring)
        {
            if (activityContent.CommissionAll == false)
            {
                return CreateNewDeviceFindMultipleHandler(activityContent, networkNode);
            }
        }
        return CreateNewDeviceFindSingleHandler(activityContent, networkNode, communicationAddress);
    }
    private static DeviceSearchStrategy CreateNewDeviceFindMultipleHandler(IIdentifyDeviceActivityContent activityContent, NetworkNode networkNode)
    {
        if (activityContent.CommunicationType == CommType.Dali)
        {
            return new DaliIdentifyActivity(activityContent.CommunicationManager, networkNode);
        }
        throw new NotSupportedException("Discover multiple devices is not supported for this communication type.");
    }
    private static DeviceSearchStrategy CreateNewDeviceFindSingleHandler(IIdentifyDeviceActivityContent activityContent, NetworkNode networkNode, byte? communicationAddress)
    {
        if (activityContent.CommunicationType == CommType.Dali)
        {
            if (activityContent.CommissionAll)
            {
                return new CommissionDevicesActivity(activityContent.CommunicationManager, networkNode);
            }
            // Only this branch passes communicationAddress on; every other strategy is built
            // without it.
            return new DeviceCommissioner(activityContent.CommunicationManager, networkNode, communicationAddress);
        }
        // Every non-DALI type gets node discovery, whatever the commission-all flag says.
        return new NodeDiscovery(activityContent.CommunicationManager, networkNode);
    }
}
