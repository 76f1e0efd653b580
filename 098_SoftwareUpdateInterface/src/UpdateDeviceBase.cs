/*
 * Abstract base that holds a device's update data, with members matching IUpdateDevice. Derived
 * classes decide what Initialized returns. Selected and UpdateState raise their events only when
 * the value actually changes. SupportedState raises its event on every assignment, even when the
 * value is the same. ManufCode and RetrievedInformation start populated, while
 * CurrentFirmwareUpdateId, FailedPacketIds and UpdateParams stay null until assigned.
 */
using DeviceLayerInterface;
using System;

namespace SoftwareUpdateInterface
{
    public abstract class UpdateDeviceBase
    {
        public abstract bool Initialized { get; }

        /// <summary>
        /// Starts as a zero-length array rather than null, so its Length can be read before any
        /// code sets it.
        /// </summary>
        public byte[] ManufCode { get; set; } = new byte[0];

        protected UpdateDeviceBase(IDevice dev)
        {
            Device = dev;
            CurrentRunningUpdateMode = 0;
            RetrievedInformation = new UpdateDeviceInformation();
        }
        public event EventHandler UpdateStateChanged;
        public event EventHandler SupportedStateChanged;
        public event EventHandler SelectedChanged;

        public IDevice Device { get; private set; }

        public byte DeviceType { get; set; }
        public byte FamilyType { get; set; }
        public byte SubFamilyType { get; set; }

        UpdateSupportedState _supportedState = UpdateSupportedState.None;
        /// <summary>
        /// Assigning the same value still raises SupportedStateChanged. SoftwareUpdateViewModelData
        /// forwards that as ViewModelChanged, so every set refreshes the listeners.
        /// </summary>
        public UpdateSupportedState SupportedState
        {
            get
            {
                return _supportedState;
            }
            set
            {
                _supportedState = value;
                InvokeSupportedStateChanged();
            }
        }

        bool _selected = false;
        public bool Selected
        {
            get
            {
                return _selected;
            }
            set
            {
                // The guard keeps repeated assignments from raising SelectedChanged, which
                // SoftwareUpdateViewModelData turns into DeviceSelectionChanged.
                if (_selected != value)
                {
                    _selected = value;
                    InvokeSelectedChanged();
                }
            }
        }

        public int CurrentRunningUpdateMode { get; set; }
        public int CurrentFlashNumber { get; set; }

        public byte[] CurrentFirmwareUpdateId { get; set; }

        UpdateProcessState _state = UpdateProcessState.None;
        public UpdateProcessState UpdateState
        {
            get
            {
                return _state;
            }
            set
            {
                // Raises UpdateStateChanged only when the state actually changes. It starts at
                // UpdateProcessState.None.
                if (_state != value)
                {
                    _state = value;
                    InvokeUpdateStateChanged();
                }
            }
        }

        public UpdateDeviceInformation RetrievedInformation { get; set; }

        public bool DeviceFailed { get; set; }
        public byte[] FailedPacketIds { get; set; }

        public UpdateParameters UpdateParams { get; set; }

        /// <summary>
        /// Defaults to None (0) until a failure is recorded.
        /// </summary>
        public UpdateProcessFailureReason UpdateProcessFailureReason { get; set; }

        private void InvokeUpdateStateChanged()
        {
            // All three events are raised synchronously from inside the property setter, before
            // the setter returns.
            UpdateStateChanged?.Invoke(this, new EventArgs());
        }

        private void InvokeSupportedStateChanged()
        {
            SupportedStateChanged?.Invoke(this, new EventArgs());
        }

        private void InvokeSelectedChanged()
        {
            SelectedChanged?.Invoke(this, new EventArgs());
        }
    }
}
