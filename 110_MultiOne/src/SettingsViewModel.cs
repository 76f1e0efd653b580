using System;
using System.Collections.Generic;
using CommLayerInterface;
using MultiOne.Forms;

namespace MultiOne
{
    /// <summary>
    /// State of the connection settings dialog: the protocol in use, the one being chosen, its
    /// settings, and the errors the controller reports to the dialog.
    /// </summary>
    internal class SettingsViewModel
    {
        internal event EventHandler<ConnectionSettingsEventArgs> ConnectionError;

        internal CommunicationSetting CommunicationSettings { get; set; }

        internal CommunicationMode SelectedMode { get; set; }

        internal CommunicationMode ModeBeingSelected { get; set; }

        /// <summary>The protocols the program connects with (Preferences maps every mode to DALI or NFC).</summary>
        internal IList<CommunicationMode> AvailableProtocols { get; } = new List<CommunicationMode> { CommunicationMode.DALI, CommunicationMode.NFC };

        internal void InvokeConnectionError(string message, string title, bool closeConnectionSettings)
        {
            ConnectionError?.Invoke(this, new ConnectionSettingsEventArgs(message, title, closeConnectionSettings));
        }
    }
}
