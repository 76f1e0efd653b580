/*
 * Runs a device search on one network node as two chained proxy calls: Discover first, then
 * Identify once discovery completes. Each completion handler detaches itself before moving on, so
 * one Execute call leads to a single identify and a single result report.
 */
using CommLayer;
using CommLayer.InterfaceProxy;
using CommLayerInterface;
using NetworkLayout;

class NodeDiscovery : DeviceSearchStrategy
{
    private readonly DiscoverProxy _discoverProxy;
    private readonly NetworkNode _networkNode;
    internal NodeDiscovery(ICommunicationManager communicationManager, NetworkNode networkNode)
    {
        _discoverProxy = new DiscoverProxy(communicationManager);
        _networkNode = networkNode;
    }
    public override void Execute()
    {
        _discoverProxy.DiscoveryDone += OnIdentificationStarted;
        _discoverProxy.Discover(_networkNode);
    }

    private void OnIdentificationStarted(object sender, DiscoverResultEventArgs e)
    {
        _discoverProxy.DiscoveryDone -= OnIdentificationStarted;
        _discoverProxy.IdentifyDone += OnDeviceIdentified;
        _discoverProxy.Identify(_networkNode);
    }
    private void OnDeviceIdentified(object sender, IdentifyResultEventArgs e)
    {
        _discoverProxy.IdentifyDone -= OnDeviceIdentified;
        // Success is reported only when identification returns Ok; the discovery result itself is
        // never checked.
        OnFindDevicesDone(e.Status == Status.Ok);
    }
}
