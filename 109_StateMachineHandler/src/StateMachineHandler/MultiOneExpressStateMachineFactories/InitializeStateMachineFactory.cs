using ActivitiesExecutor;
using WorkflowActivities;
using WorkflowActivities.MultiOneExpress;
using WorkflowActivities.Generic;
using WorkflowActivities.MultiOneBasic;
using WorkflowActivities.Storage;
using System.Collections.Generic;

namespace StateMachineHandler.MultiOneExpressStateMachineFactories
{
	/// <summary>
	/// Represents an object containing the basic structure of a production state machine.
	/// </summary>
	public class InitializeStateMachineFactory : IMultiOneExpressStateMachineFactory
	{
		/// <summary>
		/// Activity ids are the keys that link transitions, so each OnSuccess, OnFailure or OnRetry
		/// target must match one of these strings exactly.
		/// </summary>
		private const string SELECT_DEFAULT_PRINTER = "SelectDefaultPrinter";
		private const string VALIDATE_DIRECT_PRINTER = "ValidateDirectPrinter";
		private const string STOP = "Stop";

		/// <summary>
		/// Create the state machine object and populate it with activities unique to the production state machine.
		/// </summary>
		/// <param name="workflowStorage">Storage object to be used by state machine</param>
		/// <param name="waitForUserInput">Indicates if activities will wait for user input to start execution</param>
		/// <param name="ignoreWarnings">Indicates if warnings should be ignored</param>
		/// <returns>The state machine object</returns>
		public StateMachine GetStateMachine(MultiOneExpressStorage workflowStorage, bool waitForUserInput, bool ignoreWarnings)
		{
			StateMachine stateMachine = new StateMachine();


			// Add all activities that will be used by the state machine
			stateMachine.AddTransition(SELECT_DEFAULT_PRINTER, new Transition(new SelectDefaultPrinterActivity(workflowStorage, waitForUserInput))
			{
				OnSuccess = VALIDATE_DIRECT_PRINTER,
				OnFailure = STOP
			});

			// Every outcome of validation ends in STOP except a retry, which loops back to printer
			// selection so the user can pick another printer.
			stateMachine.AddTransition(VALIDATE_DIRECT_PRINTER, new Transition(new ValidateDirectPrinterActivity(workflowStorage, waitForUserInput))
			{
				OnSuccess = STOP,
				OnFailure = STOP,
				OnRetry = SELECT_DEFAULT_PRINTER,
			});

			// The stop activity is built with true rather than waitForUserInput, so this one does
			// not depend on the caller's input mode.
			stateMachine.AddTransition(STOP, new Transition(new MultiOneBasicStopActivity(workflowStorage, true))); // Printer select. So disconnect.

			// The flow always begins by selecting the default printer; STOP serves as both
			// shutdown activity and the only final activity.
			stateMachine.StartActivityId = SELECT_DEFAULT_PRINTER;
			stateMachine.FinalActivitiesIds = new List<string> { STOP };
			stateMachine.ShutdownActivityId = STOP;
			return stateMachine;
		}

		/// <summary>
		/// Modify an already existing state machine.
		/// </summary>
		/// <param name="stateMachine">State machine to modify</param>
		/// <param name="workflowStorage">Storage object to be used by state machine</param>
		/// <param name="waitForUserInput">Indicates if activities will wait for user input to start execution</param>
		public void ModifyStateMachine(StateMachine stateMachine, MultiOneExpressStorage workflowStorage, bool waitForUserInput)
		{
		}
	}
}
