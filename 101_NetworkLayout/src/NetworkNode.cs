/*
 * Models one node of a network tree whose changes bubble upward as NodeChanged events. Each node
 * keeps two child lists, nodes and groups, and subscribes to each child's NodeChanged so that a
 * change anywhere below is raised again by every node holding it in either list. Setters for name,
 * state, support status and address, and each list edit, raise NodeChanged through
 * InvokeNodeChangedEvent. SuspendEvents and ResumeEvents bracket a batch of edits so listeners get
 * one event at the end instead of one per edit.
 */
namespace NetworkLayout
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;

    public class NetworkNode
    {
        #region Fields

        private readonly ProtocolType _type;
        /// <summary>
        /// Child nodes; each entry is subscribed to for bubbling, and Contains uses reference
        /// equality because the class does not override Equals.
        /// </summary>
        private List<NetworkNode> _nodes = new List<NetworkNode>();
        private List<NetworkNode> _groups = new List<NetworkNode>();
        private string _name = string.Empty;
        private NetworkState _state = NetworkState.Enabled;
        private SupportStatus _supportStatus;
        private NetworkAddress _address = new NullAddress();
        /// <summary>
        /// Cleared by SuspendEvents; while false, neither this node's own changes nor events
        /// bubbled up from children are raised by this node.
        /// </summary>
        private bool _fireEvents = true;

        #endregion

        #region Events

        public event EventHandler NodeChanged;

        #endregion

        public NetworkNode(ProtocolType type)
        {
            this._type = type;
        }

        /// <summary>
        /// Shallow copy: the copy holds the same child and group objects, not clones, and
        /// subscribes to them, so a change in a shared child notifies both the original and the
        /// copy. Subscribers of the original's NodeChanged are not carried over.
        /// </summary>
        public NetworkNode(NetworkNode node)
        {
            this._type = node.Type;
            this.MemorybankType = node.MemorybankType;
            this.NodeInfo = node.NodeInfo;
            this._groups = new List<NetworkNode>(node.Groups);
            this._nodes = new List<NetworkNode>(node.Nodes);
            foreach (NetworkNode group in this._groups)
                group.NodeChanged += this.OnNodeChanged;
            foreach (NetworkNode child in this._nodes)
                child.NodeChanged += this.OnNodeChanged;
            this._name = node.Name;
            this._state = node.State;
            // The address is left null here; the Address setter rejects null, so once an address
            // is assigned it can only be replaced.
            this._address = null;
            this.SupportsSubMemoryBanks = node.SupportsSubMemoryBanks;
            this.SupportsMemoryBanks = node.SupportsMemoryBanks;
            this._supportStatus = node.SupportStatus;
        }

        #region Properties

        public ProtocolType Type
        {
            get { return this._type; }
        }

        public bool SupportsMemoryBanks { get; set; }

        public bool SupportsSubMemoryBanks { get; set; }

        public MemorybankType MemorybankType { get; set; }

        public NetworkAddress Address
        {
            get { return this._address; }

            set
            {
                if (value == null)
                    throw new ArgumentNullException("value");
                // Unhooking the old address before swapping keeps the old one from still raising
                // this node's NodeChanged after it is replaced.
                if (this._address != value)
                {
                    if (this._address != null)
                        this._address.AddressChanged -= this.OnNodeAddressChanged;
                    this._address = value;
                    this._address.AddressChanged += this.OnNodeAddressChanged;
                    this.InvokeNodeChangedEvent();
                }
            }
        }

        public INodeInfo NodeInfo { get; set; }

        public NetworkState State
        {
            get { return this._state; }

            set
            {
                if (this._state != value)
                {
                    this._state = value;
                    this.InvokeNodeChangedEvent();
                }
            }
        }

        public SupportStatus SupportStatus 
        {
            get { return this._supportStatus; }
            // Unlike the other setters, this raises NodeChanged even when the new value equals the
            // current one.
            set
            {
                this._supportStatus = value;
                this.InvokeNodeChangedEvent();
            }
        }

        public string Name
        {
            get { return this._name; }

            set
            {
                if (this._name != value)
                {
                    this._name = value;
                    this.InvokeNodeChangedEvent();
                }
            }
        }

        public bool HasGroups
        {
            get { return this._groups.Count > 0; }
        }

        public bool HasNodes
        {
            get { return this._nodes.Count > 0; }
        }

        public IEnumerable<NetworkNode> Nodes
        {
            // A read-only wrapper over the live list, so later AddNode or RemoveNode calls show
            // through it; Groups below returns a snapshot copy instead.
            get { return this._nodes.AsReadOnly(); }
        }

        /// <summary>
        /// Every node below this one, depth first, each followed by its own nodes. Groups are not walked.
        /// </summary>
        public IEnumerable<NetworkNode> Path
        {
            get
            {
                foreach (NetworkNode child in this.Nodes)
                {
                    yield return child;
                    foreach (NetworkNode node in child.Path)
                        yield return node;
                }
            }
        }

        public IEnumerable<NetworkNode> Groups
        {
            get { return this._groups.ToList(); }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns a two-column table whose first row is the name under a localized label, followed
        /// by the rows from NodeInfo's own table. NodeInfo must be set before calling.
        /// </summary>
        public virtual DataTable GetProperties()
        {
            DataTable table = new DataTable();

            table.Columns.Add("property", typeof(string));
            table.Columns.Add("value", typeof(string));
            table.Rows.Add(Strings.LocalizedTextPf, this.Name);

            // Merge matches the incoming table's columns by name, so NodeInfo's table is expected
            // to use the same "property" and "value" column names.
            table.Merge(this.NodeInfo.GetProperties());

            return table;
        }

        public void AddNode(NetworkNode subNode)
        {
            // Adding a node already present is ignored and raises no event, so a child is never
            // subscribed twice.
            if (!this._nodes.Contains(subNode))
            {
                subNode.NodeChanged += this.OnNodeChanged;
                this._nodes.Add(subNode);
                this.InvokeNodeChangedEvent();
            }
        }

        public void RemoveNode(NetworkNode subNode)
        {
            if (this._nodes.Contains(subNode))
            {
                subNode.NodeChanged -= this.OnNodeChanged;
                this._nodes.Remove(subNode);
                this.InvokeNodeChangedEvent();
            }
        }

        public void ClearNodes()
        {
            // Each child is unsubscribed before the list is emptied, so removed children no longer
            // bubble into this node.
            foreach (NetworkNode node in this.Nodes)
                node.NodeChanged -= this.OnNodeChanged;
            this._nodes.Clear();
            this.InvokeNodeChangedEvent();
        }

        public void AddGroup(NetworkNode subNode)
        {
            if (!this._groups.Contains(subNode))
            {
                this._groups.Add(subNode);
                subNode.NodeChanged += this.OnNodeChanged;
                this.InvokeNodeChangedEvent();
            }
        }

        public void RemoveGroup(NetworkNode subNode)
        {
            if (this._groups.Contains(subNode))
            {
                this._groups.Remove(subNode);
                subNode.NodeChanged -= this.OnNodeChanged;
                this.InvokeNodeChangedEvent();
            }
        }

        public void ClearGroups()
        {
            foreach (NetworkNode node in this.Groups)
                node.NodeChanged -= this.OnNodeChanged;
            this._groups.Clear();
            this.InvokeNodeChangedEvent();
        }

        public override string ToString()
        {
            return this.Name;
        }

        public void SuspendEvents()
        {
            this._fireEvents = false;
        }

        /// <summary>
        /// Raises exactly one NodeChanged on resume, whether or not anything changed while
        /// suspended.
        /// </summary>
        public void ResumeEvents()
        {
            this._fireEvents = true;
            this.InvokeNodeChangedEvent();
        }

        #endregion

        /// <summary>
        /// Equality here means same protocol type and an ordinal match of the name; address, state
        /// and children are ignored, so two nodes of the same type both named "A" compare equal.
        /// </summary>
        public virtual bool IsEqual(NetworkNode node)
        {
            if (node.Type == this._type)
            {
                if (node.Name == this._name)
                {
                    return true;
                }
            }
            return false;
        }

        protected void InvokeNodeChangedEvent()
        {
            var temp = this.NodeChanged;

            if (temp != null)
            {
                // When suspended, the event is dropped rather than queued; ResumeEvents makes up
                // for it with its single event.
                if (this._fireEvents)
                    this.NodeChanged(this, new EventArgs());
            }
        }

        #region Private Methods

        /// <summary>
        /// Handler attached to every child node and group, turning a child's change into a change
        /// of this node so it climbs the tree.
        /// </summary>
        private void OnNodeChanged(object sender, EventArgs eventArgs)
        {
            this.InvokeNodeChangedEvent();
        }

        private void OnNodeAddressChanged(object sender, EventArgs eventArgs)
        {
            this.InvokeNodeChangedEvent();
        }

        #endregion
    }
}
