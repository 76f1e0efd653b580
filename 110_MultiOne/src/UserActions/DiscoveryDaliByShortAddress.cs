/*
 * Scans a DALI line by short address, resolves conflicts found in the scan by optional
 * commissioning, and then identifies the resulting devices before finishing the job. The scan
 * result says, for each short address, how many devices answered on it. Single addresses are kept
 * for later, and duplicated ones and the presence of uncommissioned devices decide which choice
 * the user is offered. A Yes or a commission choice starts a CommissionProxy run whose completion
 * merges the newly commissioned addresses with the kept single ones. A No or the None choice
 * identifies every answering address as found. _state follows the Discovering and Commissioning
 * phases so Abort cancels the operation in progress. Failure paths finalize after a dialog; the
 * identification path finalizes when device init completes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommLayer.InterfaceProxy;
using CommLayerInterface;
using DevLayer;
using NetworkLayout;
using DialogResult = System.Windows.Forms.DialogResult;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;

namespace MultiOne.UserActions
{
    internal class DiscoveryDaliByShortAddress : WaitingFormUserActionsTemplate
    {
        private readonly DaliDiscoverProxy _daliDiscoverProxy;

        private readonly CommissionProxy _commissionProxy;

        private readonly NetworkNode _networkNode;

        /// <summary>
        /// Addresses on which exactly one device answered in the scan, kept so
        /// ProxyOnCommissioningDone can add them to the newly commissioned ones.
        /// </summary>
        private List<byte> _discoveredUniqueShortAddresses;

        /// <summary>
        /// Phase used by Abort: Idle from construction, Discovering from StartSpecific,
        /// Commissioning once a commission run is started.
        /// </summary>
        private enum State
        {
            Idle,
            Discovering,
            Commissioning
        }

        private State _state;

        internal DiscoveryDaliByShortAddress(NetworkNode networkNode, DaliDiscoverProxy daliDiscoverProxy,
                                             CommissionProxy commissionProxy,
                                             CommInitializationProxy commInitializationProxy, DeviceLayer deviceLayer) :
            base(networkNode, deviceLayer, commInitializationProxy)
        {
            _networkNode = networkNode;
            _daliDiscoverProxy = daliDiscoverProxy;
            _commissionProxy = commissionProxy;
            _state = State.Idle;
        }

        protected override void MainFunction()
        {
            // Handlers are attached before ScanByShortAddress so its events are not missed.
            _daliDiscoverProxy.ScanByShortAddressDone += ProxyOnScanByShortAddressDone;
            _daliDiscoverProxy.DiscoverStatusEvent += ProxyOnDiscoverStatusEvent;
            _daliDiscoverProxy.ScanByShortAddress();
        }

        protected override void Abort()
        {
            // Idle has no proxy call to cancel; in every state, device loading is aborted
            // afterwards.
            switch (_state)
            {
                case State.Discovering:
                    _daliDiscoverProxy.AbortScan();
                    break;
                case State.Commissioning:
                    _commissionProxy.AbortCommissioning();
                    break;
            }

            AbortLoadDevices(false);
        }

        protected override string GetNoDevicesMessage()
        {
            return UserActionsStrings.ScanningNoDevicesFoundWired;
        }

        protected override void StartSpecific()
        {
            // The state becomes Discovering here rather than in MainFunction, so it is already set
            // when the waiting form is shown.
            _state = State.Discovering;
            ShowWaitingForm(() => { Initialize(UserActionsStrings.Initializing); }, UserActionsStrings.ScanningForDevices,
                UserActionsStrings.ScanningByShortAddress, UserActionsStrings.ScanningPreferences, _daliDiscoverProxy.AbortScanSupported());
        }

        private void ProxyOnScanByShortAddressDone(object sender, ScanByShortAddressEventArgs e)
        {
            // Both scan handlers are detached before the result is read, on success and failure
            // alike.
            _daliDiscoverProxy.ScanByShortAddressDone -= ProxyOnScanByShortAddressDone;
            _daliDiscoverProxy.DiscoverStatusEvent -= ProxyOnDiscoverStatusEvent;
            
            if (!e.Success)
            {
                ShowErrorDialog(UserActionsStrings.ScanningFailed, UserActionsStrings.ScanningFailedTitle);
                FinalizeJob();
                return;
            }

            // DevicesByShortAddress maps each address to how many devices answered on it. Example:
            // {1: Single, 2: Multiple, 3: None} gives unique [1] and duplicate [2], and address 3
            // lands in neither list.
            _discoveredUniqueShortAddresses = e.DiscoveredDevices.DevicesByShortAddress
                .Where(device => device.Value == NumberOfDevices.Single).Select(device => device.Key).ToList();
            var duplicateShortAddresses = e.DiscoveredDevices.DevicesByShortAddress
                .Where(device => device.Value == NumberOfDevices.Multiple).Select(device => device.Key).ToList();
            // Any value other than None counts as uncommissioned devices being present.
            var uncommissionedDevicesExist = e.DiscoveredDevices.UncommissionedDevices !=
                                             NumberOfDevices.None;
            // Four cases, checked in order: duplicates together with uncommissioned devices get
            // the three-way form, each alone gets a Yes/No dialog, and with neither the single
            // addresses go straight to identification.
            if (duplicateShortAddresses.Any() && uncommissionedDevicesExist)
            {
                HandleUncommissionedDevicesAndDuplicateShortAddresses(duplicateShortAddresses,
                    e.DiscoveredDevices);
            }
            else if (duplicateShortAddresses.Any())
            {
                HandleDuplicateShortAddresses(duplicateShortAddresses, e.DiscoveredDevices);
            }
            else if (uncommissionedDevicesExist)
            {
                HandleUncommissionedDevices(e.DiscoveredDevices);
            }
            else
            {
                // No address is Multiple in this branch, so these are the same addresses as
                // _discoveredUniqueShortAddresses.
                IdentifyDevices(e.DiscoveredDevices.DevicesByShortAddress
                    .Where(device => device.Value == NumberOfDevices.Single)
                    .Select(device => device.Key).ToList());
            }
        }

        private void HandleDuplicateShortAddresses(List<byte> duplicateShortAddresses,
            DiscoveredDevices allDiscoveredDevices)
        {
            // Yes commissions the uncommissioned devices together with those on the duplicated
            // addresses.
            var dialogResult = ShowDialog(UserActionsStrings.ScanningDuplicateShortAddress,
                UserActionsStrings.ScanningDuplicateShortAddressTitle, MessageBoxButtons.YesNo);
            if (dialogResult == DialogResult.Yes)
            {
                CommissionUncommissionedDevicesAndDevicesOnShortAddress(duplicateShortAddresses);
            }
            else
            {
                // No keeps the scan as found: every address with at least one answer, duplicated
                // ones included, is identified. Example: {1: Single, 2: Multiple, 3: None}
                // identifies [1, 2].
                IdentifyDevices(allDiscoveredDevices.DevicesByShortAddress
                    .Where(device => device.Value != NumberOfDevices.None)
                    .Select(device => device.Key).ToList());
            }
        }

        private void HandleUncommissionedDevices(DiscoveredDevices allDiscoveredDevices)
        {
            // Yes commissions only the uncommissioned devices; the duplicate list is empty in this
            // case.
            var dialogResult = ShowDialog(UserActionsStrings.ScanningUncommissionedDevices,
                UserActionsStrings.ScanningUncommissionedDevicesTitle, MessageBoxButtons.YesNo);
            if (dialogResult == DialogResult.Yes)
            {
                CommissionUncommissionedDevices();
            }
            else
            {
                // No identifies every answering address, which here are just the single ones.
                IdentifyDevices(allDiscoveredDevices.DevicesByShortAddress
                    .Where(device => device.Value != NumberOfDevices.None)
                    .Select(device => device.Key).ToList());
            }
        }

        private void HandleUncommissionedDevicesAndDuplicateShortAddresses(List<byte> duplicateShortAddresses,
            DiscoveredDevices allDiscoveredDevices)
        {
            // Unlike the Yes/No handlers, the three-way choice runs through
            // Utility.Threading.ExecuteAction with Owner, and each branch starts its follow-up
            // from inside that action.
            Utility.Threading.ExecuteAction(() =>
            {
                switch (ShowDiscoveryConflictForm())
                {
                    case Forms.CommissioningChoice.CommissionAll:
                        CommissionUncommissionedDevicesAndDevicesOnShortAddress(duplicateShortAddresses);
                        return;
                    case Forms.CommissioningChoice.CommissionUncommissioned:
                        CommissionUncommissionedDevices();
                        return;
                    case Forms.CommissioningChoice.None:
                        IdentifyDevices(allDiscoveredDevices.DevicesByShortAddress
                            .Where(device => device.Value != NumberOfDevices.None)
                            .Select(device => device.Key).ToList());
                        return;
                    default:
                        // Any choice value not listed above ends in ArgumentOutOfRangeException.
                        throw new ArgumentOutOfRangeException("CommissioningChoice");
                }
            }, Owner);
        }

        private void CommissionUncommissionedDevicesAndDevicesOnShortAddress(List<byte> duplicateShortAddresses)
        {
            // The state switches to Commissioning before the proxy call, so Abort then cancels
            // commissioning rather than the finished scan.
            _state = State.Commissioning;
            UpdateWaitingForm(UserActionsStrings.Commissioning, string.Empty, string.Empty, UserActionsStrings.Initializing,
                string.Empty, _commissionProxy.AbortCommissioningSupported());
            _commissionProxy.CommissioningDone += ProxyOnCommissioningDone;
            _commissionProxy.CommissioningStatusEvent += ProxyOnCommissioningStatusEvent;

            // A false return fails at once: the handlers are removed, the commissioning-failed
            // dialog is shown and the job is finalized.
            if (!_commissionProxy.CommissionUncommissionedDevicesAndDevicesOnShortAddress(duplicateShortAddresses))
            {
                _commissionProxy.CommissioningDone -= ProxyOnCommissioningDone;
                _commissionProxy.CommissioningStatusEvent -= ProxyOnCommissioningStatusEvent;
                ShowErrorDialog(UserActionsStrings.CommissioningFailed, UserActionsStrings.CommissioningFailedTitle);
                FinalizeJob();
            }
        }

        private void CommissionUncommissionedDevices()
        {
            // Same steps as the combined variant, but the proxy commissions only uncommissioned
            // devices and no address list is passed.
            _state = State.Commissioning;
            UpdateWaitingForm(UserActionsStrings.Commissioning, string.Empty, string.Empty, UserActionsStrings.Initializing, 
                string.Empty, _commissionProxy.AbortCommissioningSupported());
            _commissionProxy.CommissioningDone += ProxyOnCommissioningDone;
            _commissionProxy.CommissioningStatusEvent += ProxyOnCommissioningStatusEvent;

            if (!_commissionProxy.CommissionUncommissionedDevices())
            {
                _commissionProxy.CommissioningDone -= ProxyOnCommissioningDone;
                _commissionProxy.CommissioningStatusEvent -= ProxyOnCommissioningStatusEvent;
                ShowErrorDialog(UserActionsStrings.CommissioningFailed, UserActionsStrings.CommissioningFailedTitle);
                FinalizeJob();
            }
        }

        private void IdentifyDevices(List<byte> shortAddresses)
        {
            var identifyingDevices = string.Format(Strings.IdentifyingDevices, shortAddresses.Count());
            UpdateWaitingForm(UserActionsStrings.Identifying, string.Empty, string.Empty, string.Empty,
                              identifyingDevices, _daliDiscoverProxy.AbortDeviceIdentificationSupported());
            // Each address is keyed to false. ToDictionary throws on a repeated key, so callers
            // must pass each address once, which is why the commissioning path applies Distinct.
            var shortAddressesForIdentification = shortAddresses.ToDictionary(device => device, device => false);
            // Attached before the call so the init-done event is caught.
            _daliDiscoverProxy.DeviceInitDone += ProxyOnDeviceInitDone;
            _daliDiscoverProxy.InitAndIdentifyDevices(shortAddressesForIdentification, _networkNode);
        }

        private void ProxyOnDeviceInitDone(object sender, EventArgs e)
        {
            // One-shot: it is detached before the job is finalized.
            _daliDiscoverProxy.DeviceInitDone -= ProxyOnDeviceInitDone;
            FinalizeJob();
        }

        private void ProxyOnCommissioningDone(object sender, CommissioningResultEventArgs e)
        {
            _commissionProxy.CommissioningDone -= ProxyOnCommissioningDone;
            _commissionProxy.CommissioningStatusEvent -= ProxyOnCommissioningStatusEvent;

            if (e.ResultStatus == CommissioningStatus.Successful)
            {
                // The newly commissioned addresses are extended with the scan's single addresses,
                // and repeats are dropped. Example: commissioned [3, 5] plus unique [5, 7] gives
                // [3, 5, 5, 7], then [3, 5, 7].
                var commissionedDevices = e.CommissionedDevices;
                commissionedDevices.AddRange(_discoveredUniqueShortAddresses);
                IdentifyDevices(commissionedDevices.Distinct().ToList());
            }
            else if (e.ResultStatus == CommissioningStatus.Error)
            {
                ShowErrorDialog(UserActionsStrings.CommissioningFailed, UserActionsStrings.CommissioningFailedTitle);
                FinalizeJob();
            }
            else if (e.ResultStatus == CommissioningStatus.NoDevicesFound)
            {
                // With nothing newly commissioned, the unique addresses from the scan are
                // identified.
                IdentifyDevices(_discoveredUniqueShortAddresses);
            }
        }

        private void ProxyOnDiscoverStatusEvent(object sender, DiscoverStatusEventArgs e)
        {
            // Scan progress: the device count goes into DevicesFoundDuringDiscovery next to the
            // proxy's status message.
            var status = string.Format(Strings.DevicesFoundDuringDiscovery, e.NumberOfDevicesFound);
            ShowProgress(e.StatusMessage, status);
        }

        private void ProxyOnCommissioningStatusEvent(object sender, DiscoverStatusEventArgs e)
        {
            // Commissioning progress uses DevicesFoundDuringCommissioning for the same count.
            var status = string.Format(Strings.DevicesFoundDuringCommissioning, e.NumberOfDevicesFound);
            ShowProgress(e.StatusMessage, status);
        }
    }
}
