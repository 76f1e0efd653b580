/*
 * Holds the root node of the network tree and the currently selected node, and raises
 * SelectedNodeChanged when the selection is replaced by a different node. The event's handler list
 * is updated without locks, so handlers can be added or removed from several threads at once.
 */
using System;



namespace NetworkLayout
{
    public class NetworkLayout
    {
        readonly NetworkNode _network;
        NetworkNode _selectedNode;

        event EventHandler SelectedNodeChangedEventHandler;
        public event EventHandler SelectedNodeChanged
        {
            add
            {
                EventHandler oldHandler, newHandler;
                do
                {
                    // Reads the current list and builds a combined one, then retries if another
                    // thread changed the list before the exchange; Delegate.Combine on a null list
                    // simply returns the new handler.
                    oldHandler = SelectedNodeChangedEventHandler;
                    newHandler = (EventHandler)Delegate.Combine(oldHandler, value);
                }
                while (oldHandler != System.Threading.Interlocked.CompareExchange(ref SelectedNodeChangedEventHandler, newHandler, oldHandler));
            }
            remove
            {
                EventHandler oldHandler, newHandler;
                do
                {
                    oldHandler = SelectedNodeChangedEventHandler;
                    // Removing a handler that was never added leaves the list as it was.
                    newHandler = (EventHandler)Delegate.Remove(oldHandler, value);
                }
                while (oldHandler != System.Threading.Interlocked.CompareExchange(ref SelectedNodeChangedEventHandler, newHandler, oldHandler));
            }
        }

        public NetworkLayout(ProtocolType type)
        {
            _network = new NetworkNode(type);
            _network.Name = Strings.NetworkName;
            // The root starts as the selection, so SelectedNode is not null until a caller assigns
            // null.
            _selectedNode = _network;
        }

        public NetworkNode SelectedNode
        {
            get
            {
                return _selectedNode;
            }
            set
            {
                // Assigning the node that is already selected raises nothing.
                if (_selectedNode != value)
                {
                    _selectedNode = value;
                    RaiseSelectedNodeChanged();
                }
            }
        }

        public NetworkNode Root
        {
            get
            {
                return _network;
            }
        }

        void RaiseSelectedNodeChanged()
        {
            // Copying the handler to a local means a handler removed on another thread after the
            // null check cannot cause a call through null.
            EventHandler handler = this.SelectedNodeChangedEventHandler;
            if (handler != null)
            {
                handler(this, new EventArgs());
            }
        }
    }
}
