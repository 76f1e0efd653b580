/*
 * Passes a network status check to the IDaliSettings handler of the current communication type and
 * re-raises its completion as NetworkStatusChecked, carrying only the result.
 */
using NetworkLayout;
using System;

namespace CommLayer.InterfaceProxy
{
    using CommLayerInterface;

    public class DaliSettingsProxy
    {
        private readonly IDaliSettings _daliSettings;

        public DaliSettingsProxy(ICommunicationManager commManager)
        {
            // The handler is fixed once here; if it is not an IDaliSettings the field stays null,
            // and checks then do nothing and raise no event.
            _daliSettings = commManager.GetCommunicationHandler(commManager.CurrentCommType) as IDaliSettings;
        }

        /// <summary> NetworkStatusChecked </summary>
        public event EventHandler<NetworkStatusEventArgs> NetworkStatusChecked;

        public void CheckNetworkSatus(NetworkNode node)
        {
            if (_daliSettings != null)
            {
                // Subscribed before the call so a completion raised during it is still caught, and
                // removed again on completion.
                _daliSettings.NetworkStatusCheckDone += OnCheckNetworkStatusDone;
                _daliSettings.CheckNetworkStatus(node);
            }
        }

        private void OnCheckNetworkStatusDone(object sender, NetworkStatusEventArgs e)
        {
            if (_daliSettings != null)
            {
                _daliSettings.NetworkStatusCheckDone -= OnCheckNetworkStatusDone;
                OnNetworkStatusChecked(e.Result);
            }
        }

        private void OnNetworkStatusChecked(Result result)
        {
            NetworkStatusChecked?.Invoke(this, new NetworkStatusEventArgs(result));
        }
    }
}
