/*
 * Routes grouping requests on network nodes to the communication handler that serves each node's
 * type, and passes the handler's asynchronous results on as this object's own events. Each public
 * method asks the communication manager for a handler and keeps it in _grouping only through an
 * IGrouping cast. All but ClearGroups then subscribe one private handler to the matching
 * completion event and forward the call. When the handler raises that event, the private handler
 * detaches itself and raises a new ResultEventArgs that carries only the boolean result, with this
 * proxy as sender. Apart from QueryGroups, a false return covers mismatched node types and
 * handlers without grouping support.
 */
using System;
using System.Linq;
using CommLayerInterface;
using NetworkLayout;
using Utility.EventArgs;
using CommLayer;

namespace CommLayer.InterfaceProxy
{
    public class GroupingProxy
    {
        #region Private members
        /// <summary>
        /// Supplies the handler for each request. The constructor stores it without a null check,
        /// so a null manager only shows up when a method first uses it.
        /// </summary>
        private readonly ICommunicationManager _commManager;
        /// <summary>
        /// Holds the grouping handler chosen by the most recent call. Every public method
        /// overwrites it; the event handlers below unsubscribe from the handler that raised.
        /// </summary>
        private IGrouping _grouping;
        #endregion

        #region Events
        /// <summary>
        /// Raised when the handler reports the outcome of QueryGroups; the args carry only the
        /// result flag.
        /// </summary>
        public event EventHandler<ResultEventArgs> GroupsQueried;
        /// <summary>
        /// Raised for AddToNewGroup, AddToGroup and also MoveToGroup, because all three subscribe
        /// to the handler's DeviceAddedToGroup event.
        /// </summary>
        public event EventHandler<ResultEventArgs> DeviceAddedToGroup;
        public event EventHandler<ResultEventArgs> DeviceRemovedFromGroup;
        public event EventHandler<ResultEventArgs> GroupRemoved;
        #endregion
        #region Constructors
        public GroupingProxy(ICommunicationManager commManager)
        { _commManager = commManager; }
        #endregion

        #region Public Methods

        /// <summary>
        /// A null node gives false without contacting the manager. Otherwise the node's type is
        /// converted to a communication type. The answer is false when the handler lacks IGrouping;
        /// if not, the handler decides. _grouping is replaced even when false comes back.
        /// </summary>
        public bool QueryGroupsAllowed(NetworkNode node)
        {
            ICommHandler commHandler;
            if (node == null)
                return false;
            commHandler = _commManager.GetCommunicationHandler(ProtocolConverter.ToCommType(node.Type));
            _grouping = commHandler as IGrouping;
            if (_grouping == null)
            {
                // The interface isn't implemented
                return false;
            }
            return _grouping.QueryGroupsAllowed(node);
        }

        public bool QueryGroups(NetworkNode node)
        {

            // The handler lookup and the _grouping assignment happen inside QueryGroupsAllowed,
            // and the lines below rely on that call having set _grouping.
            if (!(QueryGroupsAllowed(node)))
            {
                // Unlike the other methods, a null node or a handler without grouping support ends
                // here as an exception rather than a false return.
                throw new NotSupportedException(Strings.LocalizedTextL);
            }
            // The subscription comes before the call, so a result raised synchronously inside
            // QueryGroups is still caught.
            _grouping.GroupsQueried += GroupingGroupsQueried;
            return _grouping.QueryGroups(node);
        }


        public bool AddToNewGroup(NetworkNode network, NetworkNode device, GroupType type)
        {
            ICommHandler commHandler;

            // Both nodes must share a type so one handler can serve them. Null arguments are not
            // checked and throw on this property access.
            if (network.Type != device.Type)
                return false;
            // The lookup uses the device's type, which at this point equals the network's, so
            // either would select the same handler.
            commHandler = _commManager.GetCommunicationHandler(ProtocolConverter.ToCommType(device.Type));
            _grouping = commHandler as IGrouping;
            if (_grouping == null)
            {
                // The interface isn't implemented
                return false;
            }
            _grouping.DeviceAddedToGroup += GroupingDeviceAddedToGroup;
            return _grouping.AddToNewGroup(network, device, type);
        }

        public bool AddToGroup(NetworkNode device, NetworkNode group)
        {
            ICommHandler commHandler;
            if (device.Type != group.Type)
            {
                return false;
            }
            commHandler = _commManager.GetCommunicationHandler(ProtocolConverter.ToCommType(device.Type));
            _grouping = commHandler as IGrouping;
            if (_grouping == null)
            {
                // The interface isn't implemented
                return false;
            }
            _grouping.DeviceAddedToGroup += GroupingDeviceAddedToGroup;
            return _grouping.AddToGroup(device, group);
        }

        public bool RemoveFromGroup(NetworkNode node, NetworkNode group)
        {
            ICommHandler commHandler;
            if (node.Type != group.Type)
                return false;

            commHandler = _commManager.GetCommunicationHandler(ProtocolConverter.ToCommType(node.Type));
            _grouping = commHandler as IGrouping;
            if (_grouping == null)
            {
                // The interface isn't implemented
                return false;
            }
            _grouping.DeviceRemovedFromGroup += GroupingDeviceRemovedFromGroup;
            return _grouping.RemoveFromGroup(node, group);
        }

