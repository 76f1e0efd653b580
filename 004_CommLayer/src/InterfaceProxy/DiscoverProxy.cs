/*
 * Wraps the discovery capability of the communication manager's current handler and republishes
 * its discover and identify events with this object as sender. Discover and Identify subscribe to
 * the handler's status and result events, then run the operation through
 * Threading.ThreadedExecution. When the result arrives, both subscriptions are removed before the
 * result is forwarded. If the handler lacks IDiscover, the operations report NOT_SUPPORTED at once
 * on the calling thread, and the abort methods return false.
 */
using System;

using CommLayerInterface;

using NetworkLayout;

using Utility;

namespace CommLayer.InterfaceProxy
{
    public class DiscoverProxy
    {
        #region Public Methods

        /// <summary>
        /// The handler is looked up once, for the comm type current at construction; the as-cast
        /// leaves _discover null when the handler does not implement IDiscover, which each public
        /// method checks.
        /// </summary>
        public DiscoverProxy(ICommunicationManager commManager)
        {
            ICommHandler comm = commManager.GetCommunicationHandler(commManager.CurrentCommType);
            _discover = comm as IDiscover;
        }

        public event EventHandler<DiscoverResultEventArgs> DiscoveryDone;

        public event EventHandler<DiscoverStatusEventArgs> DiscoverStatusEvent;

        public event EventHandler<IdentifyResultEventArgs> IdentifyDone;

        public event EventHandler<IdentifyStatusEventArgs> IdentifyStatusEvent;

        public void Discover(NetworkNode node)
        {
            if (_discover != null)
            {
                // Handlers are attached before the operation starts so that no event raised early
                // by the background work is missed.
                _discover.DiscoverStatusEvent += OnDiscoverStatusEvent;
                _discover.DiscoveryDone += OnDiscoverResultEvent;
                Threading.ThreadedExecution(() => _discover.Discover(node), nameof(DiscoverProxy));
            }
            else
            {
                // Raised synchronously, so subscribers must be attached before calling Discover to
                // see this result.
                OnDiscoveryDone(new DiscoverResultEventArgs(Status.NOT_SUPPORTED));
            }
        }

        public void Identify(NetworkNode node)
        {
            if (_discover != null)
            {
                _discover.IdentifyStatusEvent += OnIdentifyStatusEvent;
                _discover.IdentifyDone += OnIdentifyResultEvent;
                Threading.ThreadedExecution(() => _discover.Identify(node), nameof(DiscoverProxy));
            }  
            else
            {
                // Same synchronous NOT_SUPPORTED path as Discover, reported through IdentifyDone.
                OnIdentifyDone(new IdentifyResultEventArgs(Status.NOT_SUPPORTED));
            }
        }

        /// <summary>
        /// Only the status handler is detached; the result handler stays attached, so a result
        /// raised after the abort is still forwarded and detaches it.
        /// </summary>
        public bool AbortDiscover()
        {
            if (_discover != null)
            {
                _discover.DiscoverStatusEvent -= OnDiscoverStatusEvent;
                return _discover.AbortDiscover();
            }
            else
                return false;
        }

        public bool AbortIdentify()
        {
            if (_discover != null)
            {
                _discover.IdentifyStatusEvent -= OnIdentifyStatusEvent;
                return _discover.AbortIdentify();
            }
            else
                return false;
        }

        public bool AbortSupported()
        {
            if (_discover != null)
            {
                return _discover.AbortSupported();
            }
            else
                return false;
        }

        #endregion Public Methods

        #region Private Methods

        private void OnDiscoverResultEvent(object sender, DiscoverResultEventArgs eventArgs)
        {
            // Detaching before forwarding means a Discover started from a DiscoveryDone subscriber
            // keeps the fresh subscriptions it adds.
            _discover.DiscoveryDone -= OnDiscoverResultEvent;
            _discover.DiscoverStatusEvent -= OnDiscoverStatusEvent;
            OnDiscoveryDone(eventArgs);
        }

        private void OnDiscoverStatusEvent(object sender, DiscoverStatusEventArgs eventArgs)
        {
            DiscoverStatusEvent?.Invoke(this, eventArgs);
        }

        private void OnDiscoveryDone(DiscoverResultEventArgs args)
        {
            DiscoveryDone?.Invoke(this, args);
        }

        private void OnIdentifyResultEvent(object sender, IdentifyResultEventArgs eventArgs)
        {
            _discover.IdentifyDone -= OnIdentifyResultEvent;
            _discover.IdentifyStatusEvent -= OnIdentifyStatusEvent;
            OnIdentifyDone(eventArgs);
        }

        private void OnIdentifyStatusEvent(object sender, IdentifyStatusEventArgs eventArgs)
        {
            IdentifyStatusEvent?.Invoke(this, eventArgs);
        }

        private void OnIdentifyDone(IdentifyResultEventArgs args)
        {
            IdentifyDone?.Invoke(this, args);
        }

        #endregion Private Methods

        #region Private Fields

        /// <summary>
        /// Null when the handler lacks discovery support; fixed for the proxy's lifetime.
        /// </summary>
        private readonly IDiscover _discover;

        #endregion Private Fields
    }
}
