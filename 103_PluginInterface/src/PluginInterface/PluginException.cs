using System;
using System.Windows.Forms;

namespace PluginInterface
{
    // Custom exception for plugin errors
    public class PluginException : Exception
    {
        // Constructor for exceptions with a simple error message
        public PluginException(string errorMessage) : base(errorMessage) { }

        // Constructor for exceptions that wrap another exception
        public PluginException(string errorMessage, Exception innerException) : base(errorMessage, innerException) { }
    }
}
