using System.Collections.Generic;
using NetworkLayout;

namespace MultiOne.Forms.Network
{
    /// <summary>
    /// A network node standing for a group of devices the user makes in the network tree, with the flags the tree reads when it
    /// is rebuilt (rename in progress, expansion kept over a rename, select once).
    /// </summary>
    internal class UserDefinedGroup : NetworkNode
    {
        internal UserDefinedGroup(string groupName)
            : base(ProtocolType.Dali)
        {
            GroupName = groupName;
        }

        /// <summary>The group's name, which is also its node name.</summary>
        internal string GroupName
        {
            get { return Name; }
            set { Name = value; }
        }

        internal List<DeviceNode> Devices { get; } = new List<DeviceNode>();

        internal bool RenamedNode { get; set; }

        internal bool ExpandedWhileRename { get; set; }

        internal bool SelectNode { get; set; }
    }
}
