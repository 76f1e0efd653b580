/*
 * Shows a tree of device groups for the network picked in a drop-down, with a button panel
 * supplied by the groups factory. The constructor subscribes to view-model events and then builds
 * the drawing, button panel, layout and groups in that order. Network changes rebuild the
 * drop-down and tree, and selection changes re-highlight the device. Mouse-down on a draggable
 * node starts a drag. The drop then becomes a copy, remove, move or add on the groups controller.
 * The _inDraggingMode flag, shared by mouse, selection and drop handlers, decides whether a tree
 * selection goes to SelectNetworkNode or only to SetViewModelSelectedNode.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Utility;

namespace MultiOne.Forms.Network
{
    internal class GroupsUserControl : UserControl
    {
        private readonly GroupsViewModel _groupsViewModel;

        private readonly IGroupsViewFactory _groupsFactory;

        private readonly NetworkController _controller;

        private readonly GroupsController _groupsController;

        /// <summary>
        /// Starts as a plain placeholder and is replaced by the factory's panel in InitButtonPanel;
        /// the parameterless constructor keeps the placeholder.
        /// </summary>
        private Panel _groupsButtonPanel = new Panel();

        /// <summary>
        /// Parent of the node when its drag began; TreeGroupsDragDrop reads its Tag as the group
        /// the device is leaving.
        /// </summary>
        private TreeNode _nodeDraggedFrom;

        /// <summary>
        /// Filled by BufferExpandedNodes with the FullPath of every expanded node just before the
        /// tree is rebuilt.
        /// </summary>
        private List<string> _expandedNodes = new List<string>();

        /// <summary>
        /// True only while DoDragDrop runs in TreeGroupsOnMouseDown, so AfterSelect events caused
        /// by DragOver only update the view model.
        /// </summary>
        private bool _inDraggingMode;

        private TableLayoutPanel tlpGroupsView;

        private TreeView treeGroups;

        private ComboBox cboNetworkSelection;

        internal event EventHandler SupportsGroupsChanged;

        /// <summary>
        /// Leaves every injected field null; Dispose checks _groupsViewModel for this case.
        /// </summary>
        internal GroupsUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// InitButtonPanel must run before InitGroups, because InitGroupsList sets Enabled on the
        /// factory's panel.
        /// </summary>
        internal GroupsUserControl(GroupsViewModel groupsModel, IGroupsViewFactory uiFactory, NetworkController controller, GroupsController groupsController)
        {
            InitializeComponent();

            _groupsViewModel = groupsModel;
            _groupsFactory = uiFactory;
            _controller = controller;
            _groupsController = groupsController;

            _groupsViewModel.NetworkModel.NetworkChangedEvent += ViewModelOnNetworkChangedEvent;
            _groupsViewModel.NetworkModel.SelectedNetworkNodeChanged += ViewModelOnSelectedNetworkNodeChanged;
            _groupsViewModel.SupportsGroupsChanged += GroupsViewModelOnSupportsGroupsChanged;

            InitTreeDrawing();
            InitButtonPanel();
            InitGroupsComboBoxVisibility();
            InitGroups();

            Text = uiFactory.GetGroupPluralString();
        }

        /// <summary>
        /// Throws ObjectDisposedException once the control is disposed.
        /// </summary>
        internal bool SupportsGroups
        {
            get
            {
                CheckDisposedStatus();

                return _groupsViewModel.SupportsGroups;
            }
        }

        /// <summary>
        /// Unsubscribes from the view-model events so they stop calling into this control after it
        /// is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (_groupsViewModel != null)
            {
                _groupsViewModel.NetworkModel.NetworkChangedEvent -= ViewModelOnNetworkChangedEvent;
                _groupsViewModel.NetworkModel.SelectedNetworkNodeChanged -= ViewModelOnSelectedNetworkNodeChanged;
                _groupsViewModel.SupportsGroupsChanged -= GroupsViewModelOnSupportsGroupsChanged;
            }

            base.Dispose(disposing);
        }

        private void CheckDisposedStatus()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }

        /// <summary>
        /// Re-marks the network's selected device in the tree, run through Threading.ExecuteAction
        /// with the tree as target control.
        /// </summary>
        private void ViewModelOnSelectedNetworkNodeChanged(object sender, EventArgs eventArgs)
        {
            Threading.ExecuteAction(InitSelectedDevice, treeGroups);
        }

        private void GroupsViewModelOnSupportsGroupsChanged(object sender, EventArgs eventArgs)
        {
            // Re-raises the view model's event with this control as sender.
            SupportsGroupsChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Any network change refills both the drop-down and the tree.
        /// </summary>
        private void ViewModelOnNetworkChangedEvent(object sender, EventArgs eventArgs)
        {
            Threading.ExecuteAction(InitGroups, treeGroups);
        }

        private void InitTreeDrawing()
        {
            // With OwnerDrawText the tree still draws lines and glyphs, and
            // TreeHelperFunctions.DrawTreeNode draws each node's text.
            treeGroups.DrawMode = TreeViewDrawMode.OwnerDrawText;
            treeGroups.DrawNode += TreeNetworkDrawNode;
        }

        private void InitButtonPanel()
        {
            _groupsButtonPanel = _groupsFactory.BuildButtonPanel();
            tlpGroupsView.Controls.Add(_groupsButtonPanel, 0, 2);
            _groupsButtonPanel.Dock = DockStyle.Fill;
        }

        private void InitGroupsComboBoxVisibility()
        {
            // For QuickControl the combo is hidden and the tree moves to row 0, spanning the
            // 26-pixel and percent rows.
            if (_groupsViewModel.NetworkModel.CommType == CommLayerInterface.CommType.QuickControl)
            {
                cboNetworkSelection.Visible = false;
                tlpGroupsView.Controls.Remove(treeGroups);
                tlpGroupsView.Controls.Add(treeGroups, 0, 0);
                tlpGroupsView.SetRowSpan(treeGroups, 2);
            }
        }

        private void InitGroups()
        {
            InitNetworkSelectionCombobox();
            InitGroupsList();
        }

        private void InitGroupsList()
        {
            // Buttons work only once a network is chosen for groups; the factory builds the panel
            // disabled.
            _groupsButtonPanel.Enabled = (_groupsViewModel.SelectedNodeForGroups != null);

            BufferExpandedNodes();

            TreeNode rootNode = new TreeNode("root") { Tag = _groupsViewModel.NetworkModel.Network.Root };

            // The factory returns a wrapper root; only its children are copied, so the wrapper
            // itself is never shown.
            TreeNode newGroupsView = _groupsFactory.BuildTreeGroups();

            // Layout is suspended across the clear and refill so the tree is not re-laid out per
            // added node.
            treeGroups.SuspendLayout();
            treeGroups.Nodes.Clear();

            foreach (TreeNode node in newGroupsView.Nodes)
            {
                treeGroups.Nodes.Add(node);
            }

            treeGroups.ResumeLayout();

            ExpandNodes();
        }

        /// <summary>
        /// Walks every node of every top-level branch and keeps the FullPath of those currently
        /// expanded.
        /// </summary>
        private void BufferExpandedNodes()
        {
            var nodes = new List<TreeNode>();

            foreach (var node in treeGroups.Nodes.Cast<TreeNode>())
            {
                nodes.AddRange(TreeHelperFunctions.GetNodesRecursive(node));
            }

            _expandedNodes = nodes.Where(n => n.IsExpanded).Select(n => n.FullPath).ToList();
        }

        /// <summary>
        /// Collects all nodes and expands each, so after a rebuild the whole tree is open.
        /// </summary>
        private void ExpandNodes()
        {
            var nodes = new List<TreeNode>();

            foreach (var node in treeGroups.Nodes.Cast<TreeNode>())
            {
                nodes.AddRange(TreeHelperFunctions.GetNodesRecursive(node));
            }

            foreach (var node in nodes)
            {
                node.Expand();
            }
        }

        /// <summary>
        ///     Fills the drop-down box for selecting a network, guarding against events being
        ///     already hooked up.
        /// </summary>
        private void InitNetworkSelectionCombobox()
        {
            // treeview refresh is expensive, better unhook the event
            cboNetworkSelection.SelectedIndexChanged -= CboNetworkSelectionSelectedIndexChanged;

            cboNetworkSelection.Items.Clear();

            // With no networks available the controller clears its groups, and the combo stays
            // empty.
            if (!_groupsViewModel.AvailableNetworks.Any())
            {
                _groupsController.ClearGroups();
            }

            foreach (NetworkLayout.NetworkNode netNode in _groupsViewModel.AvailableNetworks)
            {
                cboNetworkSelection.Items.Add(netNode);
            }

            // Set while the handler is unhooked, so it neither writes SelectedNodeForGroups back
            // nor rebuilds the tree.
            cboNetworkSelection.SelectedItem = _groupsViewModel.SelectedNodeForGroups;

            cboNetworkSelection.SelectedIndexChanged += CboNetworkSelectionSelectedIndexChanged;
        }

        private void InitSelectedDevice()
        {
            // Uses the network's overall selected node, not SelectedNodeForGroups.
            var selectedNode = _groupsViewModel.NetworkModel.Network.SelectedNode;

            TreeHelperFunctions.InitSelectedDeviceOnTree(treeGroups, selectedNode);
        }

        private void CboNetworkSelectionSelectedIndexChanged(object sender, EventArgs e)
        {
            // A non-NetworkNode item gives null, and InitGroupsList then disables the button
            // panel.
            _groupsViewModel.SelectedNodeForGroups = cboNetworkSelection.SelectedItem as NetworkLayout.NetworkNode;

            InitGroupsList();
        }

        #region Drawing

        private void TreeNetworkDrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            TreeHelperFunctions.DrawTreeNode(e);
        }

        #endregion

        #region Methods

        private void TreeGroupsAfterSelect(object sender, TreeViewEventArgs e)
        {
            UpdateSelection();
        }

        private void UpdateSelection()
        {
            // The wait cursor is shown only while the controller handles the selection.
            Cursor.Current = Cursors.WaitCursor;

            TreeNode node = treeGroups.SelectedNode;

            if (node != null)
            {
                // A normal click does a full SelectNetworkNode; during a drag only the view
                // model's selected node is set.
                if (!_inDraggingMode)
                {
                    _controller.SelectNetworkNode(node);
                }
                else
                {
                    _controller.SetViewModelSelectedNode(node);
                }
            }

            Cursor.Current = Cursors.Arrow;
        }

        private void TreeGroupsOnMouseDown(object sender, MouseEventArgs e)
        {
            // MouseEventArgs coordinates are already client coordinates, unlike the drag events
            // below.
            TreeNode hitNode = TreeHelperFunctions.GetNodeAtPoint(treeGroups, new Point(e.X, e.Y));

            if (hitNode == null)
            {
                return;
            }

            // Only a left click on a node the controller calls draggable starts a drag; right
            // clicks fall through to the selection below.
            if (e.Button == MouseButtons.Left && _groupsController.IsDraggable(hitNode))
            {
                _inDraggingMode = true;

                _nodeDraggedFrom = hitNode.Parent;

                // Copy is offered only when the view model allows copying into groups; Move is
                // always offered.
                var copyAllowed = _groupsViewModel.CopyToGroupAllowed;

                var effects = DragDropEffects.Move;

                if (copyAllowed)
                {
                    effects |= DragDropEffects.Copy;
                }

                // Drag and drop of a node will have to be handled separately, because if the user crtl key down, then it's a copy
                treeGroups.DoDragDrop(hitNode.Clone(), effects);

                // DoDragDrop returns only after the drop or a cancel, so the flag covers the whole
                // drag.
                _inDraggingMode = false;
            }

            // Selecting the hit node raises AfterSelect, which routes through UpdateSelection.
            treeGroups.SelectedNode = hitNode;
        }

        private void TreeGroupsDragDrop(object sender, DragEventArgs e)
        {
            // DragEventArgs X and Y are screen coordinates, so they are converted before
            // hit-testing.
            Point point = treeGroups.PointToClient(new Point(e.X, e.Y));
            TreeNode targetNode = TreeHelperFunctions.GetNodeAtPoint(treeGroups, point);

            if (targetNode == null)
            {
                return;
            }

            var targetGroup = targetNode.Tag as NetworkLayout.NetworkNode;
            // The payload is the clone made in TreeGroupsOnMouseDown; its Tag is the dragged
            // network node.
            var draggedDevice = ((TreeNode)e.Data.GetData(typeof(TreeNode))).Tag as NetworkLayout.NetworkNode;

            // Copy is set by TreeGroupsDragOver when Ctrl is held. For a copy, the device is added
            // to the target and stays in its old group.
            if (e.Effect == DragDropEffects.Copy)
            {
                // Copy requested ...
                _groupsController.AddToGroup(draggedDevice, targetGroup);
            }
            else
            {
                // Not a copy operation; Determine target type
                var previousGroup = _nodeDraggedFrom.Tag as NetworkLayout.NetworkNode;

                // Dropping from group A onto the root calls RemoveFromGroup(A, device); root onto
                // root does nothing. A drop onto a group from a group calls MoveToGroup, and from
                // any other parent calls AddToGroup.
                if (_groupsViewModel.NetworkModel.Network.Root == targetGroup)
                {
                    // Target group is the root node

                    if (_groupsViewModel.NetworkModel.Network.Root != previousGroup)
                    {
                        // Remove the grouped device from its group
                        _groupsController.RemoveFromGroup(previousGroup, draggedDevice);
                    }
                }
                else if (_groupsViewModel.IsGroup(previousGroup))
                {
                    // Changing from one group to another is allowed
                    _groupsController.MoveToGroup(draggedDevice, previousGroup, targetGroup);
                }
                else
                {
                    // This is not a group, but a device; Simply add it to the target group
                    _groupsController.AddToGroup(draggedDevice, targetGroup);
                }
            }

            _inDraggingMode = false;
        }

        private void TreeGroupsDragOver(object sender, DragEventArgs e)
        {
            // Starts at None so the cursor shows no-drop unless the controller accepts the target.
            e.Effect = DragDropEffects.None;

            // Bit value 8 in KeyState is the Ctrl key.
            var ctrlKeyState = (e.KeyState & 8) > 0;

            // Retrieve the client coordinates of the drop location.
            Point targetPoint = treeGroups.PointToClient(new Point(e.X, e.Y));

            // Retrieve the node at the drop location.
            TreeNode targetNode = TreeHelperFunctions.GetNodeAtPoint(treeGroups, targetPoint);

            var draggedNode = e.Data.GetData(typeof(TreeNode)) as TreeNode;

            if (draggedNode != null && targetNode != null && _groupsController.AllowsDrop(draggedNode, targetNode))
            {
                e.Effect = ctrlKeyState ? DragDropEffects.Copy : DragDropEffects.Move;
                // Highlights the drop target; the AfterSelect this raises only sets the view
                // model's node, because the flag is set.
                treeGroups.SelectedNode = targetNode;
            }
        }

        private void TreeGroupsMouseUp(object sender, MouseEventArgs e)
        {
            // Clears the flag first, so the final selection gets a full SelectNetworkNode.
            _inDraggingMode = false;
            UpdateSelection();
        }
        #endregion

        /// <summary>
        /// One-column table: a 26-pixel combo row, a percent-sized tree row, and a 35-pixel row 2
        /// that InitButtonPanel fills with the factory's panel.
        /// </summary>
        private void InitializeComponent()
        {
            tlpGroupsView = new TableLayoutPanel();
            treeGroups = new TreeView();
            cboNetworkSelection = new ComboBox();
            tlpGroupsView.SuspendLayout();
            SuspendLayout();

            // tlpGroupsView
            tlpGroupsView.ColumnCount = 1;
            tlpGroupsView.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpGroupsView.Controls.Add(treeGroups, 0, 1);
            tlpGroupsView.Controls.Add(cboNetworkSelection, 0, 0);
            tlpGroupsView.Dock = DockStyle.Fill;
            tlpGroupsView.Location = new Point(0, 0);
            tlpGroupsView.Name = "tlpGroupsView";
            tlpGroupsView.RowCount = 3;
            tlpGroupsView.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tlpGroupsView.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlpGroupsView.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            tlpGroupsView.Size = new Size(201, 478);
            tlpGroupsView.TabIndex = 1;

            // treeGroups
            treeGroups.AllowDrop = true;
            treeGroups.BorderStyle = BorderStyle.FixedSingle;
            treeGroups.Dock = DockStyle.Fill;
            treeGroups.HideSelection = false;
            treeGroups.Location = new Point(3, 29);
            treeGroups.Name = "treeGroups";
            treeGroups.Size = new Size(195, 411);
            treeGroups.TabIndex = 0;
            treeGroups.AfterSelect += TreeGroupsAfterSelect;
            treeGroups.DragDrop += TreeGroupsDragDrop;
            treeGroups.DragOver += TreeGroupsDragOver;
            treeGroups.MouseDown += TreeGroupsOnMouseDown;
            treeGroups.MouseUp += TreeGroupsMouseUp;

            // cboNetworkSelection
            cboNetworkSelection.Dock = DockStyle.Fill;
            cboNetworkSelection.DropDownStyle = ComboBoxStyle.DropDownList;
            cboNetworkSelection.FormattingEnabled = true;
            cboNetworkSelection.Location = new Point(3, 3);
            cboNetworkSelection.Name = "cboNetworkSelection";
            cboNetworkSelection.Size = new Size(195, 21);
            cboNetworkSelection.TabIndex = 1;

            // GroupsUserControl
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tlpGroupsView);
            Name = "GroupsUserControl";
            Size = new Size(201, 478);
            tlpGroupsView.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
