/*
 * Scans a DALI line by random address, with commissioning folded into the same proxy call, then
 * identifies the devices it reports and finishes the job. MainFunction sets the state, attaches
 * the done and status handlers and starts the scan. The done handler detaches them and either
 * passes the returned short-address map on to InitAndIdentifyDevices or shows the scan-failed
 * dialog and finalizes. When device init completes, the state moves to LoadDevices and the job is
 * finalized. Abort reads _discoveryState to decide whether to cancel the scan, and it always
 * aborts device loading.
 */
using CommLayer.InterfaceProxy;
using CommLayerInterface;
using DevLayer;
using NetworkLayout;

namespace MultiOne.UserActions
{
    internal class DiscoveryDaliByRandomAddress : WaitingFormUserActionsTemplate
    {
        private readonly DaliDiscoverProxy _daliDiscoverProxy;
        private readonly NetworkNode _networkNode;
        /// <summary>
        /// Set to Discovery when the scan starts and to LoadDevices only when device init
        /// completes; Abort reads it.
        /// </summary>
        private DiscoveryState _discoveryState;

        internal DiscoveryDaliByRandomAddress(NetworkNode networkNode, DaliDiscoverProxy daliDiscoverProxy,
                                              CommInitializationProxy commInitializationProxy, DeviceLayer deviceLayer) :
            base(networkNode, deviceLayer, commInitializationProxy)
        {
            _networkNode = networkNode;
            _daliDiscoverProxy = daliDiscoverProxy;
        }

        protected override void MainFunction()
        {
            // The state and both handlers are set before the scan starts, so an early Abort or
            // event is handled.
            _discoveryState = DiscoveryState.Discovery;
            _daliDiscoverProxy.ScanByRandomAddressAndCommissionDone += ProxyOnScanByRandomAddressAndCommissionDone;
            _daliDiscoverProxy.DiscoverStatusEvent += ProxyOnDiscoverStatusEvent;
            _daliDiscoverProxy.ScanByRandomAddressAndCommission(255); 
        }

        protected override void Abort()
        {
            // The scan is cancelled only in the Discovery state; device loading is aborted
            // afterwards in every state.
            if (_discoveryState == DiscoveryState.Discovery)
            {
                _daliDiscoverProxy.AbortScan();
            }
            AbortLoadDevices(false);
        }

        protected override string GetNoDevicesMessage()
        {
            return UserActionsStrings.ScanningNoDevicesFoundWired;
        }

        protected override void StartSpecific()
        {
            // Besides the header, the waiting form gets the random-address scan text and the
            // scanning preferences text; the last argument comes from AbortScanSupported.
            ShowWaitingForm(() => { Initialize(UserActionsStrings.Initializing); }, UserActionsStrings.ScanningForDevices,
                UserActionsStrings.ScanningByRandomAddress, UserActionsStrings.ScanningPreferences, _daliDiscoverProxy.AbortScanSupported());
        }

        private void ProxyOnScanByRandomAddressAndCommissionDone(object sender, ScanByRandomAddressAndCommissionEventArgs e)
        {
            _daliDiscoverProxy.ScanByRandomAddressAndCommissionDone -= ProxyOnScanByRandomAddressAndCommissionDone;
            _daliDiscoverProxy.DiscoverStatusEvent -= ProxyOnDiscoverStatusEvent;
            
            // Success hands the proxy's short-address map straight to identification; failure
            // shows the scan-failed dialog and ends the job.
            if (e.Success)
            {
                IdentifyDevices(e.ShortAddresses);
            }
            else
            {
                ShowErrorDialog(UserActionsStrings.ScanningFailed, UserActionsStrings.ScanningFailedTitle);
                FinalizeJob();
            }
        }

        /// <summary>
        /// Takes the map from the scan result as it is, so no list has to be converted; the count
        /// shown is the number of keys.
        /// </summary>
        private void IdentifyDevices(System.Collections.Generic.Dictionary<byte, bool> shortAddresses)
        {
            var identifyingDevices = string.Format(Strings.IdentifyingDevices, shortAddresses.Count);
            UpdateWaitingForm(UserActionsStrings.Identifying, string.Empty, string.Empty, string.Empty,
                identifyingDevices, _daliDiscoverProxy.AbortDeviceIdentificationSupported());
            // Attached before InitAndIdentifyDevices so the init-done event is not missed.
            _daliDiscoverProxy.DeviceInitDone += ProxyOnDeviceInitDone;
            _daliDiscoverProxy.InitAndIdentifyDevices(shortAddresses, _networkNode);
        }

        private void ProxyOnDeviceInitDone(object sender, System.EventArgs e)
        {
            _daliDiscoverProxy.DeviceInitDone -= ProxyOnDeviceInitDone;
            // The state moves to LoadDevices so a later Abort no longer calls AbortScan, and the
            // job then ends here.
            _discoveryState = DiscoveryState.LoadDevices;
            FinalizeJob();
        }        

        private void ProxyOnDiscoverStatusEvent(object sender, DiscoverStatusEventArgs e)
        {
            var status = string.Format(Strings.DevicesFoundDuringDiscovery, e.NumberOfDevicesFound);
            ShowProgress(e.StatusMessage, status);
        }
    }
}
