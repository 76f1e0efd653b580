/*
 * Defines the contract for an object that runs a software update over a set of devices. Its
 * members add and clear devices, load an update file, and run Update with optional cancellation
 * and integer progress. While running, it reports through start, finish and per-part
 * ProgressChanged events. CurrentState holds the current HandlerState step.
 */
using DeviceLayerInterface;
using System;
using System.Threading;

namespace SoftwareUpdateInterface
{
    public interface ISoftwareUpdateExecutor
    {
        void SetCancellationToken(CancellationToken token);

        event EventHandler UpdateStarted;

        event EventHandler UpdateFinished;

        event EventHandler<ProgressDetailsEventArgs> ProgressChanged;

        HandlerState CurrentState { get; set; }

        ISoftwareUpdateViewModel ViewModel { get; }

        string GetAcceptedFileTypes { get; }

        bool IsUpdating { get; }

        int UpdateExecutionTryCount { get; }

        /// <summary>
        /// The defaults pass a token that can never be cancelled and no progress sink.
        /// SetCancellationToken is a second way to supply a token.
        /// </summary>
        void Update(CancellationToken cancellationToken = default(CancellationToken), IProgress<int> progress = null);

        void LoadFromFile(string fileName);

        void AddDevice(IDevice device);

        void ClearDevices();

        bool ShowAccessLevelForm();

        /// <summary>
        /// Shows the attempt popup and returns true if aborted, 
        /// or false when the update process may continue.
        /// </summary>
        /// <returns></returns>
        bool ShowAttempt();
    }
}
