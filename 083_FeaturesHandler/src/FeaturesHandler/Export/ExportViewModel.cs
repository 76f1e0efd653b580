/*
 * Keeps a list of export devices and turns their events into two view-model events. Adding or
 * clearing devices, or a device's supported state changing, raises ViewModelChanged. A device's
 * selection changing raises DeviceSelectionChanged. Handlers are attached when a device is added
 * and detached when the list is cleared.
 */
using System;
using System.Collections.Generic;

namespace FeaturesHandler.Export {
    public class ExportViewModel : IExportViewModel {

        public event EventHandler ViewModelChanged;

        public event EventHandler DeviceSelectionChanged;

        private readonly List<IExportDevice> _devices = new List<IExportDevice>();

        /// <summary>
        /// Returns the live list, so callers see later adds and clears.
        /// </summary>
        public IEnumerable<IExportDevice> Devices {
            get { return _devices; }
        }

        public void AddSelectedDevice(IExportDevice dev) {
            // Adding the same device twice attaches its handlers twice, so each of its events then
            // fires here twice.
            _devices.Add(dev);

            dev.SelectedChanged += device_OnSelectedChanged;
            dev.SupportedStateChanged += device_OnSupportedStateChanged;

            NotifyViewModelChanges();
        }

        public void ClearSelectedDevices() {
            foreach (IExportDevice device in _devices) {
                device.SupportedStateChanged -= device_OnSupportedStateChanged;
                device.SelectedChanged -= device_OnSelectedChanged;
            }

            _devices.Clear();

            NotifyViewModelChanges();
        }

        private void device_OnSupportedStateChanged(object sender, EventArgs eventArgs) {
            NotifyViewModelChanges();
        }

        private void device_OnSelectedChanged(object sender, EventArgs args) {
            NotifyDeviceSelectionChanges();
        }

        private void NotifyViewModelChanges() {
            // With no subscribers, nothing is raised.
            if (ViewModelChanged == null) {
                return;
            }

            ViewModelChanged(this, new EventArgs());
        }

        private void NotifyDeviceSelectionChanges() {
            if (DeviceSelectionChanged == null) {
                return;
            }

            DeviceSelectionChanged(this, new EventArgs());
        }
    }
}
