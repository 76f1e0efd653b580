/*
 * Abstract base for version readers. Subclasses supply an address and a version, implement
 * ReadVersion and call RaiseVersionRead, which copies the event delegate before invoking it and
 * does nothing without subscribers.
 */
using CommLayer;
using System;
using System.Threading;

internal abstract class ReaderBase
{
    internal abstract ushort Address { get; }

    internal abstract CapabilitiesModule.MemoryBankVersion Version { get; }

    internal event EventHandler<EventArgs> VersionReadChanged;

    internal abstract void ReadVersion(NetworkLayout.NetworkNode node, ICommunicationManager commManager, CancellationToken cancellationToken);

    protected void RaiseVersionRead()
    {
        EventHandler<EventArgs> handler = VersionReadChanged;

        if (handler == null)
        {
            return;
        }

        handler(this, new EventArgs());
    }
}
