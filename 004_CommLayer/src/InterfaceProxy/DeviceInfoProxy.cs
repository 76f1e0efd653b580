/*
 * Asks the handler that matches a node's type for its software version or device information, and
 * re-raises each answer as this class's own event. Each request looks the handler up anew, stores
 * it in a field shared by both requests, subscribes to the handler's completion event and then
 * starts the request. The completion handler detaches itself from the sender and forwards the
 * values. When the matching handler is not an IDeviceInfo, the event is raised at once with
 * failure values.
 */
using NetworkLayout;
using System;

namespace CommLayer.InterfaceProxy
{
    using CommLayerInterface;

    public class DeviceInfoProxy
    {
        private readonly ICommunicationManager _commManager;
        private IDeviceInfo _deviceInfo;

        public DeviceInfoProxy(ICommunicationManager commManager)
        {
            _commManager = commManager;
        }

        /// <summary> SwVersionReturned </summary>
        public event EventHandler<StringEventArgs> SwVersionReturned;

        public void GetSoftwareVersion(NetworkNode node)
        {
            _deviceInfo = _commManager.GetCommunicationHandler(ProtocolConverter.ToCommType(node.Type)) as IDeviceInfo;
            if (_deviceInfo == null)
            {
                // Failure is reported synchronously with an empty version, so callers get an event
                // even when no handler exists.
                OnSwVersionReturned(string.Empty, false);
                return;
            }

            _deviceInfo.SwVersionReturned += OnGetSwVersionDone;
            _deviceInfo.GetSoftwareVersion(node);
        }

        private void OnGetSwVersionDone(object sender, StringEventArgs args)
        {
            if (sender is IDeviceInfo daliSettings)
            {
                // Unsubscribes from the sender rather than from the _deviceInfo field, which a
                // later request may already have replaced.
                daliSettings.SwVersionReturned -= OnGetSwVersionDone;
                OnSwVersionReturned(args.Value, args.Result);
            }
        }

        private void OnSwVersionReturned(string version, bool result)
        {
            SwVersionReturned?.Invoke(this, new StringEventArgs(version, result));
        }

        /// <summary> DeviceInfoReturned </summary>
        public event EventHandler<DeviceInfoEventArgs> DeviceInfoReturned;

        public void GetDeviceInfo(NetworkNode node)
        {
            _deviceInfo = _commManager.GetCommunicationHandler(ProtocolConverter.ToCommType(node.Type)) as IDeviceInfo;
            if (_deviceInfo == null)
            {
                // This is the same fallback as the version path, using NO_INFORMATION and an empty
                // model identifier.
                OnDeviceInfoReturned(NetworkLayout.DeviceInfo.NO_INFORMATION, false, string.Empty);
                return;
            }

            _deviceInfo.DeviceInfoReturned += OnGetDeviceInfoDone;
            _deviceInfo.GetDeviceInfo(node);
        }

        private void OnGetDeviceInfoDone(object sender, DeviceInfoEventArgs args)
        {
            if (sender is IDeviceInfo daliSettings)
            {
                daliSettings.DeviceInfoReturned -= OnGetDeviceInfoDone;
                OnDeviceInfoReturned(args.Type, args.Result, args.ModelIdentifier);
            }
        }

        private void OnDeviceInfoReturned(NetworkLayout.DeviceInfo deviceInfo, bool result, string modelIdentifier)
        {
            DeviceInfoReturned?.Invoke(this, new DeviceInfoEventArgs(deviceInfo, result, modelIdentifier));
        }
    }
}
