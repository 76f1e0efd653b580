using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NetworkLayout;

namespace MultiOne.Forms.Network
{
    /// <summary>Tree view helpers shared by the network and groups trees.</summary>
    internal static class TreeHelperFunctions
    {
        /// <summary>The node and every node below it, parents before children.</summary>
        internal static IEnumerable<TreeNode> GetNodesRecursive(TreeNode node)
        {
            yield return node;
            foreach (TreeNode child in node.Nodes)
                foreach (TreeNode descendant in GetNodesRecursive(child))
                    yield return descendant;
        }

        /// <summary>Selects the tree node that stands for the selected network node, if the tree shows it.</summary>
        internal static void InitSelectedDeviceOnTree(TreeView tree, NetworkNode selectedNode)
        {
            if (selectedNode == null)
                return;
            TreeNode match = tree.Nodes.Cast<TreeNode>().SelectMany(GetNodesRecursive).FirstOrDefault(node => node.Tag == selectedNode);
            if (match != null)
                tree.SelectedNode = match;
        }

        internal static void DrawTreeNode(DrawTreeNodeEventArgs e)
        {
            e.DrawDefault = true;
        }

        /// <summary>The node at a point in the tree's client coordinates, or null.</summary>
        internal static TreeNode GetNodeAtPoint(TreeView tree, Point point)
        {
            return tree.GetNodeAt(point);
        }
    }
}
