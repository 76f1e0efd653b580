/*
 * Abstract base for feature-tab view models that wraps the device layer's selected device. It
 * keeps one feature list per communication type, replaces the current type's list when a device is
 * selected, and raises ViewModelReplaced. Long-running device operations share one pattern:
 * subscribe a one-shot handler on the device, start the operation, and when the device reports
 * back the handler unsubscribes and raises the result again as this view model's own event.
 * Subclasses supply FeatureType and a filter over feature infos.
 */
using System;
using System.Collections.Generic;
using CommLayer;
using CommLayerInterface;
using DeviceLayerInterface;
using FeaturesHandler;
using Utility;

namespace MultiOne.Forms.FeaturesForm
{
    public abstract class FeaturesFormDeviceViewModel
    {
        private readonly IDeviceLayer _devLayer;
        /// <summary>
        /// The constructor fills this with an empty list for every CommType value, so Features
        /// never looks up a missing key; a device selection replaces only the current type's entry.
        /// </summary>
        private readonly Dictionary<CommType, List<IFeatureSettings>> _features;

        internal event EventHandler<DeviceEventArgs> ViewModelReplaced;
        internal event EventHandler<StatusEventArgs> CommInitializationDone;
        internal event EventHandler<StatusEventArgs> CommFinalizationDone;
        /// <summary>
        /// Raised with the initialized device as sender, not this view model.
        /// </summary>
        internal event EventHandler DeviceInitialized;
        internal event EventHandler FinalizeMemorybankWriteDone;

        internal bool DeviceSelected => _devLayer.SelectedDevice != null;

        /// <summary>
        /// Follows CommunicationManager.Instance.CurrentCommType, so the list returned changes when
        /// the communication type changes.
        /// </summary>
        internal List<IFeatureSettings> Features => _features[CommunicationManager.Instance.CurrentCommType];
        /// <summary>
        /// Reads the selected device directly, so a device must be selected.
        /// </summary>
        internal DeviceInitStatus InitStatus => _devLayer.SelectedDevice.InitStatus;
        internal IDevice SelectedDevice => GetSelectedDevice();

        internal abstract FeatureType FeatureType
        {
            get;
        }

        protected FeaturesFormDeviceViewModel(IDeviceLayer deviceLayer)
        {
            _features = new Dictionary<CommType, List<IFeatureSettings>>();
            _devLayer = deviceLayer;

            foreach (var commType in (CommType[]) Enum.GetValues(typeof(CommType)))
            {
                _features[commType] = new List<IFeatureSettings>();
            }

            // Subscribed once for each view model and not removed here, so features are refreshed
            // on every later selection change.
            _devLayer.DeviceSelectedEvent += DeviceSelectedEvent;
        }

        internal bool InitializationRequiresUserAction(out string header, out string text)
        {
            return GetSelectedDevice().InitializationRequiresUserAction(out header, out text);
        }

        internal bool InitializationRequired()
        {
            return GetSelectedDevice().InitializationRequired();
        }

        internal void InitializeCommunication(ReadWriteStatus status, List<ushort> featuresToWrite = null, List<ushort> writableMemoryBanks = null)
        {
            IDevice selectedDevice = GetSelectedDevice();
            // The handler is subscribed before the operation starts so that a completion reported
            // during InitializeCommunication reaches it; the handler then removes itself.
            selectedDevice.CommInitializationDone += SelectedDeviceOnCommInitializationDone;
            selectedDevice.InitializeCommunication(status, featuresToWrite, writableMemoryBanks);
        }

        internal void FinalizeCommunication()
        {
            IDevice selectedDevice = GetSelectedDevice();
            selectedDevice.CommFinalizationDone += SelectedDeviceOnCommFinalizationDone;
            selectedDevice.FinalizeCommunication();
        }

        internal void FinalizeMemorybankWrite()
        {
            IDevice selectedDevice = GetSelectedDevice();
            selectedDevice.FinalizeMemorybankWriteDone += SelectedDeviceFinalizeMemorybankWriteDone;
            selectedDevice.FinalizeMemorybankWrite();
        }

        internal bool FinalizeMemorybankWriteRequired()
        {
            return _devLayer.SelectedDevice.FinalizeMemorybankWriteRequired();
        }

