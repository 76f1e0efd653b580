using System;
using System.Windows.Forms;

namespace MultiOne.Forms
{
    /// <summary>
    /// A connection error for the settings dialog to show, and whether the dialog closes after it.
    /// </summary>
    internal class ConnectionSettingsEventArgs : EventArgs
    {
        internal ConnectionSettingsEventArgs(string message, string title, bool closeConnectionSettings)
        {
            Message = message;
            Title = title;
            CloseConnectionSettings = closeConnectionSettings;
        }

        internal string Message { get; }

        internal string Title { get; }

        internal MessageBoxButtons Buttons { get; } = MessageBoxButtons.OK;

        internal bool CloseConnectionSettings { get; }
    }
}
