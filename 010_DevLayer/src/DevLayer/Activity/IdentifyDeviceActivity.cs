/*
 * Identifies the devices on a network as one activity step. It first checks that the communication
 * manager, device layer and network root exist, then clears the known devices and starts a device
 * search strategy whose completion event drives the rest. After a successful search it loads
 * device data, and when DevicesLoaded fires it checks the physical devices against the unsupported
 * list, write protection, the supported devices collection and the device count. A device that
 * passes gets read and write devices chosen and finishes with success or cancel; failures go
 * through InvokeStepEvent. The cancel-and-save path resets all addresses and then runs the search
 * again.
 */
using ActivitiesInterface;
using CommLayer;
using CommLayer.InterfaceProxy;
using CommLayerInterface;
using DeviceLayerInterface;
using NetworkLayout;
using System;
using System.Linq;
using Utility;
using Utility.EventArgs;
using Languages;

namespace DevLayer.Activity
{
	public class IdentifyDeviceActivity : ActivitiesInterface.Activity
	{
		/// <summary>
		/// Shared state with the caller: it supplies the communication manager, type, address and
		/// flags, and receives the current step name, exit code, GUI messages and the chosen read
		/// and write devices.
		/// </summary>
		private readonly IIdentifyDeviceActivityContent _activityContent;
		private readonly ApplicationProfile _applicationType;
		/// <summary>
		/// A new strategy is made on each FindDevices call; it is kept in a field so the completion
		/// handler can unsubscribe from it.
		/// </summary>
		private DeviceSearchStrategy _findDevicesStrategy;
		private AddressingProxy _addressingProxy;
		/// <summary>
		/// Resolved once in RunActivity and reused for the search, device loading, address reset
		/// and the write node's address.
		/// </summary>
		private NetworkNode _rootNode;

		public IdentifyDeviceActivity(IIdentifyDeviceActivityContent activityContent, bool waitForUserInput, bool ignoreWarnings, ApplicationProfile applicationType) : base(activityContent, waitForUserInput, ignoreWarnings)
		{
			_activityContent = activityContent;
			_applicationType = applicationType;
		}

		public override string Name { get { return Strings.ActivityName; } }

		protected override void ResetActivity()
		{
			_activityContent.SetCurrentStep(Enum.GetName(typeof(IdentifyDeviceActivityStep), IdentifyDeviceActivityStep.Start));
		}

		protected override void RunActivity()
		{
			// Each missing dependency is logged as fatal before the exception, so the cause shows
			// in the log.
			if (_activityContent.CommunicationManager == null)
			{
				InvokeLoggableEvent(Strings.MissingCommunicationManagerMessage, LoggableEventArgs.Levels.Fatal);
				throw new NullReferenceException();
			}
			if (_activityContent.DevLayer == null)
			{
				InvokeLoggableEvent(Strings.MissingDeviceLayerMessage, LoggableEventArgs.Levels.Fatal);
				throw new NullReferenceException();
			}
			_rootNode = _activityContent.CommunicationManager.GetNetworkLayout(_activityContent.CommunicationType).Root;
			if (_rootNode == null)
			{
				InvokeLoggableEvent(string.Format(Strings.NoNetworkRootMessage, _activityContent.CommunicationType), LoggableEventArgs.Levels.Fatal);
				throw new NullReferenceException();
			}
			FindDevices();
		}

		private void FindDevices()
		{
			// Clearing first means a rerun after CancelAndSave starts from an empty device list.
			_activityContent.DevLayer.ClearDevices();

			_findDevicesStrategy = DeviceSearchFactory.CreateActivity(_activityContent, _rootNode, _activityContent.CommunicationAddress);
			// Handlers are attached before Execute so events raised during Execute itself are not
			// lost.
			_findDevicesStrategy.LogRaised += FindDevicesStrategy_LogMessageSent;
			_findDevicesStrategy.FindDevicesCompleted += FindDevicesStrategy_Completed;
			_findDevicesStrategy.Execute();
		}

		private void FindDevicesStrategy_LogMessageSent(object sender, LoggableEventArgs e)
		{
			InvokeLoggableEvent(e.Message, e.Level);
		}

