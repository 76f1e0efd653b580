/*
 * Routes address reset and address set requests for a network node to the communication handler
 * chosen from the node's type, and re-raises that handler's completion as this proxy's own event.
 * Each request subscribes a private handler to the matching handler event before making the call.
 * When the completion arrives, that handler unsubscribes itself and raises the public event with
 * the result. If no handler for the type implements IAddressing, the public event is raised at
 * once with false.
 */
using NetworkLayout;
using CommLayerInterface;
using System;
using Utility.EventArgs;

namespace CommLayer.InterfaceProxy
{
    public class AddressingProxy
    {
        /// <summary>
        /// Handlers are looked up here on every call, by the communication type converted from the
        /// node's type, rather than being cached.
        /// </summary>
        private readonly ICommunicationManager _commManager;

        public AddressingProxy(ICommunicationManager commManager)
        {
            _commManager = commManager;
        }
        #region IAddressing
        public event EventHandler<ResultEventArgs> AllAddressesReset;
        public event EventHandler<ResultEventArgs> AddressReset;
        public event EventHandler<ResultEventArgs> AddressSet;

        public void ResetAllAddresses(NetworkNode rootNode)
        {
            IAddressing addressing = _commManager.GetCommunicationHandler(ProtocolConverter.ToCommType(rootNode.Type)) as IAddressing;
            if (addressing != default(IAddressing))
            {
                // Subscribing before the call means a completion raised synchronously inside
                // ResetAllAddresses is still caught.
                addressing.AllAddressesReset += OnBroadcastAddressesReset;

                addressing.ResetAllAddresses(rootNode);
            }
            else
            {
                // No request is sent, so subscribers get a false result synchronously, inside this
                // call.
                OnBroadcastAddressesReset(false);
            }
        }
        public void ResetAddress(NetworkNode nodeToReset)
        {
            IAddressing addressing = _commManager.GetCommunicationHandler(ProtocolConverter.ToCommType(nodeToReset.Type)) as IAddressing;
            if (addressing != default(IAddressing))
            {
                addressing.AddressReset += OnAddressReset;

                addressing.ResetAddress(nodeToReset);
            }
            else
            {
                // Same fallback as above: the failure is reported through AddressReset before this
                // method returns.
                OnAddressReset(false);
            }
        }
        public void SetAddress(NetworkNode nodeToSet, NetworkAddress addressToSet)
        {
            IAddressing addressing = _commManager.GetCommunicationHandler(ProtocolConverter.ToCommType(nodeToSet.Type)) as IAddressing;
            if (addressing != default(IAddressing))
            {
                addressing.AddressSet += OnAddressSet;

                addressing.SetAddress(nodeToSet, addressToSet);
            }
            else
            {
                OnAddressSet(false);
            }
        }

        #region Private Methods
        /// <summary>
        /// Removing the subscription from the sender means one completion is forwarded for each
        /// subscription added by a request.
        /// </summary>
        private void OnBroadcastAddressesReset(object sender, ResultEventArgs e)
        {
            IAddressing addressing = sender as IAddressing;
            if (addressing != default(IAddressing))
            {
                addressing.AllAddressesReset -= OnBroadcastAddressesReset;

                OnBroadcastAddressesReset(e.Result);
                return;
            }
            // Thrown when the sender is not an IAddressing, because the subscription cannot then
            // be removed from it.
            throw new InvalidCastException(Strings.LocalizedTextM);
        }

        /// <summary>
        /// Forwards only e.Result; the rest of the handler's event arguments is dropped.
        /// </summary>
        private void OnAddressReset(object sender, ResultEventArgs e)
        {
            IAddressing addressing = sender as IAddressing;
            if (addressing != default(IAddressing))
            {
                addressing.AddressReset -= OnAddressReset;

                OnAddressReset(e.Result);
                return;
            }
            throw new InvalidCastException(Strings.LocalizedTextM);
        }

        /// <summary>
        /// Detaches from the sender first, so later AddressSet events from that handler are not
        /// forwarded through this subscription.
        /// </summary>
        private void OnAddressSet(object sender, ResultEventArgs e)
        {
            IAddressing addressing = sender as IAddressing;
            if (addressing != default(IAddressing))
            {
                addressing.AddressSet -= OnAddressSet;

                OnAddressSet(e.Result);
                return;
            }
            throw new InvalidCastException(Strings.LocalizedTextM);
        }
        private void OnBroadcastAddressesReset(bool result)
        {
            // Copying the delegate to a local keeps it from turning null between the check and the
            // invoke if a subscriber detaches meanwhile.
            EventHandler<ResultEventArgs> handler = AllAddressesReset;
            handler?.Invoke(this, new ResultEventArgs(result, null, null));
        }
        private void OnAddressReset(bool result)
        {
            EventHandler<ResultEventArgs> handler = AddressReset;
            handler?.Invoke(this, new ResultEventArgs(result, null, null));
        }
        private void OnAddressSet(bool result)
        {
            EventHandler<ResultEventArgs> handler = AddressSet;
            // Only the boolean result is passed on; both other arguments are null.
            handler?.Invoke(this, new ResultEventArgs(result, null, null));
        }
        #endregion
        #endregion
    }
}
