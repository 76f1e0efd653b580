/*
 * Carries one error message string to event handlers; it is set only in the constructor.
 */
using System;

namespace Scheduler
{
    public class ParseErrorEventArgs : EventArgs
    {
        public ParseErrorEventArgs(string message)
        {
            ErrorMessage = message;
        }

        public string ErrorMessage { get; private set; }
    }
}
