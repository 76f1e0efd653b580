/*
 * Carries the tag of the sub-queue that NestedQueue.Dequeue just emptied and removed.
 */
using System;


namespace Utility.Types {
    public class SubQueueBecameEmptyEventArgs<TTag> : System.EventArgs {
        public SubQueueBecameEmptyEventArgs(TTag subQueueTag) {
            SubQueueTag = subQueueTag;
        }

        public TTag SubQueueTag { get; private set; }
    }

}
