/*
 * Immutable snapshot of a connection: the status value plus the interface and port strings, all
 * set once through the constructor with no null checks.
 */
namespace CommLayerInterface
{
    public class ConnectionStatus
    {
        public ConnectionStatus(InterfaceConnectionStatus status, string connectedInterface, string connectedPort)
        {
            InterfaceConnectionStatus = status;
            ConnectedInterface = connectedInterface;
            ConnectedPort = connectedPort;
        }
        public InterfaceConnectionStatus InterfaceConnectionStatus { get; }
        public string ConnectedInterface { get; }
        public string ConnectedPort { get; }

    }
}
