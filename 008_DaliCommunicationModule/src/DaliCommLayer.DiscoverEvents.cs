/*
 * Keeps the subscriber lists for four discovery and scan events in the delegate fields
 * discoverStatusHandler, scanByShortAddressHandler, scanByRandomAddressHandler and
 * scanSingleDeviceHandler. Each event has explicit add and remove accessors that update its field
 * with a compare-and-swap retry loop instead of a lock. As a result, subscribing and unsubscribing
 * from several threads at once cannot drop or resurrect a handler. All four accessor pairs follow
 * the same pattern and differ only in the event-args type and the field they touch.
 */
using CommLayerInterface;
using IOLab.DaliBuster2;
using IOLab.DaliBuster2Driver;
using IOLab.UI_Elements;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Utility;


internal sealed partial class DaliCommLayer :
    CommLayerInterface.IDaliDiscover,
    CommLayerInterface.IDaliSettings,
    CommLayerInterface.INodeProperties,
    CommLayerInterface.IGrouping,
    CommLayerInterface.IRevealing,
    CommLayerInterface.ICommissioning,
    CommLayerInterface.ICommunicationInterface,
    CommLayerInterface.ICommHandler,
    CommLayerInterface.ISniffer,
    CommLayerInterface.ICommInitialization,
    CommLayerInterface.IAddressing,
    IDisposable
{
    /// <summary>
    /// Reports discovery status to subscribers; the accessors below write only
    /// discoverStatusHandler.
    /// </summary>
    public event EventHandler<DiscoverStatusEventArgs> DiscoverStatusEvent
    {
        add
        {
            // Snapshot taken once before the loop; each retry reuses the value CompareExchange
            // hands back, so the field is not reread.
            EventHandler<DiscoverStatusEventArgs> current = discoverStatusHandler;
            EventHandler<DiscoverStatusEventArgs> previous;
            do
            {
                previous = current;
                // Delegates are immutable, so Combine builds a new invocation list and leaves
                // previous untouched. Combining with a null value returns previous unchanged, and
                // adding the same handler twice gives two entries.
                EventHandler<DiscoverStatusEventArgs> combined = (EventHandler<DiscoverStatusEventArgs>)Delegate.Combine(previous, value);
                // The swap succeeds only if the field still holds previous. Otherwise the newer
                // value comes back: if thread A read X while thread B stored X+b, A gets X+b,
                // loops, and combines onto X+b, so both subscriptions survive.
                current = Interlocked.CompareExchange(ref discoverStatusHandler, combined, previous);
            } while (current != previous);
        }
        remove
        {
            EventHandler<DiscoverStatusEventArgs> current = discoverStatusHandler;
            EventHandler<DiscoverStatusEventArgs> previous;
            do
            {
                previous = current;
                // Remove takes out the last matching entry. Removing a handler that is not
                // subscribed yields previous itself, and removing the only handler yields null,
                // which the field then stores.
                EventHandler<DiscoverStatusEventArgs> reduced = (EventHandler<DiscoverStatusEventArgs>)Delegate.Remove(previous, value);
                // Same retry rule as in add: the loop ends only once the field held exactly the
                // list this reduction started from.
                current = Interlocked.CompareExchange(ref discoverStatusHandler, reduced, previous);
            } while (current != previous);
        }
    }

    /// <summary>
    /// Completion of a scan by short address; same lock-free accessor pattern, backed by
    /// scanByShortAddressHandler.
    /// </summary>
    public event EventHandler<ScanByShortAddressEventArgs> ScanByShortAddressDone
    {
        add
        {
            EventHandler<ScanByShortAddressEventArgs> current = scanByShortAddressHandler;
            EventHandler<ScanByShortAddressEventArgs> previous;
            do
            {
                previous = current;
                EventHandler<ScanByShortAddressEventArgs> combined = (EventHandler<ScanByShortAddressEventArgs>)Delegate.Combine(previous, value);
                current = Interlocked.CompareExchange(ref scanByShortAddressHandler, combined, previous);
            } while (current != previous);
        }
        remove
        {
            EventHandler<ScanByShortAddressEventArgs> current = scanByShortAddressHandler;
            EventHandler<ScanByShortAddressEventArgs> previous;
            do
            {
                previous = current;
                EventHandler<ScanByShortAddressEventArgs> reduced = (EventHandler<ScanByShortAddressEventArgs>)Delegate.Remove(previous, value);
                current = Interlocked.CompareExchange(ref scanByShortAddressHandler, reduced, previous);
            } while (current != previous);
        }
    }

    /// <summary>
    /// Completion of a random-address scan with commissioning, stored in
    /// scanByRandomAddressHandler.
    /// </summary>
    public event EventHandler<ScanByRandomAddressAndCommissionEventArgs> ScanByRandomAddressAndCommissionDone
    {
        add
        {
            EventHandler<ScanByRandomAddressAndCommissionEventArgs> current = scanByRandomAddressHandler;
            EventHandler<ScanByRandomAddressAndCommissionEventArgs> previous;
            do
            {
                previous = current;
                EventHandler<ScanByRandomAddressAndCommissionEventArgs> combined = (EventHandler<ScanByRandomAddressAndCommissionEventArgs>)Delegate.Combine(previous, value);
                current = Interlocked.CompareExchange(ref scanByRandomAddressHandler, combined, previous);
            } while (current != previous);
        }
        remove
        {
            EventHandler<ScanByRandomAddressAndCommissionEventArgs> current = scanByRandomAddressHandler;
            EventHandler<ScanByRandomAddressAndCommissionEventArgs> previous;
            do
            {
                previous = current;
                EventHandler<ScanByRandomAddressAndCommissionEventArgs> reduced = (EventHandler<ScanByRandomAddressAndCommissionEventArgs>)Delegate.Remove(previous, value);
                current = Interlocked.CompareExchange(ref scanByRandomAddressHandler, reduced, previous);
            } while (current != previous);
        }
    }

    /// <summary>
    /// Completion of a single-device scan with commissioning, stored in scanSingleDeviceHandler.
    /// </summary>
    public event EventHandler<ScanSingleDeviceAndCommissionEventArgs> ScanSingleDeviceAndCommissionDone
    {
        add
        {
            EventHandler<ScanSingleDeviceAndCommissionEventArgs> current = scanSingleDeviceHandler;
            EventHandler<ScanSingleDeviceAndCommissionEventArgs> previous;
            do
            {
                previous = current;
                EventHandler<ScanSingleDeviceAndCommissionEventArgs> combined = (EventHandler<ScanSingleDeviceAndCommissionEventArgs>)Delegate.Combine(previous, value);
                current = Interlocked.CompareExchange(ref scanSingleDeviceHandler, combined, previous);
            } while (current != previous);
        }
        remove
        {
            EventHandler<ScanSingleDeviceAndCommissionEventArgs> current = scanSingleDeviceHandler;
            EventHandler<ScanSingleDeviceAndCommissionEventArgs> previous;
            do
            {
                previous = current;
                EventHandler<ScanSingleDeviceAndCommissionEventArgs> reduced = (EventHandler<ScanSingleDeviceAndCommissionEventArgs>)Delegate.Remove(previous, value);
                // The reference comparison in the loop condition means an unrelated concurrent
                // change to this field still forces one more pass, even if the result would have
                // been equal.
                current = Interlocked.CompareExchange(ref scanSingleDeviceHandler, reduced, previous);
            } while (current != previous);
        }
    }

} // end class
