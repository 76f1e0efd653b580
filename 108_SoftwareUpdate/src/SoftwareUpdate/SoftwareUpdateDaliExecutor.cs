/*
 * Loads a firmware update file, checks it and parses it into tagged records, then updates a set of
 * devices on background threads. Each added device is first initialized on a worker thread: a
 * login, then a read of its update parameters and status. Update then runs on a second thread in
 * four phases: prepare, packet transfer, verification and switch. Each step sends one write, read
 * or login through the data handler or the ORP strategy, then waits on the shared _waitPulse,
 * which the feature and password event handlers pulse when a reply arrives.
 * ViewModel.DeviceInProgress and ViewModel.SoftwareUpdateState tell those handlers which device
 * and which step a reply belongs to, so only one device request is outstanding at a time. Devices
 * that fail are retried up to ViewModel.NumberOfAttempts times, and progress is reported through
 * ProgressChanged and an optional IProgress<int>.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using CommLayer;
using CommLayerInterface;
using DeviceLayerInterface;
using SecurityInterface;
using SoftwareUpdateInterface;
using FeatureSoftwareUpdateDali;
using System;
using System.Linq;
using System.Threading;
using FeatureGenerics.Scripts;
using Utility;

namespace SoftwareUpdate
{
	/// <summary>
	/// One instance holds one loaded file and one stored cancellation token, and both worker
	/// threads use them.
	/// </summary>
	public class SoftwareUpdateDaliExecutor : ISoftwareUpdateExecutor
	{
		#region Public members
		public event EventHandler UpdateStarted;
		public event EventHandler UpdateFinished;
		public event EventHandler<ProgressDetailsEventArgs> ProgressChanged;

		/// <summary>
		/// Replaces the stored token that IsUpdating, the initialization loop, the per-device loops
		/// and OnCancelationTokenCanceled check; the token passed to Update is separate and is what
		/// the update retry loops check.
		/// </summary>
		public void SetCancellationToken(CancellationToken token)
		{
			_cancellationToken = token;
		}

        public SoftwareUpdateDaliExecutor(ISoftwareUpdateViewModel model, SoftwareUpdateDaliDataHandler dataHandler, IOrpStrategy orpStrategy, CancellationToken cancellationToken)
		{
			ViewModel = model;
			_dataHandler = dataHandler;
			_orpStrategy = orpStrategy;
            SetCancellationToken(cancellationToken);
		}

		public ISoftwareUpdateViewModel ViewModel { get; }

		/// <summary>
		/// Returns false in AppReady and UpdateFinished; in any other state it is true until the
		/// stored token, not the one given to Update, is cancelled.
		/// </summary>
		public bool IsUpdating
		{
			get
			{
				var state = CurrentState;
				if (state == HandlerState.AppReady || state == HandlerState.UpdateFinished)
				{
					return false;
				}

				return !_cancellationToken.IsCancellationRequested;
			}
		}

		public string GetAcceptedFileTypes
		{
			get { return ResourceStringTable.LookupString(23001); }
		}

		public int UpdateExecutionTryCount { get; private set; }

		public UuFileFormat Details { get; set; }

        public HandlerState CurrentState
		{
			get
			{
				return _currentState;
			}
			// Every state change resets the progress to 0 and raises ProgressChanged, so each new
			// phase starts at 0%.
			set
			{
				_currentState = value;
				_currentProgress = 0;
				OnProgressChanged();
			}
		}
		#endregion

		#region Public methods

		/// <summary>
		/// Returns at once and the update runs on a new thread; _updateProgress is assigned before
		/// Start, so the thread sees the caller's progress sink.
		/// </summary>
		public void Update(CancellationToken cancellationToken  = default(CancellationToken), IProgress<int> progress = null)
		{
			var thread = new Thread(() => UpdateThreadMethod(cancellationToken))
			{ Name = ResourceStringTable.LookupString(22998) };
			_updateProgress = progress;
			thread.Start();
        }

		/// <summary>
		/// Any failure, including an out-of-order tag, a truncated file or a missing required tag,
		/// ends in ResetUpdateFileDetails and an InvalidOperationException with no inner exception;
		/// Details changes only on success, but _fileData already holds the new bytes.
		/// </summary>
		public void LoadFromFile(string fileName)
		{
			try
			{
				using (var fs = new FileStream(fileName, FileMode.Open))
				{
					var length = (int)fs.Length;
					_fileData = new byte[length];
					fs.Read(_fileData, 0, length);
				}
				CheckFileResults();
				RetrieveUpdateFileDetails();
				if (!ViewModel.UpdateValid)
				{
					// This throw is caught by the catch below, so an invalid file also gets its
					// details reset.
					throw new InvalidOperationException();
				}

				Details = _uuFileFormat;
			}
			catch(Exception)
			{
				ResetUpdateFileDetails();
				throw new InvalidOperationException();
			}
		}

		/// <summary>
		/// Wraps the device, adds it to the view model's selection and queues it for background
		/// initialization.
		/// </summary>
		public void AddDevice(IDevice device)
		{
			IUpdateDevice updateDevice = new SoftwareUpdateDaliDevice(device);
			ViewModel.AddSelectedDevice(updateDevice);
			InitializeDevice(updateDevice);
		}

		public void ClearDevices()
		{
			ViewModel.ClearSelectedDevices();
		}

		public bool ShowAccessLevelForm()
		{
			return true;
		}

		/// <summary>
		/// False only when exactly one update try has been counted; before any update (count 0) or
		/// after a retry (2 or more) it returns true.
		/// </summary>
		public bool ShowAttempt()
		{
            return UpdateExecutionTryCount != 1;
		}

		/// <summary>
		/// The device is queued under the list lock, and a worker is created only when none is
		/// running. _threadStarted is set inside that lock, so two callers adding devices at once
		/// start one thread.
		/// </summary>
		public void InitializeDevice(IUpdateDevice device)
		{
			device.SupportedState = UpdateSupportedState.NotInitialized;
			lock (_devicesToInitialize)
			{
				_devicesToInitialize.Add(device);

				if (!_threadStarted)
				{
					CreateInitializeThread();
				}
			}
		}
		#endregion

		#region Private members
		private void CreateInitializeThread()
		{
			var thread = new Thread(InitializeThreadMethod) { Name = ResourceStringTable.LookupString(22833) };
			thread.Start();
			// Set after Start but still under the caller's lock on _devicesToInitialize.
			_threadStarted = true;
		}

		/// <summary>
		/// Takes queued devices one at a time in insertion order. For each, PerformLogin leads to
		/// HandlePassWordSet, then a ReadyToRead read answered in CheckUpdateParamsReceivedData,
		/// then ReadUpdateFeatureSet, which writes the identity and reads the status register, and
		/// finally ReadCommandStatus, which pulses. A failure at any step pulses from its handler
		/// instead. The loop ends when the queue is empty or the stored token is cancelled.
		/// </summary>
		private void InitializeThreadMethod()
		{
            if (_cancellationToken.CanBeCanceled)
            {
                // Disposing the previous registration first keeps one cancellation callback
                // registered at a time.
                _cancellationRegistration.Dispose();
                _cancellationRegistration = _cancellationToken.Register(OnCancelationTokenCanceled);
            }
			// The handlers stay subscribed only while this loop runs, so replies that arrive
			// during an update are not handled as initialization replies.
			_orpStrategy.PasswordSet += HandlePassWordSet;
			_dataHandler.Script.FeatureReceived += CheckUpdateParamsReceivedData;
			while (!_cancellationToken.IsCancellationRequested)
			{
				lock (_devicesToInitialize)
				{
					if (_devicesToInitialize.Any())
					{
						ViewModel.DeviceInProgress = _devicesToInitialize.First();
						_devicesToInitialize.Remove(ViewModel.DeviceInProgress);
					}
					else
					{
						break;
					}
				}

				ViewModel.DeviceInProgress.SupportedState = UpdateSupportedState.Initializing;
				PerformLogin();
				_waitPulse.Wait();
			}
			_orpStrategy.PasswordSet -= HandlePassWordSet;
			_dataHandler.Script.FeatureReceived -= CheckUpdateParamsReceivedData;
            _cancellationRegistration.Dispose();
			_threadStarted = false;
		}

		/// <summary>
		/// Works on a snapshot of the selected devices. Devices still failed after the start phase
		/// are dropped before programming, and the try count is reset so ShowAttempt reflects this
		/// run only.
		/// </summary>
		private void UpdateThreadMethod(CancellationToken cancellationToken = default(CancellationToken))
		{
			RegisterCancellation(cancellationToken);
			var devices = ViewModel.Devices.Where(x => x.Selected).ToList();
			SetDevicesUpdateState(devices, UpdateProcessState.Updating);
			ReportProgress();
			UpdateExecutionTryCount = 0;
			StartUpdateDevices(devices, cancellationToken);
			devices = devices.Where(x => x.DeviceFailed == false).ToList();
			UpdateDevices(devices, cancellationToken);
			_cancellationRegistration.Dispose();
			FinishUpdate();
        }

		/// <summary>
		/// Runs StartUpdate up to NumberOfAttempts times. The first pass covers every device; later
		/// passes cover only failed devices, whose flags are cleared and whose
		/// CurrentRunningUpdateMode is reset to 0 so PrepareDevices raises it to 1 again. Example:
		/// with devices A, B and C and three attempts, if only B fails on pass 1, pass 2 prepares
		/// only B, and if B succeeds the loop stops. If NumberOfAttempts is 0, no device is
		/// prepared.
		/// </summary>
		private void StartUpdateDevices(List<IUpdateDevice> selectedDevices, CancellationToken cancellationToken = default(CancellationToken))
		{
			if (!selectedDevices.Any())
			{
				return;
			}

			var devicesToUpdate = selectedDevices;
			for (var numberOfRetries = 0; numberOfRetries < ViewModel.NumberOfAttempts; numberOfRetries++)
			{
				if (selectedDevices.Any(x => x.DeviceFailed))
				{
					devicesToUpdate = selectedDevices.Where(x => x.DeviceFailed).ToList();
					foreach (var device in devicesToUpdate)
					{
						device.UpdateProcessFailureReason = UpdateProcessFailureReason.Unknown;
						device.DeviceFailed = false;
						device.CurrentRunningUpdateMode = 0;
					}
				}

				StartUpdate(devicesToUpdate, cancellationToken);

				if (selectedDevices.All(x => x.DeviceFailed == false) || IsCanceled(cancellationToken))
				{
					break;
				}
			}
		}

		/// <summary>
		/// Retries programming for devices not yet Updated, up to NumberOfAttempts passes. A pass
		/// resumes only when every device to retry has a non-empty FailedPacketIds; otherwise the
		/// whole file is sent again.
		/// </summary>
		private void UpdateDevices(List<IUpdateDevice> selectedDevices, CancellationToken cancellationToken = default(CancellationToken))
		{
			if (!selectedDevices.Any() || IsCanceled(cancellationToken))
			{
				return;
			}

			var devicesToUpdate = selectedDevices;
			var programmingState = ProgrammingState.ProgramRestart;
			for (var numberOfRetries = 0; numberOfRetries < ViewModel.NumberOfAttempts; numberOfRetries++)
			{
				if (devicesToUpdate.Any(x => x.UpdateState != UpdateProcessState.Updated))
				{
					devicesToUpdate = selectedDevices.Where(x => x.UpdateState != UpdateProcessState.Updated).ToList();
					foreach (var device in devicesToUpdate)
					{
						device.UpdateProcessFailureReason = UpdateProcessFailureReason.Unknown;
						device.DeviceFailed = false;
					}
					programmingState = devicesToUpdate.All(x => x.FailedPacketIds != null && x.FailedPacketIds.Any())
						? ProgrammingState.ProgramResume
						: ProgrammingState.ProgramRestart;
				}

				ProgramDevices(devicesToUpdate, programmingState, cancellationToken);

				if (devicesToUpdate.All(x => x.UpdateState == UpdateProcessState.Updated) || IsCanceled(cancellationToken))
				{
					break;
				}
			}
		}

		/// <summary>
		/// The transfer maximum counts one write and one read per device, matching the actions
		/// PrepareDevices reports. Setting CurrentState here also resets the progress shown.
		/// </summary>
		private void StartUpdate(List<IUpdateDevice> devices, CancellationToken cancellationToken = default(CancellationToken))
		{
			_actionsDone = 0;
			_updatePartCount = 0;
			UpdateExecutionTryCount = UpdateExecutionTryCount + 1;
			OnUpdateStarted();
			CurrentState = HandlerState.StartUpdate;
            _startTransferMaxProgress = devices.Count * 2;
			PrepareDevices(devices, _fileData);
			// Paired with the pulse that PrepareDevices issues through EndStep on its last line.
			_waitPulse.Wait();
			if (IsCancellationRequested(cancellationToken, devices) || devices.All(x => x.DeviceFailed))
			{
				return;
			}

			// The part counter advances only when the phase was not cancelled and at least one
			// device survived.
			_updatePartCount++;
		}

		/// <summary>
		/// One random 8-byte file id, with its first byte forced to 0, is shared by every device
		/// prepared in this pass.
		/// </summary>
		private void PrepareDevices(List<IUpdateDevice> devices, byte[] fileData)
		{
			_startTransferPacketsCurrentRunningModeIncreased = false;
			SetActionsToDo(devices.Count * 2);
			var fileId = new byte[8];
			var random = new Random();
			random.NextBytes(fileId);
			fileId[0] = 0;
			_dataHandler.Script.FeatureWritten += StartUpdateDataWritten;
			_dataHandler.Script.FeatureReceived += SetReadDataFromScriptReadEvent;

			foreach (var dataHandlerDevice in devices.Cast<ISoftwareUpdateDaliDevice>())
			{
				var updateDevice = (IUpdateDevice)dataHandlerDevice;
				updateDevice.CurrentRunningUpdateMode++;
				// Ceiling division: a 1000-byte file with 64-byte packets gives (1000 + 63) / 64 =
				// 16 packets, fifteen full and one of 40 bytes.
				updateDevice.UpdateParams.CalculatedNumberOfPackets = (ushort)((fileData.Length + updateDevice.UpdateParams.PacketSize - 1) / updateDevice.UpdateParams.PacketSize);
				dataHandlerDevice.FileId = fileId;
				ViewModel.DeviceInProgress = updateDevice;
				ViewModel.SoftwareUpdateState = SoftwareUpdateState.StartUpdate;
				_dataHandler.WriteConfiguration();
				// Released by StartUpdateDataWritten once the StartUpdate write completes.
				_waitPulse.Wait();
				ProgressAction();

				ViewModel.SoftwareUpdateState = SoftwareUpdateState.ReadStatus;
				_dataHandler.ReadConfiguration();
				// Released by SetReadDataFromScriptReadEvent, which also marks the device failed
				// on a bad result or a nonzero status.
				_waitPulse.Wait();
				ProgressAction();
			}

			_dataHandler.Script.FeatureWritten -= StartUpdateDataWritten;
			_dataHandler.Script.FeatureReceived -= SetReadDataFromScriptReadEvent;
			EndStep();
		}

		/// <summary>
		/// Runs transfer, verification and switch in order. Each phase recounts the working devices
		/// through ToList, and any phase returns early when the update token is cancelled (marking
		/// devices FailedByHost) or every device has failed.
		/// </summary>
		private void ProgramDevices(List<IUpdateDevice> devices, ProgrammingState programmingState, CancellationToken cancellationToken = default(CancellationToken))
		{
			_updatePartCount = 1;
			CurrentState = HandlerState.TransferPackets;
			byte[] missingPacketIds = null;
			if (programmingState == ProgrammingState.ProgramResume)
			{
				UpdateExecutionTryCount = UpdateExecutionTryCount + 1;
				OnUpdateStarted();
				// A bit stays set only if it is set in every device's FailedPacketIds, and
				// RecreateMissingPackets sends only clear bits, so a packet is resent when any
				// device reports it clear. Example: A = {0xFF}, B = {0xFB} gives 0xFB; bit 2 is
				// clear, so only packet 2 is sent.
				missingPacketIds = new byte[devices.Max(x => x.FailedPacketIds.Length)];
				var missingPackets = new BitArray(missingPacketIds);
				missingPackets.SetAll(true);
				foreach (var device in devices)
				{
					missingPackets.And(new BitArray(device.FailedPacketIds));
				}
				missingPackets.CopyTo(missingPacketIds, 0);
				ReportProgress();
			}

			var workingDevicesCount = ToList(devices).Count;
			// The packet count comes from the first working device and is used for every device.
			_startTransferPacketsMaxProgress = ToList(devices).First().UpdateParams.CalculatedNumberOfPackets;
			_startVerifyMaxProgress = workingDevicesCount + 1;
			_startSwitchMaxProgress = workingDevicesCount + 1;
			RecreateMissingPackets(ToList(devices), _fileData, programmingState, missingPacketIds);
			_waitPulse.Wait();
			if (IsCancellationRequested(cancellationToken, devices) || devices.All(x => x.DeviceFailed))
			{
				return;
			}

			_updatePartCount++;
			CurrentState = HandlerState.VerifyTransferredData;
			workingDevicesCount = ToList(devices).Count;
			_startVerifyMaxProgress = workingDevicesCount + 1;
			_startSwitchMaxProgress = workingDevicesCount + 1;
			StartVerifyTransferredData(ToList(devices));
			_waitPulse.Wait();
			if (IsCancellationRequested(cancellationToken, devices) || devices.All(x => x.DeviceFailed))
			{
				return;
			}

			_updatePartCount++;
			CurrentState = HandlerState.SwitchDevices;
			_startSwitchMaxProgress = ToList(devices).Count + 1;
			SwitchDevices(ToList(devices));
			_waitPulse.Wait();
			if (IsCancellationRequested(cancellationToken, devices) || devices.All(x => x.DeviceFailed))
			{
				return;
			}

			// Reached only when all three phases finish; failed devices keep their state, so
			// UpdateDevices retries them.
			SetDevicesUpdateState(ToList(devices), UpdateProcessState.Updated);
		}

        /// <summary>
        /// CurrentRunningUpdateMode is raised only when the flag is false. PrepareDevices and
        /// StartVerifyTransferredData clear the flag and this method sets it, so a transfer retried
        /// after an early return, with no verification in between, does not raise it again.
        /// </summary>
        private void RecreateMissingPackets(List<IUpdateDevice> devices, byte[] data, ProgrammingState programmingState, byte[] missingPacketIds)
        {
            _dataHandler.Script.FeatureWritten += SetReadDataFromScriptWrittenEvent;

            foreach (var device in devices)
            {
                if (!_startTransferPacketsCurrentRunningModeIncreased)
                {
                    device.CurrentRunningUpdateMode++;
                }
            }

            var firstDevice = devices.First();
            ushort packetCount;
            BitArray missingPacketArray = null;
            // In resume mode the phase's action count is the number of clear bits in the mask, not
            // the file's packet count.
            if (programmingState == ProgrammingState.ProgramResume)
            {
                missingPacketArray = new BitArray(missingPacketIds.ToArray());
                var missingPacketCount = missingPacketArray.Cast<bool>().Count(x => !x);
                SetActionsToDo(missingPacketCount);
            }
            else
            {
                SetActionsToDo(firstDevice.UpdateParams.CalculatedNumberOfPackets);
            }

            // With a mask, packets whose bit is set are skipped and the loop stops at the mask's
            // bit length. Example: a one-byte mask with 20 packets considers only packets 0 to 7.
            for (packetCount = 0; packetCount < firstDevice.UpdateParams.CalculatedNumberOfPackets; packetCount += 1)
            {
                if (missingPacketArray != null)
                {
                    if (packetCount >= missingPacketArray.Length)
                    {
                        break;
                    }
                    if (missingPacketArray.Get(packetCount))
                    {
                        continue;
                    }
                }
                CreateTransferPacketUsingChunks(packetCount, data, firstDevice);
                // Checks the stored token, not the update token passed to ProgramDevices.
                if (_cancellationToken.IsCancellationRequested)
                {
                    break;
                }
            }
            _startTransferPacketsCurrentRunningModeIncreased = true;

            _dataHandler.Script.FeatureWritten -= SetReadDataFromScriptWrittenEvent;
            EndStep();
        }

        /// <summary>
        /// The chunk buffer is always PacketSize long and the last packet is zero-padded, with the
        /// CRC taken over the full padded buffer. Example: 1000 bytes, 64-byte packets, packet 15:
        /// 960 + 64 &gt; 1000, so 40 bytes are copied and 24 stay zero. The packet fields go to
        /// ViewModel.DeviceInProgress, while the sizes come from the device parameter.
        /// </summary>
        private void CreateTransferPacketUsingChunks(ushort packetId, byte[] data, IUpdateDevice device)
		{
			int dataSize;

            if (packetId * device.UpdateParams.PacketSize + device.UpdateParams.PacketSize > data.Length)
			{
                dataSize = data.Length - packetId * device.UpdateParams.PacketSize;
			}
			else
			{
                dataSize = device.UpdateParams.PacketSize;
			}
			var dataChunk = new byte[device.UpdateParams.PacketSize];
            Array.Copy(data, packetId * device.UpdateParams.PacketSize, dataChunk, 0, dataSize);
			var crc = Calculation.Calculate16BitCrc(dataChunk);
			if (ViewModel.DeviceInProgress is ISoftwareUpdateDaliDevice deviceInProgress)
			{
				deviceInProgress.PacketId = packetId;
				deviceInProgress.TransferDataBytes = dataChunk;
				deviceInProgress.Crc = crc;
			}
			ViewModel.SoftwareUpdateState = SoftwareUpdateState.ReadyToTransferPacket;

            _dataHandler.WriteConfiguration();
            // Released by SetReadDataFromScriptWrittenEvent after the packet write.
            _waitPulse.Wait();
            ProgressAction();
		}

        /// <summary>
        /// Reads each device's update status in turn; ConnectionCheckReceivedData marks failures
        /// and stores the packet bytes that a later pass uses to resume. Clearing the flag lets the
        /// next transfer raise the running mode again.
        /// </summary>
        private void StartVerifyTransferredData(List<IUpdateDevice> devices)
        {
            _startTransferPacketsCurrentRunningModeIncreased = false;
            SetActionsToDo(devices.Count);
            _dataHandler.Script.FeatureReceived += ConnectionCheckReceivedData;
            foreach (var dataHandlerDevice in devices.Cast<ISoftwareUpdateDaliDevice>())
            {
                var updateDevice = (IUpdateDevice)dataHandlerDevice;
                updateDevice.CurrentRunningUpdateMode++;
                ViewModel.DeviceInProgress = updateDevice;
                ViewModel.SoftwareUpdateState = SoftwareUpdateState.ReadUpdateStatus;
                _dataHandler.ReadConfiguration();
                _waitPulse.Wait();
                ProgressAction();
                if (_cancellationToken.IsCancellationRequested)
                {
                    break;
                }
            }
            _dataHandler.Script.FeatureReceived -= ConnectionCheckReceivedData;
            EndStep();
        }

		/// <summary>
		/// One ReadyToSwitch write is sent before the loop, and nothing waits for it to complete.
		/// The thread then sleeps for the first device's WaitTimeAfterSwitch times a fixed factor,
		/// whatever the cancellation state, and then logs in to each device. On success
		/// HandleSwitchPasswordSet reads the status register and SetReadDataFromScriptReadEvent
		/// pulses; on failure it marks the device and pulses itself.
		/// </summary>
		private void SwitchDevices(List<IUpdateDevice> devices)
		{
			SetActionsToDo(devices.Count);
			ViewModel.SoftwareUpdateState = SoftwareUpdateState.ReadyToSwitch;
			_dataHandler.WriteConfiguration();
			Thread.Sleep(devices.First().UpdateParams.WaitTimeAfterSwitch * 23);
			_orpStrategy.PasswordSet += HandleSwitchPasswordSet;
			_dataHandler.Script.FeatureReceived += SetReadDataFromScriptReadEvent;
			foreach (var dataHandlerDevice in devices.Cast<ISoftwareUpdateDaliDevice>())
			{
				var updateDevice = (IUpdateDevice)dataHandlerDevice;
				updateDevice.CurrentRunningUpdateMode++;
				ViewModel.DeviceInProgress = updateDevice;
				PerformLogin();
				_waitPulse.Wait();
				ProgressAction();
				if (_cancellationToken.IsCancellationRequested)
				{
					break;
				}
			}
			_dataHandler.Script.FeatureReceived -= SetReadDataFromScriptReadEvent;
			_orpStrategy.PasswordSet -= HandleSwitchPasswordSet;
			EndStep();
		}

		/// <summary>
		/// Has side effects: on cancellation it marks the given devices FailedByHost and aborts USB
		/// HID communication before returning true.
		/// </summary>
		private bool IsCancellationRequested(CancellationToken cancellationToken, IEnumerable<IUpdateDevice> devices)
		{
			if (cancellationToken.IsCancellationRequested)
			{
				CancelUpdate(devices);
				return true;
			}
			return false;
		}

		private void CancelUpdate(IEnumerable<IUpdateDevice> devices)
		{
			SetDevicesUpdateState(devices, UpdateProcessState.FailedByHost);
			CommLayer.CommunicationManager.Instance.GetCommunicationHandler(CommType.UsbHid).AbortCommunication();
		}

		/// <summary>
		/// Same as CancelUpdate, except that devices are marked FailedByHostTimeout.
		/// </summary>
		private void TimeoutCancelUpdate(IEnumerable<IUpdateDevice> devices)
		{
			SetDevicesUpdateState(devices, UpdateProcessState.FailedByHostTimeout);
			CommLayer.CommunicationManager.Instance.GetCommunicationHandler(CommType.UsbHid).AbortCommunication();
		}

		/// <summary>
		/// Builds a new list on each call, so a count taken after a phase excludes devices the
		/// handlers marked failed during it.
		/// </summary>
		private List<IUpdateDevice> ToList(IEnumerable<IUpdateDevice> devices)
		{
			return devices.Where(d => d.DeviceFailed == false).ToList();
		}

		/// <summary>
		/// Records are one tag byte, an 8-byte size and that many value bytes. Example: a tag byte,
		/// 00 00 00 00 00 00 00 05 and five value bytes move the index by 14. Equal consecutive
		/// tags are accepted. A truncated record makes Array.Copy throw, which LoadFromFile turns
		/// into InvalidOperationException. An empty file parses to no tags and counts as valid, but
		/// RetrieveUpdateFileDetails then fails on its first tag lookup.
		/// </summary>
		private void CheckFileResults()
		{
			var index = 0;
			byte previousTag = 0;
			var fileFormat = new UuFileFormat();
			while (index < _fileData.Length)
			{
				var tagValue = _fileData[index];
				var tag = new UuTags { Tag = (UuFileTags)tagValue };
				// Tags must appear in non-decreasing order of tag byte; a lower tag ends parsing
				// and marks the file invalid.
				if (tagValue < previousTag)
				{
					ViewModel.UpdateValid = false;
					return;
				}

				index += 1;
				var sizeBytes = new byte[8];
				Array.Copy(_fileData, index, sizeBytes, 0, 8);
				index += 8;
				// The size field is big-endian; its low four bytes hold the size (ToUInt takes at most four).
				tag.Size = (int)Conversion.ToUInt(sizeBytes.Skip(4).ToArray());
				var value = new byte[tag.Size];
				Array.Copy(_fileData, index, value, 0, tag.Size);
				tag.Value = value;
				index += tag.Size;
				fileFormat.Tags.Add(tag);
				previousTag = tagValue;
			}
			// _uuFileFormat is replaced only after the whole file parses.
			_uuFileFormat = fileFormat;
			ViewModel.UpdateValid = true;
		}

		private void ResetUpdateFileDetails()
		{
			ViewModel.UpdateFileDetails = new Dictionary<string, string>();
		}

		/// <summary>
		/// The hardware version is built from bytes 2 and 6 of its tag value, and the software
		/// version from a major in bytes 0–1 and a minor in bytes 2–3; both use the same format
		/// string. A missing tag makes First throw, and LoadFromFile handles that.
		/// </summary>
		private void RetrieveUpdateFileDetails()
		{
			ViewModel.UpdateParts = new Dictionary<int, string>();
			var details = new Dictionary<string, string>();
			if (ViewModel.UpdateValid)
			{
				var hardwareVersionTag = _uuFileFormat.Tags.First(x => x.Tag == UuFileTags.DisplayableHardwareVersion);
				var hardwareVersion = string.Format(ResourceStringTable.LookupString(22821), (int)hardwareVersionTag.Value[2], (int)hardwareVersionTag.Value[6]);
				var softwareVersionTag = _uuFileFormat.Tags.First(x => x.Tag == UuFileTags.DisplayableSoftwareVersion);
				var majorBytes = new byte[2];
				Array.Copy(softwareVersionTag.Value, 0, majorBytes, 0, 2);
				var minorBytes = new byte[2];
				Array.Copy(softwareVersionTag.Value, 2, minorBytes, 0, 2);
				var softwareVersion = string.Format(ResourceStringTable.LookupString(22821), (int)Conversion.ToUInt(majorBytes), (int)Conversion.ToUInt(minorBytes));
				details.Add(nameof(SoftwareUpdateStrings.DisplayableHardwareVersion), hardwareVersion);
				details.Add(nameof(SoftwareUpdateStrings.DisplayableSoftwareVersion), softwareVersion);
				details.Add(nameof(SoftwareUpdateStrings.DisplayableFirmwareSize), string.Format(ResourceStringTable.LookupString(22813), _fileData.Length));
				ViewModel.UpdateParts.Add(0, SoftwareUpdateStrings.PrepareSoftwareUpdate);
				ViewModel.UpdateParts.Add(1, SoftwareUpdateStrings.TransferSoftware);
				ViewModel.UpdateParts.Add(2, SoftwareUpdateStrings.VerifySoftware);
				ViewModel.UpdateParts.Add(6, SoftwareUpdateStrings.SwitchToNewSoftware);
			}
			ViewModel.UpdateFileDetails = details;
		}

		private bool IsCanceled(CancellationToken cancellationToken)
		{
			return cancellationToken.IsCancellationRequested;
		}

		/// <summary>
		/// The device reports packet size as a power of two: a field of 6 gives 2^6 = 64-byte
		/// packets. If the table does not have exactly one row, all three values stay 0, so the
		/// packet size becomes 1. The status read sent at the end is answered in
		/// CheckUpdateParamsReceivedData as a StatusRegister reply.
		/// </summary>
		private void ReadUpdateFeatureSet(DataTable dataTable)
		{
			byte packetSize = 0;
			byte waitTimeBetweenPackets = 0;
			byte waitTimeAfterSwitch = 0;
			if (dataTable.Rows.Count == 1)
			{
				packetSize = Convert.ToByte(dataTable.Rows[0][FeatureSet.RemoteSoftwareUpdate.PacketSize]);
				waitTimeBetweenPackets = Convert.ToByte(dataTable.Rows[0][FeatureSet.RemoteSoftwareUpdate.WaitTimeBetweenPackets]);
				waitTimeAfterSwitch = Convert.ToByte(dataTable.Rows[0][FeatureSet.RemoteSoftwareUpdate.WaitTimeAfterSwitch]);
			}
			ViewModel.DeviceInProgress.UpdateParams = new UpdateParameters((ushort)Math.Pow(2, packetSize), waitTimeBetweenPackets, waitTimeAfterSwitch);
			ConnectionCheck();
			ViewModel.SoftwareUpdateState = SoftwareUpdateState.ReadStatus;
			_dataHandler.ReadConfiguration();
        }

		/// <summary>
		/// A nonzero status or last command marks the device failed and returns without pulsing;
		/// CheckUpdateParamsReceivedData then sees the failure and pulses. A table without exactly
		/// one row leaves both at 0, which counts as success.
		/// </summary>
		private void ReadCommandStatus(DataTable dataTable)
		{
			byte lastPerformedCommand = 0;
			byte status = 0;
			if (dataTable.Rows.Count == 1)
			{
				status = Convert.ToByte(dataTable.Rows[0][FeatureSet.RemoteSoftwareUpdate.Status]);
				lastPerformedCommand = Convert.ToByte(dataTable.Rows[0][FeatureSet.RemoteSoftwareUpdate.LastPerformedCommand]);
			}
            try
            {
                ViewModel.DeviceInProgress.UpdateProcessFailureReason = (UpdateProcessFailureReason)status;
            }
            catch (InvalidCastException)
            {
                ViewModel.DeviceInProgress.UpdateProcessFailureReason = UpdateProcessFailureReason.Unknown;
            }
            if (lastPerformedCommand != 0 || status != 0)
			{
				ViewModel.DeviceInProgress.DeviceFailed = true;
				return;
			}

			ViewModel.DeviceInProgress.RetrievedInformation.DeviceInformation = true;
			ViewModel.DeviceInProgress.Selected = true;
			ViewModel.DeviceInProgress.SupportedState = UpdateSupportedState.Supported;
            _waitPulse.Pulse();
		}

		/// <summary>
		/// Uses the firmware update access level first, then the custom one, and otherwise an
		/// AccessLevel of 0 with null. The outcome arrives through PasswordSet, handled by
		/// whichever handler is subscribed: HandlePassWordSet during initialization,
		/// HandleSwitchPasswordSet during the switch.
		/// </summary>
		private void PerformLogin()
		{
			var accessLevel = ViewModel.DeviceInProgress.Device.FirmwareUpdateAccessLevel;
			if (accessLevel != null)
			{
				_orpStrategy.SetPassword(ViewModel.DeviceInProgress.Device.FirmwareUpdateAccessLevel, ViewModel.DeviceInProgress.Device.Node);
				return;
			}
			if (ViewModel.DeviceInProgress.Device.CustomAccessLevel != null)
			{
				_orpStrategy.SetPassword(ViewModel.DeviceInProgress.Device.CustomAccessLevel, ViewModel.DeviceInProgress.Device.Node);
				return;
			}
			_orpStrategy.SetPassword(new AccessLevel(0, null), ViewModel.DeviceInProgress.Device.Node);
		}

		/// <summary>
		/// Copies the loaded file's type header, hardware bytes 2 and 6, and software version onto
		/// the device, then writes them in Idle state. Details must have been set by a successful
		/// LoadFromFile. This write is not awaited, and the status read in ReadUpdateFeatureSet
		/// follows it at once.
		/// </summary>
		private void ConnectionCheck()
		{
			var device = ViewModel.DeviceInProgress;
			device.SupportedState = UpdateSupportedState.Initialized;
			var updateDevice = ViewModel.DeviceInProgress as ISoftwareUpdateDaliDevice;
			if (updateDevice != null)
			{
				var unionType = Details.Tags.First(x => x.Tag == UuFileTags.FileTypeAndVersionHeader);
				updateDevice.UuType = unionType.Value;
				var unionHwVersion = Details.Tags.First(x => x.Tag == UuFileTags.DisplayableHardwareVersion);
				updateDevice.HwVersion = new byte[2] {unionHwVersion.Value[2],unionHwVersion.Value[6] };
				var unionSwVersion = Details.Tags.First(x => x.Tag == UuFileTags.DisplayableSoftwareVersion);
				updateDevice.SwVersion = unionSwVersion.Value;
				ViewModel.SoftwareUpdateState = SoftwareUpdateState.Idle;
				_dataHandler.WriteConfiguration();
			}
		}

		/// <summary>
		/// A failed login marks the device failed and pulses at once, because no status read
		/// follows.
		/// </summary>
		private void HandleSwitchPasswordSet(object sender, OemProtectionEventArgs e)
		{
			if (e.Status == OemProtectionStatus.Success)
			{
				ViewModel.SoftwareUpdateState = SoftwareUpdateState.ReadStatus;
				_dataHandler.ReadConfiguration();
				return;
			}
			ViewModel.DeviceInProgress.DeviceFailed = true;
			_waitPulse.Pulse();
		}

		/// <summary>
		/// A failed login ends initialization for this device as NotSupported and releases the
		/// loop's wait; the device's Selected flag is not changed here.
		/// </summary>
		private void HandlePassWordSet(object sender, OemProtectionEventArgs e)
		{
			if (e.Status == OemProtectionStatus.Success)
			{
				ViewModel.SoftwareUpdateState = SoftwareUpdateState.ReadyToRead;
				_dataHandler.ReadConfiguration();
				return;
			}
			ViewModel.DeviceInProgress.RetrievedInformation.DeviceInformation = true;
			ViewModel.DeviceInProgress.SupportedState = UpdateSupportedState.NotSupported;
			_waitPulse.Pulse();
		}

		/// <summary>
		/// Pulses on any write completion, whatever its result.
		/// </summary>
		private void SetReadDataFromScriptWrittenEvent(object sender, FeatureEventArgs args)
		{
			_waitPulse.Pulse();
		}

		private void StartUpdateDataWritten(object sender, FeatureEventArgs args)
		{
			_waitPulse.Pulse();
		}

		/// <summary>
		/// Rejects any feature other than UpdateStatus by throwing before the final pulse. Only a
		/// BoardTemperatureTooHighError status keeps its packet bytes in FailedPacketIds; other
		/// nonzero statuses set only the failure reason. UpdateDevices uses those bytes to decide
		/// whether to resume.
		/// </summary>
		private void ConnectionCheckReceivedData(object sender, FeatureEventArgs args)
		{
			if (args.FeatureName != Utility.FeatureSet.RemoteSoftwareUpdate.UpdateStatus)
			{
				throw new ArgumentException(string.Format(SoftwareUpdateStrings.IncorrectFeatureSetMapping, Utility.FeatureSet.RemoteSoftwareUpdate.UpdateStatus, args.FeatureName));
			}
			var device = ViewModel.DeviceInProgress;
			device.DeviceFailed = !args.Result;
			var dataTable = _dataHandler.Script.GetData(args.FeatureName);
			var packetStatusBytes = (byte[])dataTable.Rows[0][FeatureSet.RemoteSoftwareUpdate.PacketStatusBytes];
			var resultValue = (byte)dataTable.Rows[0][FeatureSet.RemoteSoftwareUpdate.Status];
			if (!packetStatusBytes.All(x => x.Equals(9)))
			{
				ViewModel.DeviceInProgress.UpdateProcessFailureReason = UpdateProcessFailureReason.DeviceRebootAfterCrash;
				ViewModel.DeviceInProgress.DeviceFailed = true;
				ViewModel.DeviceInProgress.FailedPacketIds = packetStatusBytes;
			}
			if (resultValue != 0)
			{
				ViewModel.DeviceInProgress.UpdateProcessFailureReason = (UpdateProcessFailureReason)resultValue;
				ViewModel.DeviceInProgress.DeviceFailed = true;
				if (resultValue == (byte)UpdateProcessFailureReason.BoardTemperatureTooHighError)
				{
					ViewModel.DeviceInProgress.FailedPacketIds = packetStatusBytes;
				}
			}
			_waitPulse.Pulse();
		}

		/// <summary>
		/// Failure comes from a failed read or a nonzero status; a table with a row count other
		/// than one leaves only the read result deciding.
		/// </summary>
		private void SetReadDataFromScriptReadEvent(object sender, FeatureEventArgs args)
		{
			if (args.FeatureName != Utility.FeatureSet.RemoteSoftwareUpdate.StatusRegister)
			{
				throw new ArgumentException(string.Format(SoftwareUpdateStrings.IncorrectFeatureSetMapping, Utility.FeatureSet.RemoteSoftwareUpdate.StatusRegister, args.FeatureName));
			}
			ViewModel.DeviceInProgress.DeviceFailed = !args.Result;
			var dataTable = _dataHandler.Script.GetData(args.FeatureName);
			var readData = dataTable.Rows.Count == 1;
			if (readData)
			{
				var resultValue = (byte)dataTable.Rows[0][FeatureSet.RemoteSoftwareUpdate.Status];
				if (resultValue != 0)
				{
					ViewModel.DeviceInProgress.DeviceFailed = true;
					try
					{
						ViewModel.DeviceInProgress.UpdateProcessFailureReason = (UpdateProcessFailureReason)resultValue;
					}
					catch (InvalidCastException)
					{
						ViewModel.DeviceInProgress.UpdateProcessFailureReason = UpdateProcessFailureReason.Unknown;
					}
				}
			}
			_waitPulse.Pulse();
		}

		/// <summary>
		/// Accepts both the parameter and status-register replies used during initialization. It
		/// pulses only on failure, because on success ReadUpdateFeatureSet sends the next request
		/// and ReadCommandStatus pulses when the last step succeeds.
		/// </summary>
		private void CheckUpdateParamsReceivedData(object sender, FeatureEventArgs args)
		{
			if (args.FeatureName != Utility.FeatureSet.RemoteSoftwareUpdate.UpdateParameters && args.FeatureName != Utility.FeatureSet.RemoteSoftwareUpdate.StatusRegister)
			{
				throw new ArgumentException(string.Format(SoftwareUpdateStrings.IncorrectFeatureSetMapping, Utility.FeatureSet.RemoteSoftwareUpdate.UpdateParameters + ResourceStringTable.LookupString(22807) + Utility.FeatureSet.RemoteSoftwareUpdate.StatusRegister, args.FeatureName));
			}
			var deviceFailed = !args.Result;
			var device = ViewModel.DeviceInProgress;
			device.DeviceFailed = deviceFailed;
			var dataTable = _dataHandler.Script.GetData(args.FeatureName);
			var readData = args.Result;
			if (readData)
			{
				if (args.FeatureName == Utility.FeatureSet.RemoteSoftwareUpdate.UpdateParameters)
				{
					ReadUpdateFeatureSet(dataTable);
				}
				else if (args.FeatureName == Utility.FeatureSet.RemoteSoftwareUpdate.StatusRegister)
				{
					ReadCommandStatus(dataTable);
				}
			}
			if (ViewModel.DeviceInProgress.DeviceFailed)
			{
				ViewModel.DeviceInProgress.RetrievedInformation.DeviceInformation = true;
				ViewModel.DeviceInProgress.Selected = false;
				ViewModel.DeviceInProgress.SupportedState = UpdateSupportedState.NotSupported;
				_waitPulse.Pulse();
			}
		}

		/// <summary>
		/// _cancellationRegistration is shared with the initialization thread, so registering here
		/// disposes whatever registration that thread made.
		/// </summary>
		private void RegisterCancellation(CancellationToken token)
		{
			if (token.CanBeCanceled)
			{
				_cancellationRegistration.Dispose();
				_cancellationRegistration = token.Register(OnCancelationTokenCanceled);
			}
		}

		/// <summary>
		/// Does nothing unless the stored token is cancelled, so cancelling only a different token
		/// passed to Update leaves devices and the queue as they are. Devices already Updated are
		/// left out. Clearing the queue stops the initialization loop from starting another device.
		/// </summary>
		private void OnCancelationTokenCanceled()
		{
			if (!_cancellationToken.IsCancellationRequested)
			{
				return;
			}

			_cancellationRegistration.Dispose();
			var selectedDevices = ViewModel.Devices.Where(x => x.Selected).ToList();
			var devices = selectedDevices.Where(x => x.UpdateState != UpdateProcessState.Updated).ToList();
			if (devices.Any(x => x.UpdateState == UpdateProcessState.FailedByHostTimeout))
			{
				TimeoutCancelUpdate(devices);
			}
			else
			{
				CancelUpdate(devices);
			}
			lock (_devicesToInitialize)
			{
				_devicesToInitialize.Clear();
			}
		}

		/// <summary>
		/// Setting the state and then the progress raises ProgressChanged twice before
		/// UpdateFinished.
		/// </summary>
		private void FinishUpdate()
		{
			CurrentState = HandlerState.UpdateFinished;
			CurrentProgress = 0;
			_actionsDone = 0;
			OnUpdateFinished();
		}

		/// <summary>
		/// The overall maximum is the sum of the four phase maxima. Example: two devices and 16
		/// packets give 4 + 16 + 3 + 3 = 26, and 13 done reports 13 * 24 / 26 = 12. SetActionsToDo
		/// resets _actionsDone per phase, so the count passed is the current phase's count.
		/// </summary>
		private void ReportProgress()
		{
			var maxProgress = _startTransferMaxProgress + _startTransferPacketsMaxProgress + _startVerifyMaxProgress + _startSwitchMaxProgress;
			ProgressChangedAction(_actionsDone, maxProgress, _updateProgress);
		}

		/// <summary>
		/// The percentage is for the current phase: 3 of 16 gives round(18.75) = 19. A zero action
		/// count reports 0 rather than dividing by zero.
		/// </summary>
		private void ProgressAction()
		{
			_actionsDone = _actionsDone + 1;
            var currentReportProgress = _actionsToDo == 0 ? 0 : (int)Math.Round(((double)_actionsDone / _actionsToDo) * 100);
			ProgressChangedAction(currentReportProgress);
		}

        private void SetActionsToDo(int actionsToDo)
		{
            _actionsToDo = actionsToDo;
            _actionsDone = 0;
            ProgressChangedAction(_actionsDone);
		}

		/// <summary>
		/// current is clamped to max and scaled by integer arithmetic to 0..24; a max of 0 reports
		/// 0, and a null sink reports nothing.
		/// </summary>
		private void ProgressChangedAction(int current, int max, IProgress<int> progress)
		{
            if (progress is null)
            {
                return;
            }

            var report = 0;
            if (max != 0)
            {
                var partialProgress = current;
                if (current > max)
                {
                    partialProgress = max;
                }
                report = partialProgress * 24 / max;
            }
            progress.Report(report);
        }

        /// <summary>
        /// Updates the phase percentage, which raises ProgressChanged, and then the overall
        /// IProgress report.
        /// </summary>
        private void ProgressChangedAction(int percentage)
        {
            CurrentProgress = percentage;
            ReportProgress();
        }

		private void SetDevicesUpdateState(IEnumerable<IUpdateDevice> devices, UpdateProcessState state)
		{
			foreach (var device in devices)
			{
				device.UpdateState = state;
			}
		}

        /// <summary>
        /// Releases the Wait that each phase's caller performs after the phase returns.
        /// </summary>
        private void EndStep()
        {
            EndWaiting();
        }

        private void OnUpdateStarted()
		{
			// Copying the delegate first means an unsubscribe on another thread between the null
			// check and the call cannot leave a null to invoke.
			var handler = UpdateStarted;
			if (handler == null)
				return;
			handler(this, new EventArgs());
		}

		private void OnUpdateFinished()
		{
			var handler = UpdateFinished;
			if (handler == null)
				return;
			handler(this, new EventArgs());
		}

        private void OnProgressChanged()
		{
			var handler = ProgressChanged;
			if (handler == null)
				return;
            handler(this, new ProgressDetailsEventArgs(_updatePartCount, CurrentState, CurrentProgress));
        }

		private void EndWaiting()
		{
			_waitPulse.Pulse();
		}
        #endregion

        #region Private data
        private UuFileFormat _uuFileFormat;
		private readonly SoftwareUpdateDaliDataHandler _dataHandler;
        private readonly IOrpStrategy _orpStrategy;
        /// <summary>
        /// The one synchronization object that both worker threads wait on and every reply handler
        /// pulses.
        /// </summary>
        private readonly WaitPulse _waitPulse = new WaitPulse();
		/// <summary>
		/// Also serves as the lock that guards itself and _threadStarted.
		/// </summary>
		private readonly List<IUpdateDevice> _devicesToInitialize = new List<IUpdateDevice>();

        private CancellationTokenRegistration _cancellationRegistration;
        private CancellationToken _cancellationToken;

        private HandlerState _currentState;
		/// <summary>
		/// Setting it raises ProgressChanged with the current part, state and value.
		/// </summary>
		private int CurrentProgress
		{
			get
			{
				return _currentProgress;
			}
			set
			{
				_currentProgress = value;
				OnProgressChanged();
			}
		}

		private int _currentProgress;
		private int _actionsToDo;
		private int _actionsDone;

        /// <summary>
        /// Phase maxima that ReportProgress sums to scale the IProgress&lt;int&gt; report.
        /// </summary>
        private int _startTransferMaxProgress;
        private int _startTransferPacketsMaxProgress;
        private int _startVerifyMaxProgress;
        private int _startSwitchMaxProgress;

		private int _updatePartCount;
		private IProgress<int> _updateProgress;

        private byte[] _fileData;

		/// <summary>
		/// Keeps a retried transfer from raising CurrentRunningUpdateMode a second time; see
		/// RecreateMissingPackets.
		/// </summary>
		private bool _startTransferPacketsCurrentRunningModeIncreased;
		private bool _threadStarted;
		#endregion
	}
}
