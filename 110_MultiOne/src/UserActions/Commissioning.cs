/*
 * Runs commissioning for one network node through a CommissionProxy and then hands the result on
 * to device loading. StartSpecific opens the waiting form, and MainFunction attaches the done and
 * status handlers and starts commissioning of all devices. Status events refresh the progress
 * text. The done event detaches both handlers and branches on the result. Success identifies the
 * commissioned short addresses and loads devices once their init completes; no devices found loads
 * devices directly; an error, like a false start, shows a dialog and finalizes the job.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommLayer.InterfaceProxy;
using CommLayerInterface;
using DevLayer;
using NetworkLayout;

namespace MultiOne.UserActions
{
    internal class Commissioning : WaitingFormUserActionsTemplate
    {
        private readonly CommissionProxy _commissionProxy;
        /// <summary>
        /// Kept for InitAndIdentifyDevices once commissioning succeeds.
        /// </summary>
        private readonly NetworkNode _networkNode;

        internal Commissioning(NetworkNode networkNode, CommissionProxy commissionProxy,
                               CommInitializationProxy commInitializationProxy, DeviceLayer deviceLayer) :
            base(networkNode, deviceLayer, commInitializationProxy)
        {
            _networkNode = networkNode;
            _commissionProxy = commissionProxy;
        }

        protected override void MainFunction()
        {
            // Both handlers are attached before CommissionAllDevices is called, so events raised
            // from the moment the call starts reach them.
            _commissionProxy.CommissioningDone += ProxyOnCommissioningDone;
            _commissionProxy.CommissioningStatusEvent += ProxyOnCommissioningStatusEvent;

            // A false return is handled as failure on the spot: the handlers are removed, the
            // failure dialog is shown and the job is finalized.
            if (!_commissionProxy.CommissionAllDevices())
            {
                _commissionProxy.CommissioningDone -= ProxyOnCommissioningDone;
                _commissionProxy.CommissioningStatusEvent -= ProxyOnCommissioningStatusEvent;
                ShowErrorDialog(UserActionsStrings.CommissioningFailed, UserActionsStrings.CommissioningFailedTitle);
                FinalizeJob();
            }
        }

        protected override void Abort()
        {
            _commissionProxy.AbortCommissioning();
        }

        protected override string GetNoDevicesMessage()
        {
            return UserActionsStrings.CommissioningNoDevicesFound;
        }

        protected override void StartSpecific()
        {
            // Initialize is wrapped in a lambda, so it runs only when ShowWaitingForm invokes it;
            // the last argument comes from AbortCommissioningSupported.
            ShowWaitingForm(() => { Initialize(UserActionsStrings.Initializing); }, UserActionsStrings.Commissioning,
                            string.Empty,
                            string.Empty, _commissionProxy.AbortCommissioningSupported());
        }

        private void ProxyOnCommissioningDone(object sender, CommissioningResultEventArgs e)
        {
            // Both handlers are one-shot: they are detached before the result is examined,
            // whatever the status.
            _commissionProxy.CommissioningDone -= ProxyOnCommissioningDone;
            _commissionProxy.CommissioningStatusEvent -= ProxyOnCommissioningStatusEvent;

            if (e.ResultStatus == CommissioningStatus.Successful)
            {
                // Success goes through identification, and LoadDevices follows from
                // ProxyOnDeviceInitDone.
                IdentifyDevices(e.CommissionedDevices);
            }
            else if (e.ResultStatus == CommissioningStatus.Error)
            {
                ShowErrorDialog(UserActionsStrings.CommissioningFailed, UserActionsStrings.CommissioningFailedTitle);
                FinalizeJob();
            }
            else if (e.ResultStatus == CommissioningStatus.NoDevicesFound)
            {
                // With nothing found, identification is skipped and LoadDevices runs at once.
                LoadDevices();
            }
        }

        private void IdentifyDevices(List<byte> shortAddresses)
        {
            var identifyingDevices = string.Format(Strings.IdentifyingDevices, shortAddresses.Count());
            UpdateWaitingForm(UserActionsStrings.Identifying, string.Empty, string.Empty, string.Empty,
                              identifyingDevices, _commissionProxy.AbortDeviceIdentificationSupported());
            // Every address is keyed to false for InitAndIdentifyDevices. ToDictionary throws on a
            // repeated key, so the list must hold each address once. Example: [4, 9] becomes {4:
            // false, 9: false}.
            var shortAddressesForIdentification = shortAddresses.ToDictionary(device => device, device => false);
            // Attached before the call starts so the init-done event is caught.
            _commissionProxy.DeviceInitDone += ProxyOnDeviceInitDone;
            _commissionProxy.InitAndIdentifyDevices(shortAddressesForIdentification, _networkNode);
        }

        private void ProxyOnDeviceInitDone(object sender, EventArgs e)
        {
            // One-shot: it detaches itself before LoadDevices is called.
            _commissionProxy.DeviceInitDone -= ProxyOnDeviceInitDone;
            LoadDevices();
        }

        private void ProxyOnCommissioningStatusEvent(object sender, DiscoverStatusEventArgs e)
        {
            // The device count is formatted into DevicesFoundDuringCommissioning and shown with
            // the proxy's own status message.
            var status = string.Format(Strings.DevicesFoundDuringCommissioning, e.NumberOfDevicesFound);
            ShowProgress(e.StatusMessage, status);
        }
    }
}
