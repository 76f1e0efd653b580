/*
 * Exports a set of devices one after another on a background thread by reading each device's
 * features and collecting their serialized data. Export starts the thread, which queues the
 * selected devices not yet exported and opens communication with the first one. The
 * communication-done event builds one master handler per feature, and each handler's ActionDone
 * event appends its serialized models, then starts the next handler or, after the last one, the
 * next device. Control moves forward only through these event callbacks, so the queue, the current
 * handler node and the device under process are shared state that each step reads and advances.
 * When the queue empties or the cancellation token fires, FinishExport raises ActionFinished
 * unless ExportClosing was called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using FeaturesHandler.MasterFeatureHandler;
using FeaturesHandler.FeatureFactories;
using DatabaseHandler.EcoFactoryLink;
using FeatureGenerics;
using FeatureGenerics.ViewModel;
using DevLayer;
using DeviceLayerInterface;
using CommLayerInterface;
using System.ComponentModel;
using Utility;
using System.Runtime.CompilerServices;

namespace FeaturesHandler.Export.Feature
{
    public class ExportFeatureHandler : IExportHandler
    {
        #region Private members

        private readonly IExportViewModel _viewModel;
        private readonly ApplicationProfile _applicationProfile;
        private readonly ICloudDatabaseHandler _cloudDbHandler;
        /// <summary>
        /// Node of _featuresToRead whose handler is reading now; its Next gives the handler that
        /// runs after it finishes.
        /// </summary>
        private LinkedListNode<IMasterFeatureHandler> _currentFeatureHandler;
        private UpdateDeviceLabelDelegate _updateDeviceLabel;
        private Thread _exportThread;
        /// <summary>
        /// Queue of devices still to export; its first item is the device under process, removed
        /// once all its handlers are done.
        /// </summary>
        private List<IExportDevice> _devicesToProcess;
        /// <summary>
        /// Only ExportClosing writes this, and only to true, so once set no later FinishExport
        /// raises ActionFinished.
        /// </summary>
        private bool _exportIsClosing;
        private CancellationToken _cancellationToken;
        private CancellationTokenRegistration _cancellationRegistration;
        private IExportDevice _deviceUnderProcess;
        /// <summary>
        /// Serialized data of the device under process, recreated for each device and handed to its
        /// ExportData after its last handler.
        /// </summary>
        private List<SerializedFeatureItemData> _serializedFeatureList;
        /// <summary>
        /// Master handlers of the device under process, rebuilt in each communication callback.
        /// </summary>
        private readonly LinkedList<IMasterFeatureHandler> _featuresToRead = new LinkedList<IMasterFeatureHandler>();

        #endregion

        #region Ctor

        public ExportFeatureHandler(IExportViewModel model, ApplicationProfile profile, ICloudDatabaseHandler cloudDbHandler)
        {
            _viewModel = model;
            _cloudDbHandler = cloudDbHandler;
            _applicationProfile = profile;
        }

        #endregion

        #region IExportHandler Members
        public event EventHandler ActionFinished;



        public bool IsExporting { get; set; }



        public int ActionExecutionTryCount { get; set; }



        /// <summary>
        /// A device in update mode is listed but marked as not supporting export and left
        /// unselected; any other device is marked supported and preselected, so a plain run exports
        /// it.
        /// </summary>
        public void AddDevice(IDevice device)
        {
            var exportDevice = new ExportDevice(device);
            if (exportDevice.IsInUpdateMode)
            {
                exportDevice.SupportedState = ExportSupportedState.NoExportSupport;
            }
            else
            {
                exportDevice.SupportedState = ExportSupportedState.ExportSupported;
                exportDevice.Selected = true;
            }
            _viewModel.AddSelectedDevice(exportDevice);
        }



        public void ClearDevices()
        {
            _viewModel.ClearSelectedDevices();
        }



        /// <summary>
        /// Returns right after starting the thread; completion is reported only through
        /// ActionFinished, and the stored label delegate later gets one progress message per
        /// device.
        /// </summary>
        public void Export(UpdateDeviceLabelDelegate updateDeviceLabel, CancellationToken cancellationToken)
        {
            _updateDeviceLabel = updateDeviceLabel;
            _exportThread = new Thread(() => ExportThreadMethod(cancellationToken)) { Name = "Export Thread" };
            _exportThread.Start();
        }



        public void ExportClosing()
        {
            _exportIsClosing = true;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Runs from the token registration, so it runs on the thread that calls Cancel, or at once
        /// inside Register if the token is already cancelled.
        /// </summary>
        private void ExportWasCancelled()
        {
            if (_cancellationToken.IsCancellationRequested)
            {
                // Detaches the pending communication callback so a device that finishes
                // initializing later does not start reading features.
                if (_deviceUnderProcess != null)
                {
                    _deviceUnderProcess.Device.CommInitializationDone -= OnInitializeCommunicationStatusChanged;
                }

                // Rebuilds the queue from the view model, taking every selected device not yet
                // ExportCompleted; each is marked failed with ExportCompletedWithError, so a
                // device that was mid-read or still waiting ends as an error.
                _devicesToProcess = _viewModel.Devices.Where(x => x.Selected).ToList().Where(x => x.ExportState != ExportProcessState.ExportCompleted).ToList();

                foreach (var device in _devicesToProcess)
                {
                    device.DeviceFailed = true;
                    device.ExportState = ExportProcessState.ExportCompletedWithError;
                }

                // Detaches every handler of the current device so no later ActionDone advances the
                // queue after the export is reported finished.
                foreach (var feature in _featuresToRead)
                {
                    foreach (var featureInfo in feature.FeatureInfos)
                    {
                        feature.ActionDone -= OnActionDone;
                        feature.RemoveDataHandlerFacadeEvents(featureInfo);
                    }
                }

                FinishExport();
            }
        }



        private void ExportThreadMethod(CancellationToken cancellationToken)
        {
            _cancellationToken = cancellationToken;

            // At the start of a new task, already check if the cancellation token has been cancelled
            if (_cancellationToken.CanBeCanceled)
            {
                // Disposing the default registration on a first run does nothing; on later runs it
                // drops the previous token's callback so only the current token triggers
                // ExportWasCancelled.
                _cancellationRegistration.Dispose();
                _cancellationRegistration = _cancellationToken.Register(ExportWasCancelled);
            }

            IsExporting = true;

            var selectedDevices = _viewModel.Devices.Where(x => x.Selected).ToList();
            // Only selected devices not yet exported are marked InExport, so the ExportCompleted
            // filter below skips the devices an earlier run already exported.
            SetExportState(selectedDevices.Where(x => x.ExportState != ExportProcessState.ExportCompleted), ExportProcessState.InExport);

            if (selectedDevices.Any(x => x.ExportState != ExportProcessState.ExportCompleted))
            {
                _devicesToProcess = selectedDevices.Where(x => x.ExportState != ExportProcessState.ExportCompleted).ToList();

                // The states are set before the first device's communication starts, so a callback
                // that finishes quickly does not have its state overwritten.
                foreach (var device in _devicesToProcess)
                {
                    // Every queued device starts as ExportCancelled with DeviceFailed cleared;
                    // only finishing its last handler moves it to ExportCompleted or keeps
                    // ExportCompletedWithError.
                    device.DeviceFailed = false;
                    device.ExportState = ExportProcessState.ExportCancelled;
                }
                InitializeCommunicationForNextDevice();
            }
            else
            {
                // Every selected device is already exported, so no device is contacted and
                // ActionFinished is raised at once.
                FinishExport();
            }
        }



        private void InitializeCommunicationForNextDevice()
        {
            // Callers only get here with a non-empty queue; on an empty one it does nothing and no
            // ActionFinished is raised.
            if (_devicesToProcess.Any())
            {
                _deviceUnderProcess = _devicesToProcess.First();

                _serializedFeatureList = new List<SerializedFeatureItemData>();

                // The message gets the device's address, display name and version joined by
                // dashes, and the number of devices left including this one; with three queued
                // devices the first message shows 3.
                if (_updateDeviceLabel != null) _updateDeviceLabel(string.Format(ExportFeatureHandlerStrings.LocalizedMessageSix, string.Format("{0} - {1} - {2}", _deviceUnderProcess.Device.Node.Address, _deviceUnderProcess.Device.DisplayName, _deviceUnderProcess.Device.Version), _devicesToProcess.Count));

                // Subscribing before InitializeCommunication keeps a callback raised during that
                // call from being missed; the handler unsubscribes itself, so each device triggers
                // it once.
                _deviceUnderProcess.Device.CommInitializationDone += OnInitializeCommunicationStatusChanged;
                _deviceUnderProcess.Device.InitializeCommunication(ReadWriteStatus.PartlySucceeded);
            }
        }



        /// <summary>
        /// The event's status argument is not read, so feature reading starts whatever the
        /// communication outcome.
        /// </summary>
        private void OnInitializeCommunicationStatusChanged(object sender, CommLayerInterface.StatusEventArgs e)
        {
            _deviceUnderProcess.Device.CommInitializationDone -= OnInitializeCommunicationStatusChanged;

            var devLayer = DeviceLayer.GetInstance;
            devLayer.SetSelectedDevice(_deviceUnderProcess.Device.Node);

            // Drops the previous device's handlers so the list holds only this device's ones.
            _featuresToRead.Clear();

            var featureFactory = FeatureFactoryFactory.GetFeatureFactory(_applicationProfile);
            var featureInfos = featureFactory.InitializeFeatures(_deviceUnderProcess.Device.Features, _deviceUnderProcess.Device);

            foreach (var feature in featureInfos)
            {
                // EcoFactoryLink gets no handler; every other feature gets its own master handler
                // built from that single feature with the full list passed along, and a null
                // result skips the feature.
                if (feature.Feature.FeatureId != Utility.FeatureSet.EcoFactoryLink.FeatureId)
                {
                    IMasterFeatureHandler featureHandler = MasterFeatureHandlerFactory.CreateMasterFeatureHandler(new List<IFeatureInfo>() { feature }, featureInfos);
                    if (featureHandler != null)
                    {
                        _featuresToRead.AddLast(featureHandler);
                    }
                }
            }

            IFeaturesHandlerInitializers featureHandlerInitializers = new FeaturesHandlerInitializers();
            // View models and data handlers are set up only for features that received a handler.
            featureHandlerInitializers.InitViewModelsAndDataHandlers(_deviceUnderProcess.Device, _featuresToRead.SelectMany(f => f.FeatureInfos).ToList(), _cloudDbHandler);

            // RemoveEvents unsubscribes before subscribing, so calling it once per feature info
            // still leaves one ActionDone subscription per handler.
            foreach (var featureHandler in _featuresToRead)
            {
                foreach (var featureInfo in featureHandler.FeatureInfos)
                {
                    RemoveEvents(featureHandler, featureInfo);
                }
            }
            
            // Only the first handler is started here; each later one is started from OnActionDone
            // through UpdateNextFeatureDataHandler, so handlers read one at a time in list order.
            var featureHandlerNode = _featuresToRead.First;
            if (featureHandlerNode != null)
            {
                UpdateFeatureHandler(featureHandlerNode);
            }
            else
            {
                //No features to read. Finish exporting this device.
                if (_deviceUnderProcess.ExportState != ExportProcessState.ExportCompletedWithError)
                {
                    _deviceUnderProcess.ExportState = ExportProcessState.ExportCompleted;
                }
                _devicesToProcess.Remove(_deviceUnderProcess);
                if (_devicesToProcess.Any())
                {
                    InitializeCommunicationForNextDevice();
                    return;
                }
                IsExporting = false;
                FinishExport();
            }
        }


        private void RemoveEvents(IMasterFeatureHandler masterFeatureHandler, IFeatureInfo featureInfo)
        {
            masterFeatureHandler.ActionDone -= OnActionDone;
            masterFeatureHandler.ActionDone += OnActionDone;
            masterFeatureHandler.SetDataHandlerFacadeEvents(featureInfo);
        }


        private void UpdateFeatureHandler(LinkedListNode<IMasterFeatureHandler> featureHandler)
        {
            _currentFeatureHandler = featureHandler;
            // The handler reports its end through ActionDone, which leads to OnActionDone and then
            // to the next step.
            featureHandler.Value.HandleFeatureInfos(ReadWriteStatus.PartlySucceeded, false, false, false, false);
        }



        private void UpdateNextFeatureDataHandler()
        {
            // A null Next means the handler that just finished was this device's last one.
            var nextFeatureHandler = _currentFeatureHandler.Next;

            // Check if this was the last feature handler of this device
            if (nextFeatureHandler == null)
            {
                var exportState = _deviceUnderProcess.ExportState;
                if (exportState != ExportProcessState.ExportCompletedWithError)
                {
                    _deviceUnderProcess.ExportState = ExportProcessState.ExportCompleted;
                }
                    
                // The list holds the serialized models of every handler of this device, in reading
                // order.
                _deviceUnderProcess.ExportData = _serializedFeatureList;
                _devicesToProcess.Remove(_deviceUnderProcess);
            }

            // There is no next device in this selection which needs to be exported
            if (!_devicesToProcess.Any())
            {
                IsExporting = false;
                FinishExport();
                return;
            }

            // Read next feature handler
            if (nextFeatureHandler != null)
            {
                UpdateFeatureHandler(nextFeatureHandler);
            }
            else
            {
                // Go to next device
                InitializeCommunicationForNextDevice();
            }
        }



        private void OnActionDone(object sender, MasterFeatureHandlerResultEventArgs e)
        {
            // Ignores an ActionDone raised before any handler has been started by this instance.
            if (_currentFeatureHandler == null)
            {
                return;
            }

            // Detaches the data handler events of the handler that was reading, so its infos raise
            // nothing more while the next one reads.
            foreach (var currentFeatureInfo in _currentFeatureHandler.Value.FeatureInfos)
            {
                _currentFeatureHandler.Value.RemoveDataHandlerFacadeEvents(currentFeatureInfo);
            }

            var featureHandler = (IMasterFeatureHandler)sender;
            foreach (var featureInfo in featureHandler.FeatureInfos)
            {
                // The check looks at all results, not at this info, so one failed result marks the
                // device with ExportCompletedWithError unless the info belongs to EcoFactoryLink;
                // for example results True and False mark the error, and the model is still
                // serialized either way.
                if (e.ResultEventArgs.Any(r => r.Success == FeatureGenerics.Success.False))
                {
                    if (featureInfo.ScriptHandler.FeatureId != Utility.FeatureSet.EcoFactoryLink.FeatureId)
                    {
                        _deviceUnderProcess.ExportState = ExportProcessState.ExportCompletedWithError;
                    }
                }

                _serializedFeatureList.AddRange(featureInfo.ScriptHandler.Model.Serialize());
            }

            UpdateNextFeatureDataHandler();
        }



        /// <summary>
        /// Sets only the given export state on each device. It does not
        /// close any connection.
        /// </summary>
        private void SetExportState(IEnumerable<IExportDevice> devices, ExportProcessState state)
        {
            foreach (var device in devices)
            {
                device.ExportState = state;
            }
        }



        private void FinishExport()
        {
            IsExporting = false;
            if (!_exportIsClosing)
            {
                // With no subscribers the null-conditional call raises nothing.
                ActionFinished?.Invoke(this, new EventArgs());
            }
        }

        #endregion
    }
}
