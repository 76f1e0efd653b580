/*
 * Version reader that sets its address and both version parts from one looked-up value and reads
 * nothing from the device.
 */
using CommLayer;
using NetworkLayout;
using System.Threading;

internal class DefaultVersionReader : ReaderBase
{
    internal override ushort Address => (ushort)StringResources.GetInt(2);

    internal override CapabilitiesModule.MemoryBankVersion Version => new CapabilitiesModule.MemoryBankVersion(StringResources.GetInt(2), StringResources.GetInt(2));

    internal override void ReadVersion(NetworkNode node, ICommunicationManager commManager, CancellationToken cancellationToken)
    {
        // Node, manager and token go unused, and subscribers are notified at once.
        RaiseVersionRead();
    }
}
