/*
 * Assembles a linear read workflow: prepare the system, wait for a device, open NFC communication,
 * identify the device, read its properties and AOC value, then finalize communication. Each
 * state's success target is the next state in that order. Every failure goes straight to Stop, so
 * a failure before FinalizeCommunication skips that state. Every activity is built with the same
 * storage object and waitForUserInput flag.
 */
using ActivitiesExecutor;
using ActivitiesInterface;
using DevLayer.Activity;
using FeaturesHandler.Activity;
using Utility;
using WorkflowActivities;
using WorkflowActivities.Generic;
using WorkflowActivities.MultiOneBasic;
using WorkflowActivities.Storage;
using WorkflowDataHandler;

namespace StateMachineHandler.MultiOneBasicStateMachineFactories
{
	public class ReadActionStateMachineFactory : IMultiOneBasicStateMachineFactory
	{
		protected const string PREPARE_SYSTEM = "PrepareSystem";
		protected const string WAIT_FOR_DEVICE_TO_READ = "WaitForDeviceToRead";
		protected const string INITIALIZE_COMMUNICATION = "InitializeCommunication";
		protected const string IDENTIFY_DEVICE = "IdentifyDevice";
		protected const string GET_DEVICE_PROPERTIES = "GetDeviceProperties";
		protected const string READ_AOC_VALUE = "ReadAocValue";
		protected const string FINALIZE_COMMUNICATION = "FinalizeCommunication";
		protected const string STOP = "Stop";

		/// <summary>
		/// Shared cancel target. Only WaitForDeviceToRead sets OnCancel here, so a cancel while
		/// waiting ends the workflow at Stop.
		/// </summary>
		private static string onCancel { get { return STOP; } }

		public StateMachine GetStateMachine(MultiOneBasicStorage workflowStorage, bool waitForUserInput, bool ignoreWarnings)
		{
			StateMachine machine = new StateMachine();

			machine.AddTransition($"{STOP}",
				new Transition(
					new MultiOneBasicStopActivity(
						workflowStorage, waitForUserInput)));


			machine.AddTransition($"{PREPARE_SYSTEM}",
				new Transition(
					new PrepareBasicSystemActivity(
						workflowStorage, waitForUserInput))
				{
					OnSuccess = $"{WAIT_FOR_DEVICE_TO_READ}",
					OnFailure = $"{STOP}",
					OnRetry = $"{PREPARE_SYSTEM}"
				});

			// This is written while the graph is being built, before any activity runs. When the
			// machine is returned, the storage already holds the WaitingToRead step name with an
			// empty GUI message.
			workflowStorage.StepAndGuiMessage = new System.Tuple<string, string>(
				System.Enum.GetName(typeof(Step), Step.WaitingToRead), string.Empty);
			machine.AddTransition($"{WAIT_FOR_DEVICE_TO_READ}",
				new Transition(
					new WaitForDeviceToReadActivity(
						workflowStorage, waitForUserInput))
				{
					OnSuccess = $"{INITIALIZE_COMMUNICATION}",
					OnCancel = onCancel,
					OnFailure = $"{STOP}"
				});

			machine.AddTransition($"{INITIALIZE_COMMUNICATION}",
				new Transition(
					new InitializeNfcCommunicationActivity(
						workflowStorage, waitForUserInput))
				{
					OnSuccess = $"{IDENTIFY_DEVICE}",
					OnFailure = $"{STOP}"
				});

			// ignoreWarnings and ApplicationProfile.MultiOneBasic go only to device
			// identification. Every other activity receives just the storage and the user-input
			// flag.
			machine.AddTransition($"{IDENTIFY_DEVICE}",
				new Transition(
					new IdentifyDeviceActivity(
						workflowStorage, waitForUserInput, ignoreWarnings, ApplicationProfile.MultiOneBasic))
				{
					OnSuccess = $"{GET_DEVICE_PROPERTIES}",
					OnFailure = $"{STOP}"
				});

			machine.AddTransition($"{GET_DEVICE_PROPERTIES}",
				new Transition(
					new GetDevicePropertiesActivity(
						workflowStorage, waitForUserInput))
				{
					OnSuccess = $"{READ_AOC_VALUE}",
					OnFailure = $"{STOP}"
				});

			machine.AddTransition($"{READ_AOC_VALUE}",
				new Transition(
					new ReadAocValueActivity(
						workflowStorage, waitForUserInput))
				{
					OnSuccess = $"{FINALIZE_COMMUNICATION}",
					OnFailure = $"{STOP}"
				});

			machine.AddTransition($"{FINALIZE_COMMUNICATION}",
				new Transition(
					new BasicReadFinalizeNfcCommunicationActivity(
						workflowStorage, waitForUserInput))
				{
					OnSuccess = $"{STOP}",
					OnFailure = $"{STOP}"
				});

			// Stop is the only final state and also the shutdown state. It has no outcome targets
			// of its own.
			machine.StartActivityId = $"{PREPARE_SYSTEM}";
			machine.FinalActivitiesIds = new System.Collections.Generic.List<string> { $"{STOP}" };
			machine.ShutdownActivityId = $"{STOP}";
			return machine;
		}

		/// <summary>
		/// Makes no change to the given machine or storage.
		/// </summary>
		public void ModifyStateMachine(StateMachine stateMachine, MultiOneBasicStorage workflowStorage, bool waitForUserInput)
		{

		}
	}
}
