/*
 * Runs an area scan around one network node, using the waiting-form user-action template.
 * StartSpecific shows the waiting form and tells it whether the proxy supports aborting a scan.
 * MainFunction subscribes to AreaScanned before calling ScanArea, so a result raised while the
 * call is still running is not missed. The handler then either loads devices or reports the
 * failure and ends the job.
 */
using System;
using CommLayer.InterfaceProxy;
using DevLayer;
using NetworkLayout;
using Utility.EventArgs;

namespace MultiOne.UserActions
{
    class AreaScanning : WaitingFormUserActionsTemplate
    {
        #region Constructor
        internal AreaScanning(NetworkNode networkNode, NetworkBuilderProxy networkBuilderProxy, CommInitializationProxy commInitializationProxy, DeviceLayer deviceLayer)
            : base(networkNode, deviceLayer, commInitializationProxy)
        {
            _networkNode = networkNode;
            _networkBuilderProxy = networkBuilderProxy;
        }
        #endregion
        #region Private

        #region Fields
        private readonly NetworkBuilderProxy _networkBuilderProxy;
        private readonly NetworkNode _networkNode;
        #endregion Private
        #endregion

        #region Abstract Members
        protected override void MainFunction()
        {
            _networkBuilderProxy.AreaScanned += ProxyOnAreaScanned;
            _networkBuilderProxy.ScanArea(_networkNode);
        }

        protected override void Abort()
        {

        }

        protected override string GetNoDevicesMessage()
        {
            return UserActionsStrings.ScanningNoDevicesFoundWireless;
        }

        protected override void StartSpecific()
        {
            this.ShowWaitingForm(() => Initialize(UserActionsStrings.Initializing), UserActionsStrings.ScanningForDevices, String.Empty, String.Empty, _networkBuilderProxy.AbortScanAreaSupported());
        }

        #endregion

        #region Methods
        private void ProxyOnAreaScanned(object sender, ResultEventArgs e)
        {
            // Unsubscribe before anything else so a later scan on the same proxy does not run this
            // handler again.
            _networkBuilderProxy.AreaScanned -= ProxyOnAreaScanned;
            if(e.Result)
                LoadDevices();
            else
            {
                ShowErrorDialog(UserActionsStrings.ScanningFailed, UserActionsStrings.ScanningFailedTitle);
                // On failure the job is finalized here, because LoadDevices is not reached.
                FinalizeJob();
            }
        }
        #endregion
    }
}
