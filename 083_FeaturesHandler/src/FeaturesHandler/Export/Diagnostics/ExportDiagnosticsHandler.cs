/*
 * Exports diagnostics readings from the selected devices one at a time on a background thread,
 * moving each device through a chain of events. Export starts a thread that queues every selected
 * device not yet successfully exported in _devicesToProcess, which is also the lock for all queue
 * access. For the queue head, communication is initialized. Its CommInitializationDone handler
 * obtains a diagnostics data handler and starts a read, and the ReadDone handler turns the values
 * read into SerializedFeatureItemData rows stored on the device. Each completion removes the head
 * and then either starts the next device or ends the run, while a cancellation callback marks the
 * selected unfinished devices as failed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using CommLayer;
using CommLayerInterface;
using FeatureDiagnostics;
using FeatureGenerics;
using FeatureGenerics.ViewModel;
using FeaturesHandler.Export;
using Languages.Resources;
using Utility;
using DevLyrInterface = DeviceLayerInterface;

namespace FeaturesHandler.Export.Diagnostics
{
    /// <summary>
    /// Handles the export of diagnostics data.
    /// </summary>
    public class ExportDiagnosticsHandler : IExportHandler
    {
        #region Private fields

        private readonly IExportViewModel _viewModel;
        private readonly ICommunicationLayer _communicationLayer;
        private readonly ApplicationProfile _applicationProfile;
        /// <summary>
        /// Queue of devices still to export; its first item is the device in progress. It is also
        /// the lock object for every access from the export thread, the device callbacks and the
        /// cancellation callback.
        /// </summary>
        private readonly List<IExportDevice> _devicesToProcess;
        /// <summary>
        /// Rows collected for the current device. A new list is made for each device and handed to
        /// that device's ExportData when it finishes or fails.
        /// </summary>
        private List<SerializedFeatureItemData> _serializedFeatureList;
        /// <summary>
        /// Pairs the device whose diagnostics read is running with its handler, so the ReadDone
        /// handler and cancellation can find it and unsubscribe. It is reset to an empty pair at
        /// the start of each run.
        /// </summary>
        private KeyValuePair<IExportDevice, IDiagnosticsDataHandler> _currentDiagnosticsInfo;
        private UpdateDeviceLabelDelegate _updateDeviceLabel;
        private Thread _exportThread;
        /// <summary>
        /// Set by ExportClosing. SignalTotalFinish then still clears IsExporting but raises no
        /// ActionFinished.
        /// </summary>
        private bool _exportIsClosing;
        private CancellationToken _cancellationToken;
        private CancellationTokenRegistration _cancellationTokenRegistration;

        #endregion

        public ExportDiagnosticsHandler(IExportViewModel model, ICommunicationLayer communicationLayer, ApplicationProfile profile)
        {
            _viewModel = model;
            _communicationLayer = communicationLayer;
            _devicesToProcess = new List<IExportDevice>();
            _applicationProfile = profile;
        }

        #region IExportHandler Members

        /// <summary>
        /// Event triggered when the export of actions is finished.
        /// </summary>
        public event EventHandler ActionFinished;

        /// <summary>
        /// Property which indicates if the export process is running or not.
        /// </summary>
        public bool IsExporting { get; set; }

        /// <summary>
        /// Amount of times that the export process for each device should be retried if it fails.
        /// </summary>        
        public int ActionExecutionTryCount { get; set; }

        /// <summary>
        /// Adds a device to the scope of the export process.
        /// </summary>        
        /// <param name="device">Device which should be added</param>
        public void AddDevice(DevLyrInterface.IDevice device)
        {
            IExportDevice newDevice = new ExportDevice(device);

            // Devices in update mode are not offered for export. Any other device is supported and
            // preselected if it has LED diagnostic subsets, LED diagnostics or legacy diagnostics.
            if (newDevice.IsInUpdateMode)
            {
                // If the device is updating, force the export list to be disabled
                newDevice.SupportedState = ExportSupportedState.NotSupported;
            }
            else
            {
                var hasDiagnosticsSubsets = TabbedFeatureFactory.GetLedDiagnosticsSubsets(device);

                if (hasDiagnosticsSubsets.Any()
                    || TabbedFeatureFactory.HasLedDiagnostics(device)
                    || TabbedFeatureFactory.HasLegacyDiagnostics(device))
                {
                    newDevice.SupportedState = ExportSupportedState.SupportedAndSelected;
                    newDevice.Selected = true;
                }
                else
                {
                    newDevice.SupportedState = ExportSupportedState.NotSupported;
                }
            }

            // Unsupported devices are added too; only devices marked Selected are later exported.
            _viewModel.AddSelectedDevice(newDevice);
        }

        /// <summary>
        /// Clears the list of devices.
        /// </summary>
        public void ClearDevices()
        {
            _viewModel.ClearSelectedDevices();
        }

        /// <summary>
        /// Initiates the export process.
        /// </summary>
        /// <param name="updateDeviceLabel">Delegate that allows to update the UI en each device export process</param>
        /// <param name="cancellationToken">Token to notify when and if the user cancelled the export process</param>
        public void Export(UpdateDeviceLabelDelegate updateDeviceLabel, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The work runs on its own thread, so this call returns at once. The label delegate is
            // stored before Start, so the thread sees it when the first device is reported.
            _exportThread = new Thread(() => Export(cancellationToken)) { Name = "Thread that exports diagnostics" };

            _updateDeviceLabel = updateDeviceLabel;
            _exportThread.Start();
        }

        /// <summary>
        /// Notifies the export process that the associated view is about to close.
        /// </summary>
        public void ExportClosing()
        {
            _exportIsClosing = true;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Runs through the token registration once cancellation is requested, and does nothing if
        /// the queue is empty. Otherwise it detaches the pending communication handler from the
        /// queue head, refills the queue with every selected device not yet successfully exported,
        /// and marks them all failed. It then detaches the running read handler and ends the run
        /// after the lock is released.
        /// </summary>
        private void OnCancelExport()
        {
            bool isExportFinished = false;

            if (_cancellationToken.IsCancellationRequested)
            {
                lock (_devicesToProcess)
                {
                    if (_devicesToProcess.Any())
                    {
                        _devicesToProcess.First().Device.CommInitializationDone -= Export;

                        var selectedDevices = _viewModel.Devices.Where(x => x.Selected).ToList();
                        CopyExportDevices(selectedDevices, _devicesToProcess);

                        foreach (var device in _devicesToProcess)
                        {
                            device.DeviceFailed = true;
                            device.ExportState = ExportProcessState.ExportFailed;
                        }

                        if (_currentDiagnosticsInfo.Value != null)
                        {
                            _currentDiagnosticsInfo.Value.ReadDone -= Export;
                        }

                        isExportFinished = true;
                    }
                }
            }

            if (isExportFinished)
            {
                SignalTotalFinish();
            }
        }

        /// <summary>
        /// Body of the export thread.
        /// </summary>
        private void Export(CancellationToken cancellationToken)
        {
            _cancellationToken = cancellationToken;

            // Only a cancellable token gets a callback. The registration from a previous run is
            // disposed first, so OnCancelExport stays attached only to the current token.
            if (_cancellationToken.CanBeCanceled)
            {
                _cancellationTokenRegistration.Dispose();
                _cancellationTokenRegistration = _cancellationToken.Register(OnCancelExport);
            }

            IsExporting = true;
            var selectedDevices = _viewModel.Devices.Where(x => x.Selected).ToList();
            // Devices exported successfully in an earlier run keep their state and are skipped;
            // all other selected devices are reset to Pending.
            UpdateExportState(selectedDevices.Where(x => x.ExportState != ExportProcessState.SuccessfullyExported), ExportProcessState.Pending);

            _currentDiagnosticsInfo = new KeyValuePair<IExportDevice, IDiagnosticsDataHandler>();

            // If nothing is left to export, or cancellation is already requested, the run ends at
            // once and ActionFinished is raised.
            if (!selectedDevices.Any(x => x.ExportState != ExportProcessState.SuccessfullyExported) || IsCancellationRequested(cancellationToken))
            {
                SignalTotalFinish();
                return;
            }

            // The lock is held while the queue is filled, the first device is started and the
            // queued entries are reset. Callbacks on other threads that take the lock wait until
            // this block ends.
            lock (_devicesToProcess)
            {
                CopyExportDevices(selectedDevices, _devicesToProcess);

                ExportNextDevice();

                // This loop runs after the first device has been started. It sets every queued
                // device, including that one, to NoActionPerformed with no failure flag.
                foreach (var device in _devicesToProcess)
                {
                    device.DeviceFailed = false;
                    device.ExportState = ExportProcessState.NoActionPerformed;
                }
            }
        }

        /// <summary>
        /// Clears the destination and refills it, in source order, with the source devices whose
        /// state is not SuccessfullyExported; that order is the export order.
        /// </summary>
        private void CopyExportDevices(List<IExportDevice> sourceListWithExportDevices, List<IExportDevice> destinationListWithExportDevices)
        {
            destinationListWithExportDevices.Clear();
            destinationListWithExportDevices.AddRange(sourceListWithExportDevices.Where(x => x.ExportState != ExportProcessState.SuccessfullyExported).ToList());
        }

        private bool IsCancellationRequested(CancellationToken cancellationToken)
        {
            return cancellationToken.IsCancellationRequested;
        }

        /// <summary>
        /// Starts the export of the queue head, or does nothing if the queue is empty. The label
        /// reports the device and the number still queued, including itself, so three queued
        /// devices show 3 for the first. Communication is then initialized in read mode, and the
        /// chain continues in the CommInitializationDone handler.
        /// </summary>
        private void ExportNextDevice()
        {
            var currentDevice = GetDeviceToExport();

            if (currentDevice == null)
            {
                return;
            }

            _serializedFeatureList = new List<SerializedFeatureItemData>();

            if (_updateDeviceLabel != null)
            {
                int numberOfDevicesToProcess;

                lock (_devicesToProcess)
                {
                    numberOfDevicesToProcess = _devicesToProcess.Count;
                }

                _updateDeviceLabel.Invoke(string.Format(ExportDiagnosticsHandlerStrings.LocalizedString, string.Format(ExportDiagnosticsHandlerStrings.ExportDeviceStatusLabel, currentDevice.Device.Node.Address, currentDevice.Device.DisplayName, currentDevice.Device.Version), numberOfDevicesToProcess));
            }

            // Subscribing before InitializeCommunication means a completion raised during that
            // call is not missed.
            currentDevice.Device.CommInitializationDone += Export;
            currentDevice.Device.InitializeCommunication(ReadWriteStatus.Read, null, null);
        }

        /// <summary>
        /// Returns the queue head without removing it, or null when the queue is empty. Removal
        /// happens only when a device finishes or fails.
        /// </summary>
        private IExportDevice GetDeviceToExport()
        {
            lock (_devicesToProcess)
            {
                return _devicesToProcess.Any() ? _devicesToProcess.First() : null;
            }
        }

        /// <summary>
        /// Second step, raised when communication with the queue head is ready. It returns early if
        /// the queue has emptied.
        /// </summary>
        private void Export(object sender, StatusEventArgs e)
        {
            var currentDevice = GetDeviceToExport();

            if (currentDevice == null)
            {
                return;
            }

            // Detached so that a later initialization of this device does not re-enter this
            // export.
            currentDevice.Device.CommInitializationDone -= Export;

            // The device layer singleton is pointed at this device's node before the factory is
            // asked for a handler, and the factory receives the singleton rather than the export
            // wrapper.
            var device = DevLayer.DeviceLayer.GetInstance;
            device.SetSelectedDevice(currentDevice.Device.Node);

            var diagnostics = TabbedFeatureFactory.GetDiagnosticsDataHandler(device, _communicationLayer, _applicationProfile);

            // Without a handler, the device is dropped from the queue and marked failed with an
            // empty row list, and the chain moves on.
            if (diagnostics is null)
            {
                lock (_devicesToProcess)
                {
                    _devicesToProcess.Remove(currentDevice);
                }

                currentDevice.DeviceFailed = true;
                currentDevice.ExportState = ExportProcessState.ExportFailed;
                currentDevice.ExportData = _serializedFeatureList;
                ExportNextDeviceOrFinish();
                return;
            }

            // ReadDone continues the chain in the overload that takes ResultEventArgs.
            diagnostics.ReadDone += Export;
            diagnostics.ReadConfiguration();

            _currentDiagnosticsInfo = new KeyValuePair<IExportDevice, IDiagnosticsDataHandler>(currentDevice, diagnostics);
        }

        /// <summary>
        /// Final step for one device: it detaches from the handler, removes the device from the
        /// queue and records the result.
        /// </summary>
        private void Export(object sender, ResultEventArgs e)
        {
            _currentDiagnosticsInfo.Value.ReadDone -= Export;

            var device = _currentDiagnosticsInfo.Key;
            lock (_devicesToProcess)
            {
                _devicesToProcess.Remove(device);
            }

            var diagnosticsHandler = (IDiagnosticsDataHandler)sender;

            // Any result other than False counts as success. The first row is then always the
            // script version, written with the current culture.
            if (e.Success != FeatureGenerics.Success.False)
            {
                device.ExportState = ExportProcessState.SuccessfullyExported;

                _serializedFeatureList.Add(new SerializedFeatureItemData(MultiOneDiagnosticsStrings.DiagnosticsVersion, diagnosticsHandler.ScriptVersion.ToString(System.Globalization.CultureInfo.CurrentCulture), "", null));

                // The value sections are written only when Values is not null, although the loops
                // read three other collections. A successful read with null Values yields only the
                // version row.
                if (_currentDiagnosticsInfo.Value.DiagnosticsViewModel.Values != null)
                {
                    foreach (var value in _currentDiagnosticsInfo.Value.DiagnosticsViewModel.TimeDiagnosticsValues)
                    {
                        string stringValue;

                        if (value.DriverValue.HasValue)
                        {
                            // DriverValue counts seconds and is shown as whole hours and minutes,
                            // with seconds dropped. TotalHours folds days into hours: 90000 s
                            // gives 25 h 0 min, where Hours alone would give 1.
                            var timeSpan = TimeSpan.FromSeconds((uint)value.DriverValue);
                            stringValue = string.Format(MultiOneDiagnosticsStrings.TimeRepresentation, (int)timeSpan.TotalHours, timeSpan.Minutes);
                        }
                        else
                        {
                            stringValue = MultiOneDiagnosticsStrings.Unavailable;
                        }

                        _serializedFeatureList.Add(new SerializedFeatureItemData(value.DisplayName, stringValue, value.DisplayUnit, null));
                    }

                    foreach (var value in _currentDiagnosticsInfo.Value.DiagnosticsViewModel.SingleDiagnosticsValues)
                    {
                        string stringValue;

                        if (!value.DriverValue.HasValue)
                        {
                            stringValue = MultiOneDiagnosticsStrings.Unavailable;
                        }
                        else
                        {
                            // Numbers are written with the invariant culture, unlike the version
                            // row.
                            stringValue = value.DriverValue.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
                        }

                        _serializedFeatureList.Add(new SerializedFeatureItemData(value.DisplayName, stringValue, value.DisplayUnit, null));
                    }

                    foreach (var value in _currentDiagnosticsInfo.Value.DiagnosticsViewModel.BitDiagnosticsValues)
                    {
                        // Bit values get a trailing colon on the name, no unit, and the default
                        // ToString of the value.
                        string name = $"{value.DisplayName}:";
                        string itemValue = value.DriverValue.ToString();

                        _serializedFeatureList.Add(new SerializedFeatureItemData(name, itemValue, "", null));
                    }
                }
            }
            else
            {
                device.ExportState = ExportProcessState.ExportFailed;
            }

            // The row list is stored on the device whether or not the read succeeded; after a
            // failed read it is empty.
            device.ExportData = _serializedFeatureList;

            ExportNextDeviceOrFinish();
        }

        /// <summary>
        /// Starts the next queued device, or ends the run once the queue is empty. The count is
        /// read under the lock, but the next step runs outside it.
        /// </summary>
        private void ExportNextDeviceOrFinish()
        {
            bool hasDevicesLeft;

            lock (_devicesToProcess)
            {
                hasDevicesLeft = _devicesToProcess.Any();
            }

            if (hasDevicesLeft)
            {
                ExportNextDevice();
                return;
            }

            SignalTotalFinish();
        }

        private void UpdateExportState(IEnumerable<IExportDevice> devices, ExportProcessState state)
        {
            foreach (var device in devices)
            {
                device.ExportState = state;
            }
        }

        /// <summary>
        /// Ends a run. IsExporting is always cleared, but ActionFinished is not raised once the
        /// view has announced it is closing.
        /// </summary>
        private void SignalTotalFinish()
        {
            IsExporting = false;

            if (_exportIsClosing)
            {
                return;
            }

            ActionFinished?.Invoke(this, new EventArgs());
        }

        #endregion
    }
}
