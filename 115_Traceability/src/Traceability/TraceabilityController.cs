/*
 * Routes traceability requests for a device either to a programming strategy built by
 * ProgrammerFactory or, when the device lacks built-in support, answers at once without one. On
 * the built-in path, each StartSession or ReadTraceabilityLog call creates a fresh strategy and
 * stores it in _traceabilityStrategy. It then subscribes a one-shot handler and starts the work.
 * The strategy's event is re-raised as this controller's own SessionStarted or LogRead.
 * TraceabilityData reads form data from whichever strategy was created last.
 */
using CommLayerInterface;
using DeviceLayerInterface;
using FeaturesHandler;
using System;
using ILicenseManager = PrivilegesWrapper.IPrivilegesAdapter;

namespace Traceability
{
	public class TraceabilityController : ITraceabilityController
	{
		public event EventHandler<TraceabilitySessionEventArgs> SessionStarted;

		public event EventHandler<TraceabilityEventArgs> LogRead;

		private readonly CommLayer.ICommunicationManager _commManager;
		private readonly ILicenseManager _privilegesAdapter;

		/// <summary>
		/// Replaced on every built-in call, so the private handlers and TraceabilityData act on the
		/// latest instance; it stays null until the first such call.
		/// </summary>
		private TraceabilityHandlerBase _traceabilityStrategy;

		public TraceabilityController(CommLayer.ICommunicationManager commManager)
		{
			_commManager = commManager;
			_privilegesAdapter = new PrivilegesNative();
		}

		/// <summary>
		/// Valid only after a built-in StartSession or ReadTraceabilityLog has set the strategy;
		/// before that the null field makes this throw NullReferenceException.
		/// </summary>
		public TraceabilityFormData TraceabilityData => _traceabilityStrategy.FormData;

		public void StartSession(IDevice device, TraceabilityProgrammerType programmerType, bool verifySessionData)
		{
			if (DeviceSupportsTraceabilityViaBuiltIn(device))
			{
				var networkNode = GetSelectedNode(device);
				TraceabilityInterfaceType interfaceType = GetInterfaceType(_commManager.CurrentCommType);
				string comPort = string.Empty;
				Utility.SimpleVersion programmerVersion = Utility.AssemblyInfo.GetApplicationVersionSimple();

				// The handler is subscribed before programming starts, so the event is caught even
				// if the strategy raises it before StartProgramming returns.
				_traceabilityStrategy = ProgrammerFactory.Create(_commManager);
				_traceabilityStrategy.SessionStarted += SessionStarted_TraceabilityStrategyHandler;

				_traceabilityStrategy.StartProgramming(_commManager, networkNode, programmerType, interfaceType,
					programmerVersion, comPort, verifySessionData);
			}
			else
			{
				// Without built-in support nothing is programmed: success is reported at once,
				// with verifySessionData true giving Verify and false giving RecordOnly.
				var sessionMode = (verifySessionData) ? TraceabilitySessionMode.Verify : TraceabilitySessionMode.RecordOnly;
				RaiseSessionStartedEvent(sessionMode, true);
			}
		}

		public void ReadTraceabilityLog(IDevice device)
		{
			if (DeviceSupportsTraceabilityViaBuiltIn(device))
			{
				var networkNode = GetSelectedNode(device);

				_traceabilityStrategy = ProgrammerFactory.Create(_commManager);
				_traceabilityStrategy.LogRead += LogRead_TraceabilityStrategyHandler;
				_traceabilityStrategy.ReadTraceabilityLog(_commManager, networkNode);
			}
			else
			{
				// Unsupported devices get a log-read event built with false, raised synchronously
				// within this call.
				RaiseLogReadEvent(new TraceabilityEventArgs(false));
			}
		}

		/// <summary>
		/// A null device counts as supported, so the built-in path runs against the selected
		/// network node; a null support flag counts as unsupported.
		/// </summary>
		private bool DeviceSupportsTraceabilityViaBuiltIn(IDevice device)
		{
			if (device is null)
			{
				return true;
			}

			return device.DeviceProperties.SupportsZentevikTraceability ?? false;
		}

		/// <summary>
		/// A null device falls back to the node selected in the network layout of the current
		/// communication type.
		/// </summary>
		private NetworkLayout.NetworkNode GetSelectedNode(IDevice device)
		{
			if (device == null)
			{
				return _commManager.GetNetworkLayout(_commManager.CurrentCommType).SelectedNode;
			}

			return device.Node;
		}

		private void SessionStarted_TraceabilityStrategyHandler(object sender, TraceabilitySessionEventArgs eventArgs)
		{
			// Detaching first makes the handler one-shot, so later events from the same strategy
			// are not forwarded.
			_traceabilityStrategy.SessionStarted -= SessionStarted_TraceabilityStrategyHandler;
			RaiseSessionStartedEvent(eventArgs.SessionMode, eventArgs.Success);
		}

		private void LogRead_TraceabilityStrategyHandler(object sender, TraceabilityEventArgs traceabilityEventArgs)
		{
			_traceabilityStrategy.LogRead -= LogRead_TraceabilityStrategyHandler;
			RaiseLogReadEvent(traceabilityEventArgs);
		}

		private void RaiseSessionStartedEvent(TraceabilitySessionMode sessionMode, bool success)
		{
            // Copying the delegate to a local keeps a concurrent unsubscribe from nulling it
            // between the check and the call.
            var sessionStarted = SessionStarted;
			if (sessionStarted is null)
			{
				return;
			}

			sessionStarted(this, new TraceabilitySessionEventArgs(sessionMode, success));
		}

		private void RaiseLogReadEvent(TraceabilityEventArgs traceabilityEventArgs)
		{
            var logRead = LogRead;
			if (logRead is null)
			{
				return;
			}

			logRead(this, traceabilityEventArgs);
		}

		/// <summary>
		/// Maps the active link to the interface type passed to the strategy; None and VCP both map
		/// to Serial, and any unlisted value throws ArgumentException.
		/// </summary>
		private TraceabilityInterfaceType GetInterfaceType(CommType commType)
		{
			switch (commType)
			{
				case CommType.Ethernet:
					return TraceabilityInterfaceType.Ethernet;
				case CommType.USB:
					return TraceabilityInterfaceType.Usb;
				case CommType.COM:
					return TraceabilityInterfaceType.Com;
				case CommType.Bluetooth:
					return TraceabilityInterfaceType.Bluetooth;
				case CommType.Custom:
					return TraceabilityInterfaceType.Custom;
				case CommType.None:
					return TraceabilityInterfaceType.Serial;
				case CommType.VCP:
					return TraceabilityInterfaceType.Serial;
				case CommType.WiFi:
					return TraceabilityInterfaceType.WiFi;
				default:
					throw new ArgumentException();
			}
		}
	}
}