		private void FindDevicesStrategy_Completed(object sender, ResultEventArgs e)
		{
			// Detaching here keeps a strategy from a later rerun from calling this handler twice.
			_findDevicesStrategy.LogRaised -= FindDevicesStrategy_LogMessageSent;
			_findDevicesStrategy.FindDevicesCompleted -= FindDevicesStrategy_Completed;

			if (e.Result)
			{
				// Subscribed before LoadDevices so a load that finishes at once is still seen. On
				// a DatabaseException the handler is removed again, so a later load cannot start
				// ProgramDevices twice.
				_activityContent.DevLayer.DevicesLoaded += DevLayer_DevicesLoaded;
				try
				{
					_activityContent.DevLayer.LoadDevices(_rootNode, _applicationType);
				}
				catch (DatabaseHandler.DatabaseException)
				{
					_activityContent.DevLayer.DevicesLoaded -= DevLayer_DevicesLoaded;
					InvokeLoggableEvent(Languages.Languages.GetEnglishResourceTextFromResource(Strings.IdentifyDevicesAdditionalDeviceProperties), LoggableEventArgs.Levels.Fatal);
					// The text passed as the log message is the integer value of DbCode.DtbErr.
					InvokeStepEvent(IdentifyDeviceActivityStep.IdentifyDevices, ExitCode.FailedLoadProperties, ((int)DbCode.DtbErr).ToString());
				}
				return;
			}
			// A failed search reports the same message and exit code as a database failure while
			// loading.
			InvokeLoggableEvent(Languages.Languages.GetEnglishResourceTextFromResource(Strings.IdentifyDevicesAdditionalDeviceProperties), LoggableEventArgs.Levels.Fatal);
			InvokeStepEvent(IdentifyDeviceActivityStep.IdentifyDevices, ExitCode.FailedLoadProperties, ((int)DbCode.DtbErr).ToString());
		}

		/// <summary>
		/// This activity's primary flow post-FindDevices.
		/// </summary>
		private void DevLayer_DevicesLoaded(object sender, EventArgs e)
		{
			_activityContent.DevLayer.DevicesLoaded -= DevLayer_DevicesLoaded;

			ProgramDevices();
		}

		private void ProgramDevices()
		{
			var physicalDevices = _activityContent.DevLayer.GetPhysicalDevices();

			InvokeLoggableEvent(string.Format(Strings.IdentifyDevicesTotalFound, physicalDevices.Count), LoggableEventArgs.Levels.Info);

			foreach (var device in physicalDevices)
				InvokeLoggableEvent(string.Format(Strings.IdentifyDevicesFirmwareInfo, device.Node.Address, device.DisplayName, device.Version), LoggableEventArgs.Levels.Info);

			// The second filter runs only on devices that passed the first, so the indexer in
			// UnsupportedFirmwareIsDetected finds its key. A device is stopped only when its name
			// is listed and the stored version equals its own: a name mapped to "1.0" stops that
			// device at version 1.0 but not at 2.0. Only the first match is reported.
			foreach (var device in physicalDevices.Where(UnsupportedDeviceIsDetected).Where(UnsupportedFirmwareIsDetected))
			{
				InvokeLoggableEvent(string.Format(Languages.Languages.GetEnglishResourceTextFromResource(Strings.IdentifyDevicesUnsupportedDeviceDetected), device.DisplayName, device.Version), LoggableEventArgs.Levels.Fatal);
				InvokeStepEvent(IdentifyDeviceActivityStep.IdentifyDevices, ExitCode.UnsupportedDevice, ((int)DbCode.NegRow).ToString(), new object[] { device.DisplayName, device.Version });
				return;
			}

			// Any single device whose properties set SupportsWriteProtectionError fails the whole
			// step.
			if (physicalDevices.Where(device => device.DeviceProperties.SupportsWriteProtectionError).Any())
			{
				InvokeLoggableEvent(Languages.Languages.GetEnglishResourceTextFromResource(Strings.IdentifyDevicesWriteProtectionError), LoggableEventArgs.Levels.Fatal);
				InvokeStepEvent(IdentifyDeviceActivityStep.IdentifyDevices, ExitCode.UnsupportedDevice, ((int)DbCode.NegRow).ToString());
				return;
			}

			// use supportedDevicesManager hook to check if supported
			if (_activityContent.SupportedDevicesCollection != null)
			{
				// Every device needs a match on both display name and version, and the first miss
				// ends the step with NoRow.
				foreach (var device in physicalDevices)
				{
					var supportedDevice = _activityContent.SupportedDevicesCollection.GetSupportedDevice(device.DisplayName, device.Version);
					if (supportedDevice == null)
					{
						InvokeLoggableEvent(Languages.Languages.GetEnglishResourceTextFromResource(Strings.IdentifyDevicesUnsupportedDevice), LoggableEventArgs.Levels.Fatal);
						InvokeStepEvent(IdentifyDeviceActivityStep.IdentifyDevices, ExitCode.UnsupportedDevice, ((int)DbCode.NoRow).ToString());
						return;
					}
				}
			}

			// With an empty list the loops above do nothing, so the empty case is caught here.
			if (physicalDevices.Count == 0)
			{
				InvokeLoggableEvent(Languages.Languages.GetEnglishResourceTextFromResource(Strings.IdentifyDevicesNoDevices), LoggableEventArgs.Levels.Fatal);
				InvokeStepEvent(IdentifyDeviceActivityStep.IdentifyDevices, ExitCode.NoDevices, ((int)DbCode.NegRow).ToString());
				return;
			}

			// Continues with exactly one device, or with any count when CommissionAll is set. For
			// example, three devices without CommissionAll end with TooManyDevices.
			if (physicalDevices.Count == 1 || _activityContent.CommissionAll)
			{
				var nodeOfFirstDevice = physicalDevices.First().Node;
				bool continueConfiguration = true;

				// The multi-device check runs only when the first device's node is
				// ConfirmedByLogin.
				if (nodeOfFirstDevice.State == NetworkState.ConfirmedByLogin)
					continueConfiguration = AreMultiDevicesCountAndCommissionAll();

				if (continueConfiguration)
				{
					LoadAndBackupDevice();
					CompleteActivity();
				}
			}
			else
			{
				InvokeLoggableEvent(Languages.Languages.GetEnglishResourceTextFromResource(Strings.IdentifyDevicesTooManyConnDevices), LoggableEventArgs.Levels.Fatal);
				InvokeStepEvent(IdentifyDeviceActivityStep.IdentifyDevices, ExitCode.TooManyDevices, ((int)DbCode.NegRow).ToString());
			}
		}

