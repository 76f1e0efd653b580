/*
 * Declares five public events, each keeping its subscribers in its own private delegate field.
 * Their add and remove accessors take no lock. Each accessor reads the field, builds a new
 * combined or reduced delegate from that snapshot, and stores it with Interlocked.CompareExchange.
 * If another thread changed the field in the meantime, the accessor retries from the newer value.
 * This way concurrent subscribe and unsubscribe calls never lose one another's changes.
 */
using CommLayerInterface;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using Utility;

internal sealed partial class DaliCommLayer : ICommunicationInterface, ICommInitialization, ICommHandler, IDisposable, IDaliSettings, IDaliDiscover, IAddressing, IGrouping, INodeProperties, IRevealing, ICommissioning, ISniffer
{
    /// <summary>
    /// Subscribers are held in commFinalizationDoneHandler. The accessors below are the lock-free
    /// loop that the later events reuse.
    /// </summary>
    public event EventHandler<StatusEventArgs> CommFinalizationDone
    {
        add
        {
            // Delegates are immutable, so each attempt builds a new invocation list from this
            // snapshot rather than changing the stored one.
            EventHandler<StatusEventArgs> current = commFinalizationDoneHandler;
            EventHandler<StatusEventArgs> original;
            do
            {
                original = current;
                // Combine with a null original returns value alone, and a null value returns
                // original unchanged, so the first subscription needs no special case.
                EventHandler<StatusEventArgs> combined = (EventHandler<StatusEventArgs>)Delegate.Combine(original, value);
                // The exchange stores combined only if the field still holds original, and it
                // returns whatever it found. Example: this thread read null while another thread
                // stored h2; the call returns h2, so the loop repeats with current set to h2 and
                // publishes h2 plus value.
                current = Interlocked.CompareExchange(ref commFinalizationDoneHandler, combined, original);
            }
            while (current != original);
        }
        // Same snapshot, build, exchange and retry loop as add, with Delegate.Remove in place of
        // Combine.
        remove
        {
            EventHandler<StatusEventArgs> current = commFinalizationDoneHandler;
            EventHandler<StatusEventArgs> original;
            do
            {
                original = current;
                // Remove drops the last occurrence of value from the list. If value was never
                // subscribed, the result is original and nothing changes; if it was the only
                // subscriber, the result is null.
                EventHandler<StatusEventArgs> reduced = (EventHandler<StatusEventArgs>)Delegate.Remove(original, value);
                current = Interlocked.CompareExchange(ref commFinalizationDoneHandler, reduced, original);
            }
            while (current != original);
        }
    }

    /// <summary>
    /// Backed by messageReceivedHandler; the accessors match CommFinalizationDone.
    /// </summary>
    public event EventHandler MessageReceivedEvent
    {
        add
        {
            EventHandler current = messageReceivedHandler;
            EventHandler original;
            do
            {
                original = current;
                EventHandler combined = (EventHandler)Delegate.Combine(original, value);
                // The while condition compares references. Equal means the list built from this
                // thread's snapshot is now stored.
                current = Interlocked.CompareExchange(ref messageReceivedHandler, combined, original);
            }
            while (current != original);
        }
        remove
        {
            EventHandler current = messageReceivedHandler;
            EventHandler original;
            do
            {
                original = current;
                EventHandler reduced = (EventHandler)Delegate.Remove(original, value);
                current = Interlocked.CompareExchange(ref messageReceivedHandler, reduced, original);
            }
            while (current != original);
        }
    }

    /// <summary>
    /// Backed by updateProgressHandler; same add and remove loop.
    /// </summary>
    public event EventHandler<StringEventArgs> UpdateProgress
    {
        add
        {
            EventHandler<StringEventArgs> current = updateProgressHandler;
            EventHandler<StringEventArgs> original;
            do
            {
                original = current;
                EventHandler<StringEventArgs> combined = (EventHandler<StringEventArgs>)Delegate.Combine(original, value);
                current = Interlocked.CompareExchange(ref updateProgressHandler, combined, original);
            }
            while (current != original);
        }
        remove
        {
            EventHandler<StringEventArgs> current = updateProgressHandler;
            EventHandler<StringEventArgs> original;
            do
            {
                original = current;
                EventHandler<StringEventArgs> reduced = (EventHandler<StringEventArgs>)Delegate.Remove(original, value);
                current = Interlocked.CompareExchange(ref updateProgressHandler, reduced, original);
            }
            while (current != original);
        }
    }

    /// <summary>
    /// Uses the same pattern over connectionHandler. A handler added twice sits in the list twice,
    /// so it runs twice and needs two removals.
    /// </summary>
    public event EventHandler<ConnectionEventArgs> ConnectionStatusChanged
    {
        add
        {
            EventHandler<ConnectionEventArgs> current = connectionHandler;
            EventHandler<ConnectionEventArgs> original;
            do
            {
                original = current;
                EventHandler<ConnectionEventArgs> combined = (EventHandler<ConnectionEventArgs>)Delegate.Combine(original, value);
                current = Interlocked.CompareExchange(ref connectionHandler, combined, original);
            }
            while (current != original);
        }
        remove
        {
            EventHandler<ConnectionEventArgs> current = connectionHandler;
            EventHandler<ConnectionEventArgs> original;
            do
            {
                original = current;
                EventHandler<ConnectionEventArgs> reduced = (EventHandler<ConnectionEventArgs>)Delegate.Remove(original, value);
                current = Interlocked.CompareExchange(ref connectionHandler, reduced, original);
            }
            while (current != original);
        }
    }

    /// <summary>
    /// Uses the same pattern over logHandler. Without contention, each add or remove ends after a
    /// single CompareExchange.
    /// </summary>
    public event EventHandler<LogEventArgs> LogMessageEvent
    {
        add
        {
            EventHandler<LogEventArgs> current = logHandler;
            EventHandler<LogEventArgs> original;
            do
            {
                original = current;
                EventHandler<LogEventArgs> combined = (EventHandler<LogEventArgs>)Delegate.Combine(original, value);
                current = Interlocked.CompareExchange(ref logHandler, combined, original);
            }
            while (current != original);
        }
        remove
        {
            EventHandler<LogEventArgs> current = logHandler;
            EventHandler<LogEventArgs> original;
            do
            {
                original = current;
                EventHandler<LogEventArgs> reduced = (EventHandler<LogEventArgs>)Delegate.Remove(original, value);
                // After the loop, logHandler lacks one occurrence of value, or is unchanged if
                // value was absent. Unsubscribing an unknown handler does not throw.
                current = Interlocked.CompareExchange(ref logHandler, reduced, original);
            }
            while (current != original);
        }
    }
}
