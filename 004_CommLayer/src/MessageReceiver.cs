/*
 * Moves messages from a comm handler onto a separate "Receiver" thread and republishes them
 * through MessageReceived. The comm handler's event fetches its latest message into a locked queue
 * and pulses; the loop in Start dequeues one message per pass and waits on the pulse when the
 * queue is empty. Setting Running to false pulses as well, so a waiting loop wakes, sees the flag
 * and exits.
 */
using System;
using System.Collections.Generic;
using CommLayerInterface;
using Utility;

namespace CommLayer
{
    public class MessageReceiver
    {
        private readonly WaitPulse _waitPulse;
        private readonly CommLayerInterface.ICommHandler _commHandler;
        private readonly Queue<CommunicationMessage> _messageQue;
        private bool _run;

        public MessageReceiver(CommLayerInterface.ICommHandler commHandler)
        {
            _waitPulse = new WaitPulse();
            _run = false;
            _commHandler = commHandler;

            _commHandler.MessageReceivedEvent += MessageReceivedEventHandler;
            _messageQue = new Queue<CommunicationMessage>();

            // Set before the thread starts, because Start leaves its loop at once while the flag
            // is false.
            Running = true;
            Utility.Threading.ThreadedExecution(Start, "Receiver");
        }

        public event EventHandler<MessageReceivedEventArgs> MessageReceived;

        public bool Running
        {
            get { return _run; }
            set
            {
                _run = value;
                // Wakes a loop blocked in Wait so it rechecks the flag.
                _waitPulse.Pulse();
            }
        }

        public void Start()
        {
            while (_run)
            {
                CommunicationMessage message = null;
                lock (_messageQue)
                    if (_messageQue.Count > 0)
                        message = _messageQue.Dequeue();

                if (message == null)
                    _waitPulse.Wait();
                else
                    OnMessageReceived(message);
                // Yields the rest of the time slice between passes.
                System.Threading.Thread.Sleep(0);
            }
        }

        private void MessageReceivedEventHandler(object sender, System.EventArgs eventArgs)
        {
            // The message is pulled from the handler, not taken from the event arguments.
            CommunicationMessage message = _commHandler.GetLastMessage();
            lock (_messageQue)
                _messageQue.Enqueue(message);

            _waitPulse.Pulse();
        }

        private void OnMessageReceived(CommunicationMessage message)
        {
            EventHandler<MessageReceivedEventArgs> handler = MessageReceived;
            if (handler == null)
                return;

            handler(this, new MessageReceivedEventArgs {Message = message});
        }
    }
}
