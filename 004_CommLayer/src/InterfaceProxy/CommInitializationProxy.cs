using System;
using CommLayerInterface;
using NetworkLayout;
using Utility;

namespace CommLayer.InterfaceProxy
{
    /// <summary>
    /// Routes initialization and finalization for a node to the handler the manager returns for the
    /// node's comm type, then re-raises that handler's completion events with this proxy as sender.
    /// </summary>
    public class CommInitializationProxy
    {
        private readonly ICommunicationManager _commManager;

        public CommInitializationProxy(ICommunicationManager commManager)
        {
            this._commManager = commManager;
        }

        public event EventHandler<StatusEventArgs> CommInitializationDone;
        public event EventHandler<StatusEventArgs> CommFinalizationDone;

        /// <summary>
        /// Both out values start empty so they are set even without an ICommInitialization handler;
        /// in that case the method returns true and leaves them empty.
        /// </summary>
        public bool InitializationRequiresUserAction(NetworkNode node, out string header, out string text)
        {
            header = string.Empty;
            text = string.Empty;

            return _commManager.GetCommunicationHandler(ProtocolConverter.ToCommType(node.Type)) is ICommInitialization commInitClass
                ? commInitClass.InitializationRequiresUserAction(node, out header, out text)
                : true;
        }

        /// <summary>
        /// Returns true when the handler for the node's comm type does not implement
        /// ICommInitialization.
        /// </summary>
        public bool InitializationRequired(NetworkNode node)
        {
            return _commManager.GetCommunicationHandler(ProtocolConverter.ToCommType(node.Type)) is ICommInitialization commInitClass
                ? commInitClass.InitializationRequired(node)
                : true;
        }

        public void InitializeCommunication(NetworkNode node, ReadWriteStatus status, bool setFactoryMode = true)
        {
            if (_commManager.GetCommunicationHandler(ProtocolConverter.ToCommType(node.Type)) is ICommInitialization commInitClass)
            {
                // Subscribes before starting the call so that a completion raised during the call
                // still reaches this proxy.
                commInitClass.CommInitializationDone += CommInitClass_CommInitializationDone;

                // Uses the manager's CurrentCommType, not the node's type, to choose between
                // handing the call to Threading.ThreadedExecution and calling it directly.
                if (_commManager.CurrentCommType == CommType.VIRTUAL)
                {
                    Threading.ThreadedExecution(() => commInitClass.InitializeCommunication(node, status, setFactoryMode), MessageTable.os(7034));
                }
                else
                {
                    commInitClass.InitializeCommunication(node, status, setFactoryMode);
                }
            }
            else
            {
                // With no ICommInitialization handler, completion is reported at once on the
                // caller's thread as StatusEventArgs(true, true).
                OnCommInitializationDone(new StatusEventArgs(true, true));
            }
        }

        /// <summary>
        /// Takes a comm type instead of a node, and does nothing when that handler lacks
        /// ICommInitialization.
        /// </summary>
        public void AbortInitialization(CommType commType)
        {
            var commInitClass = _commManager.GetCommunicationHandler(commType) as ICommInitialization;
            if (commInitClass != null)
            {
                commInitClass.AbortInitialization();
            }
        }

        public bool AbortInitializationSupported(NetworkNode node)
        {
            // Defaults to true when no ICommInitialization handler exists.
            return _commManager.GetCommunicationHandler(ProtocolConverter.ToCommType(node.Type)) is ICommInitialization commInitClass
                ? commInitClass.AbortInitializationSupported
                : true;
        }

        public void FinalizeCommunication(NetworkNode node)
        {
            if (_commManager.GetCommunicationHandler(ProtocolConverter.ToCommType(node.Type)) is ICommInitialization commInitClass)
            {
                commInitClass.CommFinalizationDone += CommInitClass_CommFinalizationDone;
                // Unlike initialization, finalization always goes through
                // Threading.ThreadedExecution when a handler exists, whatever the current comm
                // type.
                Threading.ThreadedExecution(() => commInitClass.FinalizeCommunication(node), MessageTable.os(6283));
            }
            else
            {
                OnCommFinalizationDone(new StatusEventArgs(true, true));
            }
        }

        #region Private Methods
        private void CommInitClass_CommInitializationDone(object sender, StatusEventArgs e)
        {
            // Unsubscribes from the sending handler so a later initialization, which subscribes
            // again, does not forward this result twice; the result is still forwarded if the
            // sender is not ICommInitialization.
            if (sender is ICommInitialization commInitClass)
            {
                commInitClass.CommInitializationDone -= CommInitClass_CommInitializationDone;
            }

            OnCommInitializationDone(e);
        }

        private void CommInitClass_CommFinalizationDone(object sender, StatusEventArgs e)
        {
            if (sender is ICommInitialization commInitClass)
            {
                commInitClass.CommFinalizationDone -= CommInitClass_CommFinalizationDone;
            }

            OnCommFinalizationDone(e);
        }

        private void OnCommInitializationDone(StatusEventArgs result)
        {
            // Copies the delegate to a local so an unsubscribe from another thread cannot make it
            // null between the check and the call.
            var evt = CommInitializationDone;
            if (evt == null) return;

            evt(this, result);
        }

        private void OnCommFinalizationDone(StatusEventArgs result)
        {
            var evt = CommFinalizationDone;
            if (evt == null) return;

            evt(this, result);
        }
        #endregion
    }
}
