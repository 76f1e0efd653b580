/*
 * Commissions every device through the proxy, then initializes and identifies the devices that
 * were commissioned, and reports the outcome through OnFindDevicesDone. The work runs as a chain
 * of two events. Each handler removes itself before acting. If commissioning cannot be started, or
 * ends with any status other than Success, the result is reported as false.
 */
using System;
using System.Linq;
using ActivitiesInterface;
using CommLayer.InterfaceProxy;
using CommLayerInterface;
using NetworkLayout;

internal class CommissionDevicesActivity : DeviceSearchStrategy
{
    private readonly CommissionProxy _commissionProxy;
    private readonly NetworkNode _networkNode;

    internal CommissionDevicesActivity(CommLayer.ICommunicationManager communicationManager, NetworkNode networkNode)
    {
        _commissionProxy = new CommissionProxy(communicationManager);
        _networkNode = networkNode;
    }

    public override void Execute()
    {
        OnLogMessage(StringTable.GetString(20811), LoggableEventArgs.Levels.Info);
        // The handler is attached before the request is made, so a completion raised during
        // CommissionAllDevices is still caught.
        _commissionProxy.CommissioningDone += new EventHandler<CommissioningResultEventArgs>(ReturnResults);
        if (!_commissionProxy.CommissionAllDevices())
        {
            // A new delegate with the same target and method still detaches the earlier one,
            // because delegates compare by target and method.
            _commissionProxy.CommissioningDone -= new EventHandler<CommissioningResultEventArgs>(ReturnResults);
            OnFindDevicesDone(false);
        }
    }

    private void ReturnResults(object sender, CommissioningResultEventArgs e)
    {
        _commissionProxy.CommissioningDone -= new EventHandler<CommissioningResultEventArgs>(ReturnResults);
        if (e.ResultStatus == CommissioningStatus.Success)
        {
            // Each commissioned device becomes a key mapped to true; a device listed twice would
            // make ToDictionary throw.
            var commissionedDevices = e.CommissionedDevices.ToDictionary(device => device, device => {
                return true;
            });
            // DeviceInitDone is a plain EventHandler, so it is handled by the second ReturnResults
            // overload below.
            _commissionProxy.DeviceInitDone += new EventHandler(ReturnResults);
            _commissionProxy.InitAndIdentifyDevices(commissionedDevices, _networkNode);
        }
        else
        {
            OnFindDevicesDone(false);
        }
    }

    /// <summary>
    /// This handles the end of the second stage and reports true whatever the event carries.
    /// </summary>
    private void ReturnResults(object sender, EventArgs e)
    {
        _commissionProxy.DeviceInitDone -= new EventHandler(ReturnResults);
        OnFindDevicesDone(true);
    }
}
