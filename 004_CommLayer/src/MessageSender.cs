using System.Collections.Generic;
using CommLayerInterface;
using Utility;

namespace CommLayer
{
    /// <summary>
    /// Queues messages for the comm handler and sends them one at a time on its own thread while
    /// Running is true. A message counts in MessageCount until the handler has taken it.
    /// </summary>
    public class MessageSender
    {
        private readonly WaitPulse _waitPulse;
        private readonly ICommHandler _commHandler;
        private readonly Queue<CommunicationMessage> _messageQue;
        private bool _run;

        public MessageSender(ICommHandler commHandler)
        {
            _waitPulse = new WaitPulse();
            _commHandler = commHandler;
            _messageQue = new Queue<CommunicationMessage>();

            Running = true;
            Utility.Threading.ThreadedExecution(Start, "Sender");
        }

        public bool Running
        {
            get { return _run; }
            set
            {
                _run = value;
                _waitPulse.Pulse();
            }
        }

        public void Send(CommunicationMessage message)
        {
            lock (_messageQue)
                _messageQue.Enqueue(message);

            _waitPulse.Pulse();
        }

        public int MessageCount()
        {
            lock (_messageQue)
                return _messageQue.Count;
        }

        public void Abort()
        {
            lock (_messageQue)
                _messageQue.Clear();
        }

        public void Start()
        {
            while (_run)
            {
                CommunicationMessage message = null;
                lock (_messageQue)
                    if (_messageQue.Count > 0)
                        message = _messageQue.Peek();

                if (message == null)
                {
                    _waitPulse.Wait();
                    continue;
                }

                _commHandler.Send(message);

                lock (_messageQue)
                    if (_messageQue.Count > 0 && ReferenceEquals(_messageQue.Peek(), message))
                        _messageQue.Dequeue();
            }
        }
    }
}
