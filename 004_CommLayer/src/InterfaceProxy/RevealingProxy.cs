using NetworkLayout;

namespace CommLayer.InterfaceProxy
{
    using CommLayerInterface;

    /// <summary>
    /// Passes reveal requests to the handler for the node's protocol; nodes whose handler has no
    /// IRevealing count as unable to reveal.
    /// </summary>
    public class RevealingProxy
    {
        private readonly ICommunicationManager _commManager;

        public RevealingProxy(ICommunicationManager commManager)
        {
            _commManager = commManager;
        }

        public bool SupportsRevealing(NetworkNode node)
        {
            return GetRevealing(node)?.SupportsRevealing(node) ?? false;
        }

        public bool Reveal(NetworkNode node)
        {
            return GetRevealing(node)?.Reveal(node) ?? false;
        }

        private IRevealing GetRevealing(NetworkNode node)
        {
            return _commManager.GetCommunicationHandler(ProtocolConverter.ToCommType(node.Type)) as IRevealing;
        }
    }
}