		/// <summary>
		/// Returns true only when configuration should go on. Every false path has already ended or
		/// restarted the activity through InvokeStepEvent, InvokeDone or CancelAndSave.
		/// </summary>
		private bool AreMultiDevicesCountAndCommissionAll()
		{
			if (!_activityContent.MultipleDeviceConfiguring && !_activityContent.CommissionAll)
			{
				InvokeLoggableEvent(Languages.Languages.GetEnglishResourceTextFromResource(Strings.IdentifyDevicesTooManyDevices), LoggableEventArgs.Levels.Fatal);
				InvokeStepEvent(IdentifyDeviceActivityStep.IdentifyDevices, ExitCode.TooManyDevices, ((int)DbCode.NegRow).ToString());
				return false;
			}

			// possible commission all scenarios
			InvokeLoggableEvent(Strings.ConfigurationStepMessage, LoggableEventArgs.Levels.Info);
			// The step name is published before any wait for the user.
			_activityContent.SetCurrentStep(Enum.GetName(typeof(IdentifyDeviceActivityStep), IdentifyDeviceActivityStep.CommissionAll));

			if (WaitForUserInput)
			{
				WaitForUserToCompleteInteraction();
			}
			else
			{
				if (!IgnoreWarnings)
				{
					InvokeLoggableEvent(Languages.Languages.GetEnglishResourceTextFromResource(Strings.IdentifyDevicesTooManyDevices), LoggableEventArgs.Levels.Fatal);
					InvokeStepEvent(IdentifyDeviceActivityStep.IdentifyDevices, ExitCode.TooManyDevices, ((int)DbCode.NegRow).ToString());
					return false;
				}
				else
				{
					// With no user input and warnings ignored, the action is forced to Ignore,
					// which leads to the cancel-and-save path below.
					_activityContent.UserAction = UserAction.Ignore;
				}
			}

			// Terminating is checked after the wait, so a stop requested during the interaction
			// wins.
			if (Terminating)
			{
				InvokeDone(new TerminatedPurpose());
				return false;
			}
			else if (_activityContent.UserAction == UserAction.Ignore)
			{
				_activityContent.SetCurrentStep(Enum.GetName(typeof(IdentifyDeviceActivityStep), IdentifyDeviceActivityStep.WaitingOnCancelAndSave));
				InvokeLoggableEvent(Strings.ConfigurationCancelledMessage, LoggableEventArgs.Levels.Info);
				// CancelAndSave restarts the search, and returning false keeps the current pass
				// from loading devices or completing.
				CancelAndSave();
				return false;
			}
			return true;
		}

