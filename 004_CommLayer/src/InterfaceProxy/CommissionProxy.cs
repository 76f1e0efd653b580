/*
 * Wraps the commissioning side of the current communication handler so callers can start
 * commissioning runs, device initialisation and aborts, and get results as events raised by this
 * proxy. The constructor resolves the handler once. If it lacks ICommissioning, the field stays
 * null, each start method returns false, and initialisation reports completion at once. Otherwise
 * a start method subscribes to the handler's events, passes the handler call as a lambda to
 * Utility.Threading.ThreadedExecution and returns true, so results arrive later through the
 * forwarded events. The done handlers unsubscribe before re-raising.
 */
using CommLayerInterface;
using System;
using System.Collections.Generic;
using Utility;
 

namespace CommLayer.InterfaceProxy
{
    public class CommissionProxy
    {
        private readonly CommLayerInterface.ICommissioning _commissioning;

        /// <summary>
        /// The handler is looked up for the manager's CurrentCommType at construction only, so this
        /// instance does not pick up a later change of type.
        /// </summary>
        public CommissionProxy(ICommunicationManager commManager)
        {
            CommLayerInterface.ICommHandler commHandler = commManager.GetCommunicationHandler(commManager.CurrentCommType);
            // The as cast yields null instead of throwing when the handler lacks commissioning
            // support, and every method checks for that null.
            _commissioning = commHandler as ICommissioning;
        }

        public event EventHandler<CommissioningResultEventArgs> CommissioningDone;

        public event EventHandler<DiscoverStatusEventArgs> CommissioningStatusEvent;

        public event EventHandler DeviceInitDone;

        public bool CommissionSingleDevice()
        {
            if (_commissioning == null)
            {
                return false;
            }

            // Subscribing before the work is handed off means status and done events raised early
            // by the handler still reach this proxy.
            _commissioning.CommissioningStatusEvent += OnCommissioningStatus;
            _commissioning.CommissioningDone += OnCommissioningDone;

            // Returning true only means the run was handed off; the outcome comes through
            // CommissioningDone.
            Utility.Threading.ThreadedExecution(() => _commissioning.CommissionSingleDevice(), MessageTable.os(6302));

            return true;
        }

        public bool CommissionAllDevices()
        {
            if (_commissioning == null)
            {
                return false;
            }

            _commissioning.CommissioningStatusEvent += OnCommissioningStatus;
            _commissioning.CommissioningDone += OnCommissioningDone;

            Utility.Threading.ThreadedExecution(() => _commissioning.CommissionAllDevices(), MessageTable.os(6288));

            return true;
        }

        public bool CommissionUncommissionedDevices()
        {
            if (_commissioning == null)
            {
                return false;
            }

            _commissioning.CommissioningStatusEvent += OnCommissioningStatus;
            _commissioning.CommissioningDone += OnCommissioningDone;

            Utility.Threading.ThreadedExecution(() => _commissioning.CommissionUncommissionedDevices(), MessageTable.os(6306));

            return true;
        }

        public bool CommissionUncommissionedDevicesAndDevicesOnShortAddress(List<byte> shortAddresses)
        {
            if (_commissioning == null)
            {
                return false;
            }

            _commissioning.CommissioningStatusEvent += OnCommissioningStatus;
            _commissioning.CommissioningDone += OnCommissioningDone;

            // The lambda captures the caller's list itself, so the handler sees any later change
            // the caller makes to it.
            Utility.Threading.ThreadedExecution(() => _commissioning.CommissionUncommissionedDevicesAndDevicesOnShortAddress(shortAddresses), MessageTable.os(6324));

            return true;
        }

        public void InitAndIdentifyDevices(Dictionary<byte, bool> devices, NetworkLayout.NetworkNode node)
        {
            if (_commissioning != null)
            {
                _commissioning.DeviceInitDone += OnDeviceInitDone;

                Utility.Threading.ThreadedExecution(() => _commissioning.InitAndIdentifyDevices(devices, node), MessageTable.os(6342));
            }
            else
            {
                // Without a commissioning handler, DeviceInitDone is raised synchronously so
                // callers waiting on it still go on.
                OnDeviceInitDone();
            }
        }

        public bool AbortCommissioning()
        {
            if (_commissioning == null)
            {
                return false;
            }

            // Returns true once the request is passed on, whatever the handler does with it;
            // AbortCommissioningSupported reports whether aborting is available.
            _commissioning.AbortCommissioning();

            return true;
        }

        public bool AbortCommissioningSupported()
        {
            bool retVal;

            if (_commissioning != null)
            {
                retVal = _commissioning.AbortCommissioningSupported();
            }
            else
            {
                retVal = false;
            }

            return retVal;
        }

        public bool AbortDeviceIdentificationSupported()
        {
            // This answer does not depend on the handler, even when it is null.
            return true;
        }

        private void OnCommissioningDone(object sender, CommissioningResultEventArgs e)
        {
            // Removing both handlers undoes the subscriptions a start method added, so a later run
            // begins with one subscription of each.
            _commissioning.CommissioningDone -= OnCommissioningDone;
            _commissioning.CommissioningStatusEvent -= OnCommissioningStatus;

            CommissioningDone?.Invoke(this, e);
        }

        private void OnCommissioningStatus(object sender, DiscoverStatusEventArgs e)
        {
            // Status events are re-raised with this proxy as sender; this handler stays attached
            // until CommissioningDone arrives.
            CommissioningStatusEvent?.Invoke(this, e);
        }

        private void OnDeviceInitDone(object sender, EventArgs e)
        {
            // Drops the subscription added in InitAndIdentifyDevices before forwarding through the
            // parameterless overload.
            _commissioning.DeviceInitDone -= OnDeviceInitDone;

            OnDeviceInitDone();
        }

        private void OnDeviceInitDone()
        {
            // The null-conditional invoke does nothing when no one has subscribed.
            DeviceInitDone?.Invoke(this, new EventArgs());
        }
    }
}
