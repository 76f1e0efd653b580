/*
 * Runs device feature scripts as a strict sequence of queued actions, grouped into sub-queues
 * tagged by feature name, read/write/reset kind and network node. Each action issues memory-bank
 * or command requests through the communication manager. Each request's transaction id is
 * recorded, and each reply removes its id and folds its success into a shared result flag. Once no
 * ids remain outstanding, the current action is dequeued and the next one started, so only one
 * action's requests are in flight at a time. When a sub-queue empties, the matching Received,
 * Written or Reset event is raised with the flag, which then starts over as true.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CommLayer;
using CommLayerInterface;
using FeatureGenerics.Interfaces;
using NetworkLayout;
using Utility;
using Utility.Types;

namespace FeatureGenerics.Scripts
{
    /// <summary>
    /// Derived scripts queue work through the protected Queue methods; the shared state below is
    /// guarded by locking _actionQueue, including from reply handlers.
    /// </summary>
    public abstract class FeatureScript : IFeatureScript
    {
        #region Private Fields

        public const string TXPOWER = nameof(TXPOWER);

        /// <summary>
        /// Offset inside a memory bank where LockMemoryBank and UnlockMemoryBank write their single
        /// lock or unlock byte.
        /// </summary>
        private const byte LOCK_ADDR = 2;

        private const byte UNLOCK_BYTE = 85;
        private const byte LOCK_BYTE = 255;

        /// <summary>
        /// WriteCommandEntry puts its command byte at this offset, with the data just before it and
        /// the checksum just after.
        /// </summary>
        private const byte COMMAND_ADDR = 12;

        /// <summary>
        /// Transaction ids of requests still awaiting a reply; the current action counts as
        /// finished only once this list is empty.
        /// </summary>
        private readonly List<int> _transactionIdQueue;
        
        /// <summary>
        /// Pending actions grouped in sub-queues by FeatureKey; Peek gives the running action and
        /// Dequeue removes it once its replies are in.
        /// </summary>
        private readonly NestedQueue<FeatureKey, Action> _actionQueue;
        
        /// <summary>
        /// Null when nothing is running; the Queue methods check this to decide whether they must
        /// start execution themselves.
        /// </summary>
        private Action _currentAction;
        
        private readonly ICommunicationManager _commManager;

        /// <summary>
        /// Accumulated success of every reply since the last sub-queue finished; starts true and is
        /// ANDed with each reply's outcome.
        /// </summary>
        private bool _readWriteResult;
        
        #endregion
        
        #region Events
        public event EventHandler<FeatureEventArgs> FeatureReceived;
        public event EventHandler<FeatureEventArgs> FeatureWritten;
        public event EventHandler<FeatureEventArgs> FeatureReset;
        #endregion

        #region Public Properties
        public Dictionary<string, DataTable> FeatureData { get; }

        public abstract List<ushort> UsedMemoryBanks();

        #endregion

        #region Private Properties

        private ICommunicationManager CommManager
        {
            get
            {
                return _commManager;
            }
        }

        #endregion

        #region Constructor(s)
        protected FeatureScript(ICommunicationManager commManager)
        {
            _transactionIdQueue = new List<int>();
            _actionQueue = new NestedQueue<FeatureKey, Action>();
            _readWriteResult = true;
            FeatureData = new Dictionary<string, DataTable>();

            _commManager = commManager;
            // Subscribing here means the end of every sub-queue reports its feature result,
            // however that sub-queue was filled.
            _actionQueue.SubQueueBecameEmpty += ActionQueueOnSubQueueBecameEmpty;
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// A feature name with no entry in FeatureData makes the indexer throw
        /// KeyNotFoundException.
        /// </summary>
        public DataTable GetData(string featureName)
        {
            return FeatureData[featureName];
        }

        /// <summary>
        /// On reply the wrapped handler runs function before settling the transaction, so function
        /// sees the data before the next action can start.
        /// </summary>
        public void ReadMemoryBank(ushort memoryBank, byte address, byte numberOfBytes, Action<CommunicationMessage> function, NetworkNode node)
        {
            CommManager.DataContainerRead(node, memoryBank, address, numberOfBytes, OnTransactionIdCreated(function), OnTransactionIdCreated);
        }
        public void WriteMemoryBank(ushort memoryBank, byte address, byte[] data, NetworkNode node)
        {
            CommManager.DataContainerWrite(node, memoryBank, address, data, OnTransactionIdCreated(), OnTransactionIdCreated);
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Overwrites the accumulated flag; replies arriving later in the same sub-queue still AND
        /// into it.
        /// </summary>
        protected void SetReadWriteStatus(bool valueToSetTo)
        {
            _readWriteResult = valueToSetTo;
        }
        /// <summary>
        /// While an action is running this only appends; if nothing is running, the new action
        /// starts at once on the caller's thread, inside the lock.
        /// </summary>
        protected void QueueAction(Action action, string featureName, ReadWriteStatus readWriteStatus,
                                   NetworkNode node)
        {
            FeatureKey queueTag;
            lock (_actionQueue)
            {
                queueTag = new FeatureKey(featureName, readWriteStatus, node);
                _actionQueue.EnqueueSingle(queueTag, action);
                if (_currentAction == null)
                {
                    NextAction();
                }
            }
        }

        /// <summary>
        /// Adds the whole list under one tag, so the whole list shares the one feature event raised
        /// when that sub-queue empties.
        /// </summary>
        protected void QueueActions(List<Action> actions, string featureName, ReadWriteStatus readWriteStatus,
            NetworkNode node)
        {
            FeatureKey queueTag;
            lock (_actionQueue)
            {
                queueTag = new FeatureKey(featureName, readWriteStatus, node);
                _actionQueue.EnqueueSubQueue(queueTag, actions);
                if (_currentAction == null)
                {
                    NextAction();
                }
            }
        }

        /// <summary>
        /// Appends each action to the sub-queue already tagged with the same feature, status and
        /// node, so they share that sub-queue's single feature event.
        /// </summary>
        protected void QueueActionsToExistingSubQueue(List<Action> actions, string featureName,
            ReadWriteStatus readWriteStatus,
            NetworkNode node)
        {
            lock (_actionQueue)
            {
                var queueTag = new FeatureKey(featureName, readWriteStatus, node);
                foreach (var action in actions)
                {
                    _actionQueue.EnqueueSingleToExistingSubQueue(queueTag, action);
                }

                if (_currentAction == null)
                {
                    NextAction();
                }
            }
        }

        /// <summary>
        /// The command number is sent as a one-element array; replies go through the same
        /// transaction bookkeeping as memory reads.
        /// </summary>
        protected void ReadCommand(int command, Action<CommunicationMessage> function, NetworkNode node)
        {
            CommManager.CmdRead(node, new[]{command}, OnTransactionIdCreated(function), OnTransactionIdCreated);
        }
        
        protected void WriteCommand(int command, Byte[] data, NetworkNode node)
        {
            CommManager.CmdWrite(node, new[]{command}, data, OnTransactionIdCreated(), OnTransactionIdCreated);
        }

        /// <summary>
        /// Lock and unlock replies only feed the result flag and the transaction bookkeeping; no
        /// per-reply callback runs.
        /// </summary>
        protected void LockMemoryBank(ushort memoryBank, NetworkNode node)
        {
            CommManager.DataContainerWrite(node,memoryBank, LOCK_ADDR, new[]{LOCK_BYTE},
                CreateResultHandler(),
                OnTransactionIdCreated);
        }

        protected void UnlockMemoryBank(ushort memoryBank, NetworkNode node)
        {
            CommManager.DataContainerWrite(node,memoryBank, LOCK_ADDR, new[]{UNLOCK_BYTE},
                CreateResultHandler(),
                OnTransactionIdCreated);
        }

        /// <summary>
        /// Example: 4 data bytes give address 12 - 4 = 8 and a 6-byte payload, so data fills 8 to
        /// 11, the command lands at 12 and the checksum at 13.
        /// </summary>
        protected void WriteCommandEntry(ushort memoryBank, byte command, byte[] data, NetworkNode node, bool lockMembank = true)
        {
            var address =(byte) (COMMAND_ADDR - data.Length);
            // The checksum covers both the data bytes and the command byte.
            byte checkSum = Calculation.CalculateCheckSum(data, new []{command} );
            byte[] payLoad = new byte[data.Length + 2];
            Array.Copy(data, 0, payLoad, 0, data.Length);
            payLoad[data.Length] = command;
            payLoad[data.Length + 1] = checkSum;
            // Unlock, write and optional lock are issued in this order within the same running
            // action, so that action finishes only after all their replies arrive.
            UnlockMemoryBank(memoryBank, node);
            WriteMemoryBank(memoryBank , address, payLoad, node);
            if (lockMembank)
            {
                LockMemoryBank(memoryBank, node);
            }
        }
        
        /// <summary>
        /// Unlike the sub-queue event, this reports the caller's result rather than the accumulated
        /// flag and leaves the flag untouched.
        /// </summary>
        protected void InvokeFeatureReceivedEvent(string featureName, NetworkNode node, bool result)
        {
            var handler = FeatureReceived;
            if (handler == null)
            {
                return;
            }

            handler(this, new FeatureEventArgs(featureName, result, node));
        }
        #endregion


        #region Private Methods

        /// <summary>
        /// Handed to every request as its id callback; adding under the lock keeps the list
        /// consistent with HandleCommunicationMessage running on reply threads.
        /// </summary>
        private void OnTransactionIdCreated(int transactionId)
        {
            lock (_actionQueue)
            {
                _transactionIdQueue.Add(transactionId);
            }
        }

        /// <summary>
        /// For requests whose reply data is not needed; the reply still updates the flag and the
        /// transaction list.
        /// </summary>
        private DataCollector.DataChangedHandler OnTransactionIdCreated()
        {
            return OnTransactionIdCreated(message => {});
        }

        private DataCollector.DataChangedHandler OnTransactionIdCreated(Action<CommunicationMessage> function)
        {
            DataCollector.DataChangedHandler newDataChangedHandler = message =>
                                                                     {
                                                                         // The &= means one failed reply keeps the flag false
                                                                         // until its sub-queue's result has been reported.
                                                                         _readWriteResult &= (message.Result == Result.Success);
                                                                         function.Invoke(message);
                                                                         HandleCommunicationMessage(message);
                                                                     };
            return newDataChangedHandler;
        }

        private DataCollector.DataChangedHandler CreateResultHandler()
        {
            DataCollector.DataChangedHandler newDataChangedHandler = OnResultReceived;
            return newDataChangedHandler;
        }
        
        private void HandleCommunicationMessage(CommunicationMessage message)
        {
            lock (_actionQueue)
            {
                // A reply whose id was never recorded gives -1 here, and RemoveAt then throws
                // ArgumentOutOfRangeException.
                var transactionId = _transactionIdQueue.IndexOf(message.TransactionId);

                _transactionIdQueue.RemoveAt(transactionId);

                // Other requests from the current action are still outstanding, so it stays at the
                // head of the queue.
                if (_transactionIdQueue.Any()) return;
                
                // Removing the finished action may empty its sub-queue, in which case the feature
                // result is reported before NextAction runs.
                _actionQueue.Dequeue();
                NextAction();
            }
        }

        private void NextAction()
        {
            lock (_actionQueue)
            {
                // Clearing _currentAction on an empty queue lets the next Queue call restart
                // execution.
                if (_actionQueue.IsEmpty)
                {
                    _currentAction = null;
                }
                else
                {
                    _currentAction = _actionQueue.Peek();
                }
            }

            if (_currentAction == null) return;

            // Invoked outside the lock, so reply handlers on other threads can take the lock while
            // the action issues its requests.
            _currentAction.Invoke();

            //Need to prevent the possibility that the above invoking causes the sub-queue to empty,
            //thereby invoking the handler for it, then proceeding to execute the below NextAction method again.
            //This would mean the actions queue would be dequeued twice in one instance.
            lock (_actionQueue)
            {
                // If the action left no request outstanding, no reply will arrive to advance the
                // queue, so it is dequeued here and the next one started.
                if (_transactionIdQueue.Any()) return;

                _actionQueue.Dequeue();
                NextAction();
            }
        }
        
        /// <summary>
        /// The status in the emptied sub-queue's tag selects which of the three feature events is
        /// raised.
        /// </summary>
        private void ActionQueueOnSubQueueBecameEmpty(object sender,
            SubQueueBecameEmptyEventArgs<FeatureKey> subQueueBecameEmptyEventArgs)
        {
            string featureName = subQueueBecameEmptyEventArgs.SubQueueTag.FeatureName;

            ReadWriteStatus readWriteStatus =
                subQueueBecameEmptyEventArgs.SubQueueTag.Status;

            NetworkNode node =
                subQueueBecameEmptyEventArgs.SubQueueTag.Node;

            EventHandler<FeatureEventArgs> handler;
            switch (readWriteStatus)
            {
                case ReadWriteStatus.Read:
                    handler = FeatureReceived;
                    break;

                case ReadWriteStatus.Write:
                    handler = FeatureWritten;
                    break;

                case ReadWriteStatus.Reset:
                    handler = FeatureReset;
                    break;

                // A status other than Read, Write or Reset throws InvalidOperationException.
                default:
                    throw new InvalidOperationException();
            }

            // This runs from the Dequeue that empties the sub-queue, so the flag covers every reply
            // to that sub-queue's actions. It is reset here, before the next sub-queue starts.
            InvokeFeatureEvent(featureName, _readWriteResult, node, handler);
            _readWriteResult = true;
        }

        private void InvokeFeatureEvent(string featureName, bool result, NetworkNode node,
            EventHandler<FeatureEventArgs> handler)
        {
            var args = new FeatureEventArgs(featureName, result, node);
            // The null-conditional call skips raising the event when nothing is subscribed.
            handler?.Invoke(this, args);
        }
        
        /// <summary>
        /// Reply handler for lock and unlock writes: same flag and bookkeeping as data replies, but
        /// with no callback.
        /// </summary>
        private void OnResultReceived(CommunicationMessage message)
        {
            _readWriteResult &= (message.Result == Result.Success);
            HandleCommunicationMessage(message);
        }
        #endregion
    }
}
