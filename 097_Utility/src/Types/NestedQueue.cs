/*
 * Keeps a first-in-first-out queue of tagged sub-queues and hands out items one at a time,
 * draining the front sub-queue before moving on to the next. Items enter as a new single-item
 * sub-queue, as a whole list, or appended to a sub-queue already queued under a tag. Dequeue drops
 * a sub-queue as soon as it empties and then raises SubQueueBecameEmpty with its tag. As a result,
 * every stored sub-queue holds at least one item.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Utility.Types {

    public class NestedQueue<TTag, TItem> {

        private readonly Queue<KeyValuePair<TTag, Queue<TItem>>> _queue;

        public NestedQueue() {
            _queue = new Queue<KeyValuePair<TTag, Queue<TItem>>>();
        }

        public event EventHandler<SubQueueBecameEmptyEventArgs<TTag>> SubQueueBecameEmpty;
        public Boolean IsEmpty { get { return !_queue.Any(); } }

        public TItem Peek() {

            KeyValuePair<TTag, Queue<TItem>> workingEntry = _queue.Peek();
            Queue<TItem> workingQueue = workingEntry.Value;

            return workingQueue.Peek();
        }

        public void EnqueueSingle(TTag tag, TItem item) {
            var subQueue = new Queue<TItem>();
            subQueue.Enqueue(item);
            _queue.Enqueue(new KeyValuePair<TTag, Queue<TItem>>(tag, subQueue));
        }

        public void EnqueueSingleToExistingSubQueue(TTag tag, TItem item) {
            Queue<TItem> subQueue = null;
            // SingleOrDefault throws if two queued sub-queues share the tag, which EnqueueSingle
            // and EnqueueSubQueue allow. With no match it yields a default pair whose null Value
            // triggers the exception below.
            var subQueueEntry = _queue.SingleOrDefault(x => x.Key.Equals(tag));
            subQueue = subQueueEntry.Value;

            if (subQueue is null)
                throw new KeyNotFoundException("We don't have a queue with the provided 'tag'!");


            subQueue.Enqueue(item);
        }

        public void EnqueueSubQueue(TTag tag, List<TItem> items) {

            if (items == null)
                throw new ArgumentNullException("items");

            if (!items.Any())
                throw new ArgumentException("The items list can't be zero length");


            var subQueue = new Queue<TItem>(items);
            _queue.Enqueue(new KeyValuePair<TTag, Queue<TItem>>(tag, subQueue));
        }

        public TItem Dequeue() {

            // Peek and Dequeue throw on an empty queue. Example: after EnqueueSingle(a, 1) and
            // EnqueueSubQueue(b, [2, 3]), calls return 1 (raising the event for a), then 2, then 3
            // (raising it for b).
            KeyValuePair<TTag, Queue<TItem>> workingEntry = _queue.Peek();
            TTag workingTag = workingEntry.Key;
            Queue<TItem> workingQueue = workingEntry.Value;

            TItem dequeuedItem = workingQueue.Dequeue();

            Boolean subQueueEmptyAfterDequeue = !workingQueue.Any();
            if (subQueueEmptyAfterDequeue) {
                _queue.Dequeue();
                OnSubQueueBecameEmpty(workingTag);
            }

            return dequeuedItem;
        }

        private void OnSubQueueBecameEmpty(TTag subQueueTag) {
            if (SubQueueBecameEmpty != null)
                SubQueueBecameEmpty(this, new SubQueueBecameEmptyEventArgs<TTag>(subQueueTag));
        }

    }

}
