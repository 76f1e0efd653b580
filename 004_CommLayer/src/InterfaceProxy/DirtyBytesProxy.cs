/*
 * Synchronously queries the IDirtyBytes handler that matches a node's type, and falls back to
 * defaults when there is none.
 */
using NetworkLayout;
using System.Collections.Generic;

namespace CommLayer.InterfaceProxy
{
    using CommLayerInterface;

    public class DirtyBytesProxy
    {
        private readonly ICommunicationManager _commManager;

        public DirtyBytesProxy(ICommunicationManager commManager)
        {
            _commManager = commManager;
        }

        public bool DirtyBytesSupported(NetworkNode node)
        {
            // A null manager, or a handler that is not an IDirtyBytes, yields null here, so the
            // method returns false.
            var dirtyBytes = _commManager?.GetCommunicationHandler(ProtocolConverter.ToCommType(node.Type)) as IDirtyBytes;
            return dirtyBytes?.DirtyBytesSupported() ?? false;
        }

        public Result SetMemorybanksToWrite(NetworkNode node, List<ushort> memorybankIds, List<ushort> writableMemoryBanks)
        {
            var dirtyBytes = _commManager?.GetCommunicationHandler(ProtocolConverter.ToCommType(node.Type)) as IDirtyBytes;
            // Without a handler the call is not made and Result.NOT_HANDLED is returned.
            return dirtyBytes?.SetMemorybanksToWrite(node, memorybankIds, writableMemoryBanks) ?? Result.NOT_HANDLED;
        }
    }
}
