using System.Collections.Generic;
using NetworkLayout;

internal sealed partial class DaliCommLayer
{
    /// <summary>
    /// State handed to the thread RemoveGroup starts: the devices of the group are taken out of it
    /// on the bus and in the tree.
    /// </summary>
    private sealed class GroupCommitContext
    {
        public DaliCommLayer Owner;
        public NetworkNode group;
        public List<DeviceNode> devices;

        public void Commit()
        {
            Owner.RemoveDevicesFromGroup(group, devices);
        }
    }
}
