/*
 * Holds the update screen's data as a FeatureViewModel: a device list, a file-details dictionary
 * and a validity flag. It raises ViewModelChanged when these change or when a held device's
 * supported state changes. It raises DeviceSelectionChanged when a held device's Selected flag
 * flips. Clone and Copy share the device list and dictionary by reference instead of duplicating
 * them. Copy moves this model's device handlers from its old list to the new one. The parameter
 * dictionary is always empty.
 */
using System;
using System.Collections.Generic;
using NetworkLayout;
using FeatureGenerics.ViewModel;

namespace SoftwareUpdateInterface
{
    public class SoftwareUpdateViewModelData : FeatureViewModel
    {
        /// <summary>
        /// Never null after construction. After Clone or Copy, several models refer to the same
        /// list instance, so adding to or clearing it through one model changes it for all of them.
        /// </summary>
        private List<IUpdateDevice> _devices;
        private Dictionary<string, string> _updateFileDetails;
        private bool _updateValid;

        public event EventHandler ViewModelChanged;

        public event EventHandler DeviceSelectionChanged;

        public SoftwareUpdateViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            // do not use SubscribeEvents, because of virtual call
            InitializeParameterDictionary();

            _devices = new List<IUpdateDevice>();
            _updateFileDetails = new Dictionary<string, string>();
            _updateValid = false;
        }

        /// <summary>
        /// Used only by Clone. The clone shares the source's device list and dictionary, and it
        /// attaches no device handlers. Because of that, device state or selection changes raise no
        /// events on the clone. Only the three backing fields are carried over here.
        /// Auto-properties such as NumberOfAttempts or DeviceInProgress are not set.
        /// </summary>
        private SoftwareUpdateViewModelData(SoftwareUpdateViewModelData model)
            : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            InitializeParameterDictionary();

            _devices = model._devices;
            _updateFileDetails = model._updateFileDetails;
            _updateValid = model._updateValid;

            // The base keyword calls FeatureViewModel.Copy directly, so this class's Copy
            // override, with its handler swapping and event, does not run here.
            base.Copy(model);
        }

        /// <summary>
        /// Defaults to 0, ReadStatusRegister, until it is assigned. Assigning it raises no event.
        /// </summary>
        public SoftwareUpdateState SoftwareUpdateState { get; set; }

        public int NumberOfAttempts { get; set; }

        /// <summary>
        /// Null until assigned. Changing this, BroadCastNode, NumberOfAttempts or DeviceInProgress
        /// raises no event.
        /// </summary>
        public Dictionary<int, string> UpdateParts { get; set; }

        public NetworkNode BroadCastNode { get; set; }

        public IEnumerable<IUpdateDevice> Devices { get { return _devices; } }

        public IUpdateDevice DeviceInProgress { get; set; }

        public Dictionary<string, string> UpdateFileDetails
        {
            get
            {
                return _updateFileDetails;
            }
            set
            {
                // This compares references. Changing the current dictionary's contents in place,
                // or assigning the same instance again, raises no ViewModelChanged.
                if (_updateFileDetails != value)
                {
                    _updateFileDetails = value;
                    InvokeViewModelChanged();
                }
            }
        }

        public bool UpdateValid
        {
            get
            {
                return _updateValid;
            }
            set
            {
                if (_updateValid != value)
                {
                    _updateValid = value;
                    InvokeViewModelChanged();
                }
            }
        }

        /// <summary>
        /// There is no null or duplicate check. A device added twice is listed twice, and each of
        /// its events then fires this model's handler twice. A null device is added to the list
        /// first, and then the subscription throws a NullReferenceException, which leaves the null
        /// in the list.
        /// </summary>
        public void AddSelectedDevice(IUpdateDevice dev)
        {
            _devices.Add(dev);
            dev.SupportedStateChanged += OnDeviceSupportedStateChanged;
            dev.SelectedChanged += OnDeviceSelectedChanged;
            InvokeViewModelChanged();
        }

        public void ClearSelectedDevices()
        {
            // Handlers are removed once per list entry before the list is cleared, so removed
            // devices stop raising events here. Duplicate entries lose both of their
            // subscriptions.
            _devices.ForEach(device =>
            {
                device.SupportedStateChanged -= OnDeviceSupportedStateChanged;
                device.SelectedChanged -= OnDeviceSelectedChanged;
            });
            _devices.Clear();
            InvokeViewModelChanged();
        }
        public override object Clone()
        {
            return new SoftwareUpdateViewModelData(this);
        }

        public override void Copy(FeatureViewModel model)
        {
            // This throws an InvalidCastException if the model is not a
            // SoftwareUpdateViewModelData.
            var s = (SoftwareUpdateViewModelData)model;

            // Detaching from the old devices first stops them from raising this model's events
            // after the list is replaced.
            _devices.ForEach(device =>
            {
                device.SupportedStateChanged -= OnDeviceSupportedStateChanged;
                device.SelectedChanged -= OnDeviceSelectedChanged;
            });
            // From here on, both models share one list, and the source keeps its own handlers on
            // the same devices.
            _devices = s._devices;
            _devices.ForEach(device =>
            {
                device.SupportedStateChanged += OnDeviceSupportedStateChanged;
                device.SelectedChanged += OnDeviceSelectedChanged;
            });
            _updateFileDetails = s._updateFileDetails;
            _updateValid = s._updateValid;

            base.Copy(model);

            // The event fires once, after all fields and the base data have been replaced, so
            // listeners see the complete new state.
            InvokeViewModelChanged();
        }

        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            if (other is SoftwareUpdateViewModelData o)
            {
                return EqualsWithParams(o, compareEnable, compareConfiguration);
            }

            return false;
        }

        /// <summary>
        /// Sealed, so the constructors' call to this method cannot dispatch to a subclass override
        /// that runs before the subclass is constructed.
        /// </summary>
        public sealed override void InitializeParameterDictionary()
        {
            Parameters = new Dictionary<string, Parameter>();
        }

        private void OnDeviceSupportedStateChanged(object sender, EventArgs eventArgs)
        {
            InvokeViewModelChanged();
        }

        private void OnDeviceSelectedChanged(object sender, EventArgs args)
        {
            InvokeDeviceSelectionChanged();
        }

        private void InvokeViewModelChanged()
        {
            // Handlers run synchronously on the thread that changed the value. With no
            // subscribers, this does nothing.
            ViewModelChanged?.Invoke(this, new EventArgs());
        }

        private void InvokeDeviceSelectionChanged()
        {
            DeviceSelectionChanged?.Invoke(this, new EventArgs());
        }
    }
}
