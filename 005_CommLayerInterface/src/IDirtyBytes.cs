using System.Collections.Generic;
using NetworkLayout;

namespace CommLayerInterface
{
    public interface IDirtyBytes
    {
        bool DirtyBytesSupported();
        Result SetMemorybanksToWrite(NetworkNode node, List<ushort> memorybankIds, List<ushort> writableMemoryBanks);
    }
}
