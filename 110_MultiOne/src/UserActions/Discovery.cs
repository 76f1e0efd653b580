/*
 * Scans one network node in two proxy phases, discovery and then identification, before handing
 * over to device loading. MainFunction starts discovery. Its done handler moves on to Identify
 * unless the status is Failed, and the identify done handler likewise moves on to LoadDevices or
 * shows the scan-failed dialog. _discoveryState records the current phase so Abort can cancel the
 * matching proxy operation. The header text, the initialize text and the discovery-done handler
 * are virtual, and the steps they chain to are protected, so a subclass can alter the first phase
 * and still reuse the rest.
 */
using CommLayer.InterfaceProxy;
using CommLayerInterface;
using DevLayer;
using NetworkLayout;

namespace MultiOne.UserActions
{
    internal class Discovery : WaitingFormUserActionsTemplate
    {
        private readonly DiscoverProxy _discoverProxy;
        private readonly NetworkNode _networkNode;
        /// <summary>
        /// Phase marker read by Abort (Discovery, Identifying or LoadDevices), set just before each
        /// phase starts.
        /// </summary>
        private DiscoveryState _discoveryState;

        internal Discovery(NetworkNode networkNode, DiscoverProxy discoverProxy,
                           CommInitializationProxy commInitializationProxy, DeviceLayer deviceLayer) :
            base(networkNode, deviceLayer, commInitializationProxy)
        {
            _networkNode = networkNode;
            _discoverProxy = discoverProxy;
        }

        protected override void MainFunction()
        {
            // The phase is set before Discover is called, so an Abort arriving during discovery
            // cancels the right operation.
            _discoveryState = DiscoveryState.Discovery;
            _discoverProxy.DiscoveryDone += ProxyOnDiscoveryDone;
            _discoverProxy.DiscoverStatusEvent += ProxyOnDiscoverStatusEvent;
            _discoverProxy.Discover(_networkNode);
        }

        protected override void Abort()
        {
            // Device loading is aborted in every phase, and the proxy abort below depends on the
            // phase; in LoadDevices neither branch applies.
            AbortLoadDevices(true);

            if (_discoveryState == DiscoveryState.Discovery)
            {
                _discoverProxy.DiscoverStatusEvent -= ProxyOnDiscoverStatusEvent;
                _discoverProxy.AbortDiscover();
            }

            if (_discoveryState == DiscoveryState.Identifying)
            {
                _discoverProxy.IdentifyStatusEvent -= ProxyOnIdentifyStatusEvent;
                _discoverProxy.AbortIdentify();
            }
        }

        protected override string GetNoDevicesMessage()
        {
            return UserActionsStrings.ScanningNoDevicesFoundWired;
        }

        protected override void StartSpecific()
        {
            // Header and initialize texts come from the virtual getters so subclasses can change
            // them; the last argument comes from AbortSupported.
            ShowWaitingForm(() => { Initialize(GetInitializeText()); }, GetHeaderText(), string.Empty,
                            string.Empty, _discoverProxy.AbortSupported());
        }

        protected virtual string GetInitializeText()
        {
            return UserActionsStrings.Initializing;
        }

        protected virtual string GetHeaderText()
        {
            return UserActionsStrings.ScanningForDevices;
        }

        /// <summary>
        /// Virtual so a subclass can replace what follows discovery; both discovery handlers are
        /// detached first, whatever the status.
        /// </summary>
        protected virtual void ProxyOnDiscoveryDone(object sender, DiscoverResultEventArgs eventArgs)
        {
            _discoverProxy.DiscoveryDone -= ProxyOnDiscoveryDone;
            _discoverProxy.DiscoverStatusEvent -= ProxyOnDiscoverStatusEvent;

            // Any status other than Failed, not only a success value, continues to identification.
            if (eventArgs.Status != Status.Failed)
            {
                Identify();
            }
            else
            {
                ShowError();
            }
        }

        protected void ProxyOnDiscoverStatusEvent(object sender, DiscoverStatusEventArgs e)
        {
            var status = string.Format(Strings.DevicesFoundDuringDiscovery, e.NumberOfDevicesFound);
            ShowProgress(e.StatusMessage, status);
        }

        protected void Identify()
        {
            // Switching to Identifying before the call makes Abort cancel identification instead
            // of discovery.
            _discoveryState = DiscoveryState.Identifying;
            _discoverProxy.IdentifyDone += ProxyOnIdentifyDone;
            _discoverProxy.IdentifyStatusEvent += ProxyOnIdentifyStatusEvent;
            _discoverProxy.Identify(_networkNode);
        }

        /// <summary>
        /// Shared failure path for both phases: the dialog comes first, then FinalizeJob.
        /// </summary>
        protected void ShowError()
        {
            ShowErrorDialog(UserActionsStrings.ScanningFailed, UserActionsStrings.ScanningFailedTitle);
            FinalizeJob();
        }

        private void ProxyOnIdentifyDone(object sender, IdentifyResultEventArgs eventArgs)
        {
            _discoverProxy.IdentifyDone -= ProxyOnIdentifyDone;
            _discoverProxy.IdentifyStatusEvent -= ProxyOnIdentifyStatusEvent;
            
            if (eventArgs.Status != Status.Failed)
            {
                // The phase becomes LoadDevices before LoadDevices runs, so an Abort during
                // loading calls neither AbortDiscover nor AbortIdentify.
                _discoveryState = DiscoveryState.LoadDevices;
                LoadDevices();
            }
            else
            {
                ShowError();
            }
        }

        private void ProxyOnIdentifyStatusEvent(object sender, IdentifyStatusEventArgs e)
        {
            // Identification progress reuses the DevicesFoundDuringDiscovery text for its count.
            var status = string.Format(Strings.DevicesFoundDuringDiscovery, e.NumberOfDevicesFound);
            ShowProgress(e.StatusMessage, status);
        }
    }
}