        private void SelectedDeviceFinalizeMemorybankWriteDone(object sender, EventArgs e)
        {
            // Unsubscribes from the device selected at this moment, then relays the event.
            GetSelectedDevice().FinalizeMemorybankWriteDone -= SelectedDeviceFinalizeMemorybankWriteDone;
            InvokeFinalizeWriteMemorybankDone();
        }

        internal bool IsDeviceSelected(DevLayer.Device dev)
        {
            return _devLayer.SelectedDevice == dev;
        }

        internal void ResetSelectedDevice()
        {
            _devLayer.ResetSelectedDevice();
        }

        internal bool AbortInitializationSupported()
        {
            IDevice selectedDevice = GetSelectedDevice();
            return selectedDevice?.AbortInitializationSupported == true;
        }

        internal void AbortInitialization()
        {
            GetSelectedDevice()?.AbortInitialization();
        }

        /// <summary>
        /// Throws NullReferenceException when nothing is selected, so every member that calls it
        /// needs a selected device.
        /// </summary>
        private IDevice GetSelectedDevice()
        {
            var selectedDevice = _devLayer.SelectedDevice;
            if (selectedDevice == null)
            {
                throw new NullReferenceException();
            }
            return selectedDevice;
        }

        private void SelectedDeviceOnCommInitializationDone(object sender, StatusEventArgs eventArgs)
        {
            // A sender that is not a DevLayer.Device throws here, while the initialization handler
            // below returns without action in that case.
            if (!(sender is DevLayer.Device devLayerDevice))
            {
                throw new NullReferenceException();
            }
            devLayerDevice.CommInitializationDone -= SelectedDeviceOnCommInitializationDone;
            InvokeCommInitializationDone(eventArgs);
        }

        private void SelectedDeviceOnCommFinalizationDone(object sender, StatusEventArgs eventArgs)
        {
            if (!(sender is DevLayer.Device devLayerDevice))
            {
                throw new NullReferenceException();
            }
            devLayerDevice.CommFinalizationDone -= SelectedDeviceOnCommFinalizationDone;
            InvokeCommFinalizationDone(eventArgs);
        }

        private void DeviceSelectedEvent(object sender, DeviceEventArgs eventArgs)
        {
            // With a device selected, this subscribes to its initialization and refreshes
            // features, which raises ViewModelReplaced; with none selected, ViewModelReplaced is
            // raised and the stored lists stay as they are.
            if (DeviceSelected)
            {
                _devLayer.SelectedDevice.DeviceInitializedEvent += SelectedDeviceOnDeviceInitializedEvent;
                UpdateFeatures(eventArgs);
            }
            else
            {
                InvokeViewModelReplaced(eventArgs);
            }
        }

        private void UpdateFeatures(DeviceEventArgs e)
        {
            if (DeviceSelected)
            {
                // Only the current type's entry is replaced with the device's own Features list;
                // the lists for the other communication types keep their earlier contents.
                _features[CommunicationManager.Instance.CurrentCommType] = SelectedDevice.Features;
            }
            InvokeViewModelReplaced(e);
        }

        private void SelectedDeviceOnDeviceInitializedEvent(object sender, EventArgs eventArgs)
        {
            if (!(sender is DevLayer.Device devLayerDevice))
            {
                return;
            }
            devLayerDevice.DeviceInitializedEvent -= SelectedDeviceOnDeviceInitializedEvent;
            InvokeDeviceInitialized(devLayerDevice);
        }

        private void InvokeViewModelReplaced(DeviceEventArgs e)
        {
            ViewModelReplaced?.Invoke(this, e);
        }

        private void InvokeCommInitializationDone(StatusEventArgs eventArgs)
        {
            CommInitializationDone?.Invoke(this, eventArgs);
        }

        private void InvokeCommFinalizationDone(StatusEventArgs eventArgs)
        {
            CommFinalizationDone?.Invoke(this, eventArgs);
        }

        private void InvokeDeviceInitialized(DevLayer.Device device)
        {
            DeviceInitialized?.Invoke(device, new EventArgs());
        }

        private void InvokeFinalizeWriteMemorybankDone()
        {
            FinalizeMemorybankWriteDone?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Subclasses return the subset of features that belongs to their tab.
        /// </summary>
        internal abstract List<IFeatureInfo> FilterFeatures(List<IFeatureInfo> features);
    }
}
