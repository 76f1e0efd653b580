using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NetworkLayout;
using WeifenLuo.WinFormsUI.Docking;

namespace MultiOne.Forms.Network
{
    /// <summary>
    /// The network panel: a tab with the network tree (devices found on the bus, virtual devices,
    /// user groups) and the scan buttons of the protocol's view factory, and, where the protocol has
    /// them, a tab with the device groups. The tree is rebuilt whenever the network changes; the
    /// controller decides what selection, dragging and renaming do.
    /// </summary>
    internal class NetworkView : DockContent
    {
        private readonly NetworkViewModel _viewModel;
        private readonly NetworkController _controller;
        private readonly INetworkViewFactory _factory;
        private readonly TabControl _tabs = new TabControl { Dock = DockStyle.Fill };
        private readonly TabPage _networkTab;
        private readonly TreeView _tree = new TreeView { Dock = DockStyle.Fill, HideSelection = false, AllowDrop = true };
        private bool _rebuilding;

        internal NetworkView(NetworkViewModel viewModel, NetworkController controller, INetworkViewFactory factory, GroupsUserControl groups)
        {
            _viewModel = viewModel;
            _controller = controller;
            _factory = factory;
            Text = DaliNetworkResources.NetworkViewTitle;
            CloseButtonVisible = false;
            DockAreas = DockAreas.DockLeft | DockAreas.DockRight | DockAreas.Float;

            _networkTab = new TabPage(DaliNetworkResources.NetworkViewTitle);
            _networkTab.Controls.Add(_tree);
            Panel buttons = _factory.GetButtonPanel();
            buttons.Dock = DockStyle.Top;
            buttons.Height = 32;
            _networkTab.Controls.Add(buttons);
            _tabs.TabPages.Add(_networkTab);
            if (groups != null && groups.SupportsGroups)
            {
                var groupsTab = new TabPage(GroupingStrings.GroupsTabTitle);
                groups.Dock = DockStyle.Fill;
                groupsTab.Controls.Add(groups);
                _tabs.TabPages.Add(groupsTab);
            }
            Controls.Add(_tabs);

            _tree.ContextMenuStrip = _factory.GetNetworkViewControlContextMenuStrip();
            _tree.AfterSelect += TreeAfterSelect;
            _tree.NodeMouseClick += (sender, e) => { if (e.Button == MouseButtons.Right) _tree.SelectedNode = e.Node; };
            _tree.ItemDrag += TreeItemDrag;
            _tree.DragOver += TreeDragOver;
            _tree.DragDrop += TreeDragDrop;
            _tree.BeforeLabelEdit += (sender, e) => e.CancelEdit = !_controller.TextChangeAllowed(e.Node);
            _tree.AfterLabelEdit += TreeAfterLabelEdit;
            _tabs.SelectedIndexChanged += (sender, e) => TabChangedEvent?.Invoke(this, EventArgs.Empty);
            _viewModel.NetworkChangedEvent += ViewModelOnNetworkChanged;
            _viewModel.RenameUserDefinedGroupRequested += ViewModelOnRenameRequested;
            BuildTree();
        }

        /// <summary>Raised when the user switches between the network and the groups tab.</summary>
        internal event EventHandler TabChangedEvent;

        internal bool IsNetworkTabActive()
        {
            return _tabs.SelectedTab == _networkTab;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _viewModel.NetworkChangedEvent -= ViewModelOnNetworkChanged;
                _viewModel.RenameUserDefinedGroupRequested -= ViewModelOnRenameRequested;
            }
            base.Dispose(disposing);
        }

        private void ViewModelOnNetworkChanged(object sender, EventArgs e)
        {
            if (IsDisposed)
                return;
            Utility.Threading.ExecuteAction(BuildTree, this);
        }

        private void ViewModelOnRenameRequested(object sender, EventArgs e)
        {
            _tree.LabelEdit = true;
            _tree.SelectedNode?.BeginEdit();
        }

        /// <summary>The protocol's root, the discovered nodes under it, the virtual devices and the user groups.</summary>
        private void BuildTree()
        {
            _rebuilding = true;
            _tree.BeginUpdate();
            _tree.Nodes.Clear();
            TreeNode rootNode = _factory.GetDefaultRootNode();
            // DALI devices sit under the root's network node (NFC ones under the root); the tree shows them directly
            // under the root node, as the controllers' drag and context-menu rules expect.
            NetworkNode network = _viewModel.Network.Root.Nodes.FirstOrDefault();
            AddChildren(rootNode, network != null && !(network is DeviceNode) ? network : _viewModel.Network.Root);
            _factory.BuildTreeVirtualDevices(rootNode);
            TreeNode chosen = _factory.BuildTreeUserDefinedGroups(rootNode);
            _tree.Nodes.Add(rootNode);
            rootNode.Expand();
            _tree.SelectedNode = chosen ?? FindTreeNode(_tree.Nodes, _viewModel.Network.SelectedNode) ?? rootNode;
            _tree.EndUpdate();
            _rebuilding = false;
        }

        private void AddChildren(TreeNode treeNode, NetworkNode networkNode)
        {
            foreach (NetworkNode child in networkNode.Nodes)
            {
                var childTreeNode = new TreeNode(child.ToString()) { Tag = child };
                treeNode.Nodes.Add(childTreeNode);
                childTreeNode.ContextMenuStrip = _factory.GetContextMenu(childTreeNode);
                AddChildren(childTreeNode, child);
                childTreeNode.Expand();
            }
        }

        private static TreeNode FindTreeNode(TreeNodeCollection nodes, NetworkNode networkNode)
        {
            if (networkNode == null)
                return null;
            foreach (TreeNode node in nodes)
            {
                if (node.Tag == networkNode && node.Parent != null)
                    return node;
                TreeNode found = FindTreeNode(node.Nodes, networkNode);
                if (found != null)
                    return found;
            }
            return null;
        }

        private void TreeAfterSelect(object sender, TreeViewEventArgs e)
        {
            if (!_rebuilding)
                _controller.SelectNetworkNode(e.Node);
        }

        private void TreeItemDrag(object sender, ItemDragEventArgs e)
        {
            if (e.Item is TreeNode node && _controller.IsDraggable(node))
                DoDragDrop(node, DragDropEffects.Move | DragDropEffects.Copy);
        }

        private TreeNode GetDropTarget(DragEventArgs e)
        {
            return _tree.GetNodeAt(_tree.PointToClient(new Point(e.X, e.Y)));
        }

        private void TreeDragOver(object sender, DragEventArgs e)
        {
            var dragged = e.Data.GetData(typeof(TreeNode)) as TreeNode;
            TreeNode target = GetDropTarget(e);
            e.Effect = dragged != null && target != null && _controller.AllowsDrop(dragged, target) ? DragDropEffects.Move : DragDropEffects.None;
        }

        private void TreeDragDrop(object sender, DragEventArgs e)
        {
            var dragged = e.Data.GetData(typeof(TreeNode)) as TreeNode;
            TreeNode target = GetDropTarget(e);
            if (dragged != null && target != null && _controller.AllowsDrop(dragged, target))
            {
                _controller.PerformDragDrop(dragged, target);
                BuildTree();
            }
        }

        private void TreeAfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            _tree.LabelEdit = false;
            if (e.Label == null || !_controller.ChangeText(e.Node, e.Label))
            {
                e.CancelEdit = true;
                return;
            }
            BeginInvoke(BuildTree);
        }
    }
}
