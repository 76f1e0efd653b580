/*
 * Turns on power for a network node by converting its type to a communication type, asking the
 * manager for that handler, and switching power only when the handler supports it.
 */
using CommLayerInterface;
using NetworkLayout;


namespace CommLayer.InterfaceProxy
{
    public class CommunicationInterfaceProxy
    {
        private readonly ICommunicationManager _commManager;

        public CommunicationInterfaceProxy(ICommunicationManager commManager)
        {
            this._commManager = commManager;
        }

        public void EnablePowerSupply(NetworkNode node)
        {
            ICommHandler commHandler = this._commManager.GetCommunicationHandler(ProtocolConverter.ToCommType(node.Type));
            // Handlers that don't implement this interface are skipped without error, so the call
            // may do nothing.
            if (commHandler is ICommunicationInterface communicationInterface)
            {
                communicationInterface.SwitchPowerSupply(true);
            }
        }
    }
}
