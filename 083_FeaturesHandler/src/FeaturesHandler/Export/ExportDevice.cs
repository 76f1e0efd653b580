/*
 * Wraps one device for export and tracks three independent states: whether it supports export,
 * whether the user selected it, and how far its export has progressed. Each state has its own
 * change event. The export data and the failure flag are plain properties with no events, set and
 * read by callers.
 */
using System;
using System.Collections.Generic;
using DeviceLayerInterface;
using NetworkLayout;
using FeatureGenerics.ViewModel;

namespace FeaturesHandler.Export
{
    public class ExportDevice : IExportDevice
    {
        ExportSupportedState _supportedState;
        ExportProcessState _state;
        private bool _selected;


        public ExportDevice(IDevice dev)
        {
            Device = dev;
        }

        public event EventHandler ExportStateChanged;
        public event EventHandler SupportedStateChanged;
        public event EventHandler SelectedChanged;

        public IDevice Device { get; }

        public ExportSupportedState SupportedState
        {
            get => _supportedState;
            set
            {
                _supportedState = value;
                // Unlike Selected and ExportState, this setter raises its event on every
                // assignment, even when the value is unchanged.
                SupportedStateChangedEvent();
            }
        }

        /// <summary>
        /// True once support has been decided either way; any other enum value counts as not yet
        /// initialized.
        /// </summary>
        public bool Initialized => _supportedState == ExportSupportedState.Supporting || _supportedState == ExportSupportedState.NotSupporting;

        public bool Selected
        {
            get => _selected;
            set
            {
                // The event fires only on a real change, so assigning the same value twice raises
                // it once.
                if (_selected != value)
                {
                    _selected = value;
                    SelectedChangedEvent();
                }
            }
        }

        public ExportProcessState ExportState
        {
            get => _state;
            set
            {
                if (_state != value)
                {
                    _state = value;
                    ExportStateChangedEvent();
                }
            }
        }

        public bool IsInUpdateMode
        {
            get
            {
                // A device whose node is not a DeviceNode always reports false.
                if (Device.Node is DeviceNode deviceNode)
                    return deviceNode.IsInUpdateMode;
                return false;
            }
        }

        public IEnumerable<SerializedFeatureItemData> ExportData { get; set; }
        public bool DeviceFailed { get; set; }

        private void ExportStateChangedEvent()
        {
            // Copying the delegate to a local keeps the null check and the call on the same
            // snapshot of subscribers.
            var handler = ExportStateChanged;
            if (handler == null) return;

            handler(this, new EventArgs());
        }

        private void SupportedStateChangedEvent()
        {
            var handler = SupportedStateChanged;
            if (handler == null) return;

            handler(this, new EventArgs());
        }

        private void SelectedChangedEvent()
        {
            var handler = SelectedChanged;
            if (handler == null) return;

            handler(this, new EventArgs());
        }
    }
}