        public bool MoveToGroup(NetworkNode node, NetworkNode originGroup, NetworkNode destinationGroup)
        {
            ICommHandler commHandler;

            // All three nodes must share one type. For example, if node and origin share a type
            // but the destination has another, this returns false before any handler is looked up.
            if ((node.Type != originGroup.Type)
                || (originGroup.Type != destinationGroup.Type))
                return false;

            commHandler = _commManager.GetCommunicationHandler(ProtocolConverter.ToCommType(node.Type));
            _grouping = commHandler as IGrouping;
            if (_grouping == null)
            {
                // The interface isn't implemented
                return false;
            }
            // A move is reported to callers through DeviceAddedToGroup, not
            // DeviceRemovedFromGroup.
            _grouping.DeviceAddedToGroup += GroupingDeviceAddedToGroup;
            return _grouping.MoveToGroup(node, originGroup, destinationGroup);
        }

        public bool RemoveGroup(NetworkNode network, NetworkNode group)
        {
            // The null checks run before the type comparison, so a null argument raises
            // ArgumentNullException instead of failing on the Type access.
            if (network == null)
                throw new ArgumentNullException(Strings.LocalizedTextD);
            if (group == null)
                throw new ArgumentNullException(Strings.LocalizedTextD);

            ICommHandler commHandler;
            if (network.Type != group.Type)
                return false;

            commHandler = _commManager.GetCommunicationHandler(ProtocolConverter.ToCommType(network.Type));
            _grouping = commHandler as IGrouping;
            if (_grouping == null)
            {
                // The interface isn't implemented
                return false;
            }
            _grouping.GroupRemoved += GroupingGroupRemoved;
            return _grouping.RemoveGroup(network, group);
        }

        /// <summary>
        /// There is no type check and no subscription. The call is forwarded and this proxy raises
        /// nothing afterwards; a handler without IGrouping is skipped silently.
        /// </summary>
        public void ClearGroups(NetworkNode network)
        {
            ICommHandler commHandler;

            commHandler = _commManager.GetCommunicationHandler(ProtocolConverter.ToCommType(network.Type));
            _grouping = commHandler as IGrouping;
            if (_grouping == null)
            {
                // The interface isn't implemented
                return;
            }
            _grouping.ClearGroups(network);
        }
        #endregion

        #region Event Handlers
        private void GroupingGroupsQueried(object sender, ResultEventArgs args)
        {
            // The raising object is preferred so that the right handler gets detached. The code
            // falls back to _grouping only when the sender is not an IGrouping, such as a null
            // sender. If neither is available, the result is dropped and nothing is raised.
            IGrouping grouping = (sender as IGrouping) ?? _grouping;
            if (grouping != null)
            {
                // The handler detaches from the handler that raised the result, which another call
                // made in the meantime may already have replaced in _grouping.
                grouping.GroupsQueried -= GroupingGroupsQueried;
                OnGroupsQueried(args.Result);
            }
        }

        private void GroupingDeviceAddedToGroup(object sender, ResultEventArgs args)
        {
            // This follows the same detach-then-forward steps and serves add, add-to-new and move
            // requests alike.
            IGrouping grouping = (sender as IGrouping) ?? _grouping;
            if (grouping != null)
            {
                grouping.DeviceAddedToGroup -= GroupingDeviceAddedToGroup;
                OnDeviceAddedToGroup(args.Result);
            }
        }

        private void GroupingDeviceRemovedFromGroup(object sender, ResultEventArgs args)
        {
            IGrouping grouping = (sender as IGrouping) ?? _grouping;
            if (grouping != null)
            {
                grouping.DeviceRemovedFromGroup -= GroupingDeviceRemovedFromGroup;
                OnDeviceRemovedFromGroup(args.Result);
            }
        }

        private void GroupingGroupRemoved(object sender, ResultEventArgs args)
        {
            IGrouping grouping = (sender as IGrouping) ?? _grouping;
            if (grouping != null)
            {
                grouping.GroupRemoved -= GroupingGroupRemoved;
                OnGroupRemoved(args.Result);
            }
        }
        #endregion

        #region Event Raiser
        private void OnGroupsQueried(bool result)
        {
            // Returns quietly when no listener is attached. The other two ResultEventArgs
            // arguments are passed as null, so only the handler's result flag reaches listeners.
            if (GroupsQueried == null)
                return;
            GroupsQueried(this, new ResultEventArgs(result, null, null));
        }

        private void OnDeviceAddedToGroup(bool result)
        {
            // Same rule: nothing is raised without listeners, and only the result flag is kept.
            if (DeviceAddedToGroup == null)
                return;
            DeviceAddedToGroup(this, new ResultEventArgs(result, null, null));
        }

        private void OnDeviceRemovedFromGroup(bool result)
        {
            if (DeviceRemovedFromGroup == null)
                return;
            DeviceRemovedFromGroup(this, new ResultEventArgs(result, null, null));
        }

        private void OnGroupRemoved(bool result)
        {
            if (GroupRemoved == null)
                return;
            GroupRemoved(this, new ResultEventArgs(result, null, null));
        }
               #endregion
    }
}
