using System;
using LordeMex;
using NetworkLayout;
using System.Windows.Forms;

namespace MultiOne.Forms.Network
{
    /// <summary>
    /// View for a network with no support. It has a single scan button that only reports "not
    /// implemented", and no virtual devices, groups or menus.
    /// </summary>
    class NetworkNullViewFactory : INetworkViewFactory
    {
        private readonly NetworkViewModel _viewModel;

        internal NetworkNullViewFactory(NetworkController controller, NetworkViewModel model)
        {
            // The "is" test is false for null too, so a null controller is also rejected with
            // ArgumentException. The controller itself is not kept.
            if (!(controller is NetworkNullController))
                throw new ArgumentException(NullNetworkResources.ShouldBeNullControllerText);
            _viewModel = model;
        }

        public System.Windows.Forms.Panel GetButtonPanel()
        {
            TableLayoutPanel buttonPanel = new TableLayoutPanel
            {
                ColumnStyles = { new ColumnStyle(SizeType.Percent, 100) },
                RowStyles = { new RowStyle(SizeType.AutoSize) }
            };
            ZentevikButton discoverButton = new ZentevikButton
            {
                Text = NullNetworkResources.ScanNetworkText,
                Name = "discoverButton"
            };
            discoverButton.Click += Discover;
            buttonPanel.Controls.Add(discoverButton, 0, 0);
            discoverButton.Dock = DockStyle.Fill;

            buttonPanel.Margin = new Padding(0);
            return buttonPanel;
        }

        public void BuildTreeVirtualDevices(TreeNode rootNode)
        {
            //Do nothing
        }

        public TreeNode BuildTreeUserDefinedGroups(TreeNode rootNode)
        {
            //null panel does not support user-defined groups
            return null;
        }

        /// <summary>
        /// Returns default root node (when there is no commissioned device added)
        /// </summary>
        /// <returns>default root node</returns>
        public TreeNode GetDefaultRootNode()
        {
            TreeNode rootNode = new TreeNode(NullNetworkResources.RootNodeText);
            rootNode.Tag = _viewModel.Network.Root;
            // GetContextMenu always returns null, so this root node has no menu.
            rootNode.ContextMenuStrip = GetContextMenu(rootNode);
            return rootNode;
        }

        /// <summary>
        /// Gets context menu related to null network view tree nodes
        /// </summary>
        /// <param name="treeNode">tree view node</param>
        /// <returns>null</returns>
        public ContextMenuStrip GetContextMenu(TreeNode treeNode)
        {
            return null;
        }

        /// <summary>
        /// Gets context menu for Network View Control appearing on right-click on panel below tree view
        /// </summary>
        /// <returns>null</returns>
        public ContextMenuStrip GetNetworkViewControlContextMenuStrip()
        {
            return null;
        }

        /// <summary>
        /// Performs no scan. It only shows the "not implemented" message.
        /// </summary>
        private void Discover(object sender, EventArgs e)
        {
            ZentevikMessageBox.Show(NullNetworkResources.NotImplemented);
        }
    }
}
