using NetworkLayout;

namespace CommLayer.InterfaceProxy
{
    using CommLayerInterface;

    /// <summary>
    /// Passes node property reads to the handler for the node's protocol; a handler without
    /// INodeProperties reads nothing and reports no chip id.
    /// </summary>
    public class NodePropertiesProxy
    {
        private readonly ICommunicationManager _commManager;

        public NodePropertiesProxy(ICommunicationManager commManager)
        {
            _commManager = commManager;
        }

        public string GetUniqueChipId(NetworkNode node)
        {
            return GetNodeProperties(node)?.GetUniqueChipId(node);
        }

        public void ReadNodeProperties(NetworkNode node)
        {
            GetNodeProperties(node)?.ReadNodeProperties(node);
        }

        public void ReadNodePropertiesProductcode(NetworkNode node)
        {
            GetNodeProperties(node)?.ReadNodePropertiesProductcode(node);
        }

        private INodeProperties GetNodeProperties(NetworkNode node)
        {
            return _commManager.GetCommunicationHandler(ProtocolConverter.ToCommType(node.Type)) as INodeProperties;
        }
    }
}
