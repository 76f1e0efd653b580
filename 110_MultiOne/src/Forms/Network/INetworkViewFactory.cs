using System.Windows.Forms;
using NetworkLayout;

namespace MultiOne.Forms.Network
{
    /// <summary>
    /// Interface for the implementation of Network View
    /// </summary>
    internal interface INetworkViewFactory
    {
        /// <summary>
        /// Gets the participating buttons panel of the panel in Network View
        /// </summary>
        /// <returns>the participating buttons panel of the panel in Network View</returns>
        Panel GetButtonPanel();

        /// <summary>
        /// Builds tree of Virtual Devices
        /// </summary>
        /// <param name="rootNode">to which virtual nodes to be added</param>
        void BuildTreeVirtualDevices(TreeNode rootNode);

        /// <summary>
        /// Builds tree of User Defined Groups.
        /// </summary>
        /// <param name="rootNode">the tree node to which user defined groups has to be added</param>
        /// <returns>Returns the tree node with Virtual Devices</returns>
        TreeNode BuildTreeUserDefinedGroups(TreeNode rootNode);

        /// <summary>
        /// Gets the default root note of the Network View Control
        /// </summary>
        /// <returns>returns default root node</returns>
        TreeNode GetDefaultRootNode();

        /// <summary>
        /// Gets the context menu of the nodes in network view (according to the type of the node)
        /// </summary>
        /// <param name="treeNode">the treeNode, of which context menu needs to be retrieved</param>
        /// <returns>Context Menu of the network view node</returns>
        ContextMenuStrip GetContextMenu(TreeNode treeNode);

        /// <summary>
        /// Gets the context menu of Network view control
        /// </summary>
        /// <returns>returns context menu if avaialble, null other wise</returns>
        ContextMenuStrip GetNetworkViewControlContextMenuStrip();        
    }
}