		private void CancelAndSave()
		{
			_addressingProxy = new AddressingProxy(_activityContent.CommunicationManager);
			_addressingProxy.AllAddressesReset += DevAddressing_AddressingFinished;
			// When the reset finishes, the handler runs FindDevices again without looking at
			// e.Result.
			_addressingProxy.ResetAllAddresses(_rootNode);
		}

		private void DevAddressing_AddressingFinished(object sender, ResultEventArgs e)
		{
			_addressingProxy.AllAddressesReset -= DevAddressing_AddressingFinished;

			FindDevices();
		}

		private void CompleteActivity()
		{
			_activityContent.SetCurrentStep(Enum.GetName(typeof(IdentifyDeviceActivityStep), IdentifyDeviceActivityStep.Complete));
			// Cancel is reported only when user input was awaited and the user chose Cancel.
			// Otherwise the result is success.
			if (WaitForUserInput && _activityContent.UserAction == UserAction.Cancel)
			{
				InvokeDone(new CancelPurpose());
			}
			else
			{
				InvokeDone(new SuccessPurpose());
			}
		}

		/// <summary>
		/// Sets the exit code and publishes the step name with its log message. The tuple that
		/// includes parameters is used only when parameters are given.
		/// </summary>
		private void InvokeStepEvent(IdentifyDeviceActivityStep step, ExitCode exitCode, string logMessage, object[] logMessageParams = null)
		{
			_activityContent.LastExitCode = exitCode;
			if (logMessageParams != null)
			{
				_activityContent.StepAndGuiMessageParams = new Tuple<string, string, object[]>(Enum.GetName(typeof(IdentifyDeviceActivityStep), step), logMessage, logMessageParams);
			}
			else
			{
				_activityContent.StepAndGuiMessage = new Tuple<string, string>(Enum.GetName(typeof(IdentifyDeviceActivityStep), step), logMessage);
			}

			if (WaitForUserInput)
			{
				WaitForUserToCompleteInteraction();
			}

			// The outcome is chosen in this order: terminated first, then failure when no user
			// input is awaited, then cancel, and retry otherwise.
			if (Terminating)
			{
				InvokeDone(new TerminatedPurpose());
			}
			else if (!WaitForUserInput)
			{
				InvokeDone(new FailurePurpose());
			}
			else if (_activityContent.UserAction == UserAction.Cancel)
			{
				InvokeDone(new CancelPurpose());
			}
			else
			{
				InvokeDone(new RetryPurpose());
			}
		}

		private void LoadAndBackupDevice()
		{
			var physicalDeviceCount = _activityContent.DevLayer.GetPhysicalDevices().Count;
			IDevice readDevice = _activityContent.DevLayer.GetPhysicalDevices().First();
			_activityContent.ReadDevice = readDevice;

			// The write device is the read device itself unless multiple-device configuring is on.
			// Even then it stays the same when user input is awaited and at most one device
			// exists. For example, with multiple-device configuring on, two devices and no user
			// input, a clone is made.
			if (!_activityContent.MultipleDeviceConfiguring || physicalDeviceCount < 1)
			{
				_activityContent.WriteDevice = readDevice;
				return;
			}

			if (WaitForUserInput && physicalDeviceCount <= 1)
			{
				_activityContent.WriteDevice = readDevice;
				return;
			}

			// The new node copies the read device's node info but takes the root node's address.
			var writeNode = new DeviceNode(_rootNode.Type)
			{
				NodeInfo = readDevice.Node.NodeInfo,
				Address = _rootNode.Address
			};
			IDevice writeDevice = (IDevice)readDevice.Clone();
			writeDevice.SetDeviceNode(writeNode);
			_activityContent.WriteDevice = writeDevice;
		}

		private bool UnsupportedDeviceIsDetected(IDevice device)
		{
			return _activityContent.UnsupportedDevices.ContainsKey(device.DisplayName);
		}

		private bool UnsupportedFirmwareIsDetected(IDevice device)
		{
			// The indexer assumes the name is a key, which holds only because this runs after
			// UnsupportedDeviceIsDetected.
			return _activityContent.UnsupportedDevices[device.DisplayName] == device.Version;
		}
	}
}
