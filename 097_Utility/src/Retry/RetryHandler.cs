/*
 * Runs queued delegates in the order they were added, repeating one while it reports failure.
 * After each call, Execute blocks until that operation's sync is Set, so the delegate or work it
 * starts must call GetSync().Set(...), or Execute never returns. The current operation lives in a
 * static field shared by all handlers.
 */
using System.Collections.Generic;

namespace Utility.Retry
{
    public sealed class RetryHandler
    {
        private readonly int _maxRetryCount;
        private readonly List<Operation> _operations = new List<Operation>();
        private static Operation _currentOperation;

        public RetryHandler(int maxRetry = 1)
        {
            _maxRetryCount = maxRetry;
        }

        public static IRetrySync GetSync()
        {
            return (_currentOperation == null) ? null : _currentOperation.Sync;
        }

        public void Add(System.Delegate method, params object[] parameters)
        {
            _operations.Add(new Operation(method, parameters));
        }

        public void Execute()
        {
            _operations.ForEach(operation =>
            {
                _currentOperation = operation;
                var retryCount = 0;
                var sync = operation.Sync;

                bool retry;
                // At most maxRetry + 1 attempts: with maxRetry 1, a first failure checks 0 < 1 and
                // retries, and a second checks 1 < 1 and stops.
                do
                {
                    // reset the wait handler before each try
                    sync.Reset();

                    // execute the method
                    ((dynamic)operation.Method).DynamicInvoke(operation.Params);

                    // wait until the event is manually set
                    operation.Sync.Wait(0);

                    // make sure we run the loop a few times, not infinitely
                    retry = operation.Sync.Retry() && retryCount++ < _maxRetryCount;
                } while (retry);
            });

            // Cleared so GetSync returns null once all operations finish.
            _currentOperation = null;
        }
    }
}
