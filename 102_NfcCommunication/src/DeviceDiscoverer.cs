using NetworkLayout;
using NfcCommunication;
using Utility;

internal class DeviceDiscoverer : INetworkLayoutObserver
{
    private const int RF_BLOCK_ADDRESS_SECTOR_1 = 32;
    private const int HEADER_VERSION_V1 = 1;
    private readonly INfcReaderSession _adapter;
    private readonly IDeviceProcessor _identification;
    private NetworkLayout.DeviceNode _device;

    internal DeviceDiscoverer(INfcReaderSession adapter, IDeviceProcessor identification)
    {
        _adapter = adapter;
        _identification = identification;
    }

    public void BuildFrom(NetworkLayout.NetworkNode rootNode)
    {
        rootNode.ClearNodes();

        if ((int)rootNode.Type != NumberSource.qx(5))
        {
            throw new System.ArgumentException(Strings.vm);
        }

        if (_adapter.IsAuthenticated() == false)
        {
            this.RaiseOnDiscovered();
            return;
        }

        if (_adapter.IsWritable() == false)
        {
            this.RaiseOnDiscovered();
            return;
        }

        byte[] readData;

        _device = new DeviceNode((NetworkLayout.ProtocolType)NumberSource.qx(5));

        _device.Address = new NullAddress();
        _device.Name = Strings.vv;
        _device.NodeInfo = new NfcNodeInfo();
        _device.MemorybankType = (NetworkLayout.MemorybankType)NumberSource.qx(6);

        NfcCommunication.ResultValue errorCode = _adapter.ReadBlock(NumberSource.qx(RF_BLOCK_ADDRESS_SECTOR_1), out readData);

        if (errorCode == NfcCommunication.ResultValue.OK && readData[NumberSource.qx(4)] == NumberSource.qx(4))
        {
            _device.MemorybankType = (NetworkLayout.MemorybankType)NumberSource.qx(4);
        }

        rootNode.AddNode(_device);

        this.RaiseOnDiscovered();
    }

    public void Identify()
    {
        if (this._device != null)
        {
            this._identification.ProcessDevice(this._device);
        }

        this.RaiseOnIdentified();
    }

    public event System.EventHandler Discovered;

    public event System.EventHandler Identified;

    private void RaiseOnDiscovered()
    {
        System.EventHandler handler = this.Discovered;
        if (handler == null)
        {
            return;
        }

        handler(this, new System.EventArgs());
    }

    private void RaiseOnIdentified()
    {
        System.EventHandler handler = this.Identified;
        if (handler == null)
        {
            return;
        }

        handler(this, new System.EventArgs());
    }
}
