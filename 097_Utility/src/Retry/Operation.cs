using System;

namespace Utility.Retry
{
    public class Operation
    {
        public Operation(Delegate method, params object[] parameters)
        {
            Method = method;
            Params = parameters;
            // Each operation gets its own retry flag and wait event.
            Sync = new DefaultRetry();
        }

        public object Method { get; set; }

        public object[] Params { get; set; }

        public IRetrySync Sync { get; set; }
    }
}
