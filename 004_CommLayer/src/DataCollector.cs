/*
 * Routes each received message to the Logging subscribers and then to a one-shot callback
 * registered for its transaction id. RegisterHandler stores callbacks by key under a lock on the
 * dictionary, and MessageReceived takes out the matching one under that same lock before invoking
 * it. A registration is consumed by the first message carrying its id.
 */
using System.Collections.Generic;
using System.Linq;
using CommLayerInterface;

namespace CommLayer
{
    public class DataCollector
    {
        public delegate void DataChangedHandler(CommunicationMessage key);

        public delegate void LoggingHandler(CommunicationMessage message);

        /// <summary>
        /// Pending callbacks keyed by transaction id; every access locks this dictionary.
        /// </summary>
        private readonly Dictionary<int, DataChangedHandler> _handlers;
        public DataCollector() { _handlers = new Dictionary<int, DataChangedHandler>(); }

        public event LoggingHandler Logging;

        public void MessageReceived(CommunicationMessage message)
        {
            LoggingHandler logHandler = Logging;
            if (logHandler != null)
                logHandler(message);

            DataChangedHandler handler = null;
            lock (_handlers)
            {
                if (_handlers.ContainsKey(message.TransactionId))
                {
                    handler = _handlers[message.TransactionId];
                    // Removing the entry makes each callback fire at most once; a later message
                    // with the same id is only logged.
                    _handlers.Remove(message.TransactionId);
                }
            }

            if (handler == null)
                return;

            // Invoked after the lock is released, so other threads can register while the callback
            // runs.
            handler(message);
        }

        public void LoggingMessage(CommunicationMessage message)
        {
            LoggingHandler logHandler = Logging;
            if (logHandler == null)
                return;

            logHandler(message);
        }

        internal void RegisterHandler(int key, DataChangedHandler handler)
        {
            // The first registration for a key wins; a second one while the first is still pending
            // is dropped silently.
            lock (_handlers)
                if (!_handlers.Keys.Contains(key))
                    _handlers.Add(key, handler);
        }
    }
}
