// Stand-in for LibUsbDotNet's device notification API (LibUsbDotNet.DeviceNotify), which is a
// Windows/libusb library not served on NuGet. Only the members EVDARIA calls: no USB device
// notifications reach the program here, so the notifier accepts subscribers and stays silent.
using System;
using LibUsbDotNet.DeviceNotify.Info;

namespace LibUsbDotNet.DeviceNotify
{
    public enum EventType
    {
        DeviceArrival = 0x8000,
        DeviceRemoveComplete = 0x8004
    }

    public interface IDeviceNotifier
    {
        event EventHandler<DeviceNotifyEventArgs> OnDeviceNotify;
    }

    public class DeviceNotifyEventArgs : EventArgs
    {
        public DeviceNotifyEventArgs(EventType eventType, IUsbDeviceNotifyInfo device)
        {
            EventType = eventType;
            Device = device;
        }

        public EventType EventType { get; }

        public IUsbDeviceNotifyInfo Device { get; }
    }

    public static class DeviceNotifier
    {
        public static IDeviceNotifier OpenDeviceNotifier()
        {
            return new LocalDeviceNotifier();
        }
    }

    /// <summary>No USB notifications come from the machine here, so OnDeviceNotify is never raised.</summary>
    public class LocalDeviceNotifier : IDeviceNotifier
    {
        public event EventHandler<DeviceNotifyEventArgs> OnDeviceNotify
        {
            add { }
            remove { }
        }
    }
}

namespace LibUsbDotNet.DeviceNotify.Info
{
    public interface IUsbDeviceNotifyInfo
    {
        int IdVendor { get; }
        int IdProduct { get; }
        string SerialNumber { get; }
        string Name { get; }
    }
}
