/*
 * Defines the states, contracts and delegate for exporting device feature data: each export device
 * tracks its supported and process states and raises events when these or its selection change,
 * while the handler collects devices, runs the export with an optional cancellation token and
 * signals when an action finishes.
 */
using FeaturesHandler.Export.FileHandler;
using FeatureGenerics.ViewModel;
using DeviceLayerInterface;
using FeatureGenerics;
using Path = System.IO.Path;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Languages;
using NetworkLayout;

#nullable enable

namespace FeaturesHandler.Export
{
    /// <summary>
    /// There are five distinct values, 0 to 4, and the rest are aliases; None, Pending and
    /// NoActionPerformed are all 0, which is the value of an uninitialized field, and
    /// ExportCompletedWithError equals Failed.
    /// </summary>
    public enum ExportProcessState
    {
        None,
        Exporting,
        Finished,
        Failed,
        ExportCancelled,
        Pending = None,
        NoActionPerformed = None,
        InExport = Exporting,
        Done = Finished,
        Success = Finished,
        SuccessfullyExported = Finished,
        ExportCompleted = Finished,
        ExportFailed = Failed,
        ExportCompletedWithError = Failed,
    }

    public enum ExportSupportedState
    {
        /// <summary>
        /// None is 0 and the default, and every other alias folds onto either Supported (1) or
        /// NotSupported (2).
        /// </summary>
        None, Supported, NotSupported,
        SupportingUndefined = None,
        Supporting = Supported, ExportSupported = Supported, SupportedAndSelected = Supported,
        NotSupporting = NotSupported, NoExportSupport = NotSupported
    }

    public interface IExportDevice
    {
        event EventHandler ExportStateChanged;
        event EventHandler SupportedStateChanged;
        event EventHandler SelectedChanged;
        DeviceLayerInterface.IDevice Device { get; }
        ExportSupportedState SupportedState { get; set; }
        ExportProcessState ExportState { get; set; }
        bool Initialized { get; }
        bool Selected { get; set; }
        bool DeviceFailed { get; set; }
        IEnumerable<SerializedFeatureItemData> ExportData { get; set; }
        bool IsInUpdateMode { get; }
    }

    public interface IExportHandler
    {
        event EventHandler ActionFinished;
        bool IsExporting { get; }

        /// <summary>
        /// If the token is omitted, default(CancellationToken) is passed, and it can never be
        /// canceled.
        /// </summary>
        void Export(
            UpdateDeviceLabelDelegate updateDeviceLabel,
            CancellationToken cancellationToken = default);

        void AddDevice(DeviceLayerInterface.IDevice device);
        void ClearDevices();
        void ExportClosing();
    }

    public interface IExportViewModel
    {
        event EventHandler ViewModelChanged;
        event EventHandler DeviceSelectionChanged;

        IEnumerable<IExportDevice> Devices { get; }

        void AddSelectedDevice(IExportDevice dev);
        void ClearSelectedDevices();
    }

    public delegate void UpdateDeviceLabelDelegate(string deviceName);
}
