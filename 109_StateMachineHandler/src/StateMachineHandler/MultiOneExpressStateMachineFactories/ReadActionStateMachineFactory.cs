using ActivitiesExecutor;
using DevLayer.Activity;
using DevLayer.Core;
using FeaturesHandler.Activity;
using WorkflowActivities.Generic;
using WorkflowActivities.MultiOneBasic;
using WorkflowActivities.MultiOneExpress;
using WorkflowActivities.Storage;
using System.Collections.Generic;
using System.Linq;

namespace StateMachineHandler.MultiOneExpressStateMachineFactories
{
	/// <summary>
	/// Represents an object containing the basic structure of reading from a device
	/// </summary>
	public class ReadActionStateMachineFactory : IMultiOneExpressStateMachineFactory
	{
		/// <summary> State machine initial activities </summary>
		protected const string PREPARE_SYSTEM = "PrepareSystem";
		/// <summary>
		/// These ids are the keys that chain the read steps, so renaming one means updating every
		/// transition that targets it.
		/// </summary>
		protected const string WAIT_FOR_DEVICE_TO_READ = "WaitForDeviceToRead";
		protected const string INITIALIZE_COMMUNICATION = "InitializeCommunication";
		protected const string IDENTIFY_DEVICE = "IdentifyDevice";
		protected const string GET_DEVICE_PROPERTIES = "GetDeviceProperties";
		protected const string DETERMINE_FEATURE_TO_READ = "DetermineFeaturesToRead";
		protected const string READ_AOC_VALUE = "ReadAocValue";
		protected const string READ_MIN_DIM_LEVEL_ONE_TO_TEN_VOLT = "ReadMinDimLevel1To10V";
		protected const string FINALIZE_COMMUNICATION = "FinalizeCommunication";

		/// <summary> State machine shutdown activity names</summary>
		protected const string STOP = "Stop";

		/// <summary> Outcome used when reading is cancelled </summary>
		private static string ReadingCancelledOutcome
		{
			get
			{
				// The cancel outcome is the procedure status text for a cancelled reading, not the
				// id of an activity in this machine.
				return PROCEDURE.StatusOutcomeToString(ProcedureStatusOutcome.ReadingCancelled);
			}
		}

		/// <summary> Get State Machine </summary>
		/// <param name="workflowStorage">Active workflow storage</param>
		/// <param name="waitForUserInput">Is waiting for user input</param>
		/// <param name="ignoreWarnings">Ignore warnings</param>
		/// <returns>State machine</returns>
		public StateMachine GetStateMachine(MultiOneExpressStorage workflowStorage, bool waitForUserInput, bool ignoreWarnings)
		{
			StateMachine stateMachine = new StateMachine();

			stateMachine.StartActivityId = PREPARE_SYSTEM;
            stateMachine.ShutdownActivityId = STOP;
			// STOP is the final activity; every failure in the read chain is routed through
			// FINALIZE_COMMUNICATION so the NFC session is closed before stopping.
			stateMachine.FinalActivitiesIds = new List<string> { STOP };

            // Add all activities that will be used by the state machine
            stateMachine.AddTransition(PREPARE_SYSTEM, new Transition(new PrepareBasicSystemActivity(workflowStorage, waitForUserInput))
			{
				OnSuccess = WAIT_FOR_DEVICE_TO_READ,
				OnFailure = FINALIZE_COMMUNICATION,
				OnRetry = PREPARE_SYSTEM,
			});

			// Cancelling the wait goes to the cancelled-reading outcome instead of an activity, so
			// neither communication nor finalization runs on that path.
			stateMachine.AddTransition(WAIT_FOR_DEVICE_TO_READ, new Transition(new WaitForDeviceToReadActivity(workflowStorage, waitForUserInput))
			{
				OnSuccess = INITIALIZE_COMMUNICATION,
				OnCancel = ReadingCancelledOutcome,
				OnFailure = FINALIZE_COMMUNICATION
			});

			stateMachine.AddTransition(INITIALIZE_COMMUNICATION, new Transition(new InitializeNfcCommunicationActivity(workflowStorage, waitForUserInput))
			{
				OnSuccess = IDENTIFY_DEVICE,
				OnFailure = FINALIZE_COMMUNICATION,
			});

			// Identification is the only step given ignoreWarnings and the application profile.
			stateMachine.AddTransition(IDENTIFY_DEVICE, new Transition(new IdentifyDeviceActivity(workflowStorage, waitForUserInput, ignoreWarnings, workflowStorage.ApplicationProfile))
			{
				OnSuccess = GET_DEVICE_PROPERTIES,
				OnFailure = FINALIZE_COMMUNICATION,
			});

			stateMachine.AddTransition(GET_DEVICE_PROPERTIES, new Transition(new GetDevicePropertiesActivity(workflowStorage, waitForUserInput))
			{
				OnSuccess = DETERMINE_FEATURE_TO_READ,
				OnFailure = FINALIZE_COMMUNICATION,
			});

            // Whatever the features step decides, its success always continues to the
            // output-current read next, followed by the 1-10V minimum dim level read.
            stateMachine.AddTransition(DETERMINE_FEATURE_TO_READ, new Transition(new DetermineFeaturesToReadActivity(workflowStorage, waitForUserInput))
			{
				OnSuccess = READ_AOC_VALUE,
				OnFailure = FINALIZE_COMMUNICATION,
			});

            stateMachine.AddTransition(READ_AOC_VALUE, new Transition(new ReadAocValueActivity(workflowStorage, waitForUserInput))
			{
				OnSuccess = READ_MIN_DIM_LEVEL_ONE_TO_TEN_VOLT,
				OnFailure = FINALIZE_COMMUNICATION,
			});

            // This is the last read step, so success and failure both go to finalization and the
            // session is closed either way.
            stateMachine.AddTransition(READ_MIN_DIM_LEVEL_ONE_TO_TEN_VOLT, new Transition(new ReadMinDimLevel1To10VActivity(workflowStorage, waitForUserInput))
			{
				OnSuccess = FINALIZE_COMMUNICATION,
				OnFailure = FINALIZE_COMMUNICATION,
			});

			// Finalization goes to STOP on any outcome, so a failed close does not keep the flow
			// from shutting down.
			stateMachine.AddTransition(FINALIZE_COMMUNICATION, new Transition(new BasicReadFinalizeNfcCommunicationActivity(workflowStorage, waitForUserInput))
			{
				OnSuccess = STOP,
				OnFailure = STOP,
			});

			// STOP has no outgoing transitions and ends the machine.
			stateMachine.AddTransition(STOP, new Transition(new MultiOneBasicStopActivity(workflowStorage, waitForUserInput)));

			return stateMachine;
		}
		
		/// <summary> Modify State Machine </summary>
		/// <param name="stateMachine">State machine to modify</param>
		/// <param name="workflowStorage">Active workflow storage</param>
		/// <param name="waitForUserInput">Is waiting for user input</param>
		public void ModifyStateMachine(StateMachine stateMachine, MultiOneExpressStorage workflowStorage, bool waitForUserInput)
		{
		}
	}
}
