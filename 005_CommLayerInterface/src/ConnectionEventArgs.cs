/*
 * Event data carrying one InterfaceConnectionStatus, fixed at construction and read-only
 * afterwards.
 */
using System;

namespace CommLayerInterface
{
    public class ConnectionEventArgs : EventArgs
    {
        public ConnectionEventArgs(InterfaceConnectionStatus connectionStatus)
        {
            ConnectionStatus = connectionStatus;
        }
        public InterfaceConnectionStatus ConnectionStatus { get; }
    }
}
