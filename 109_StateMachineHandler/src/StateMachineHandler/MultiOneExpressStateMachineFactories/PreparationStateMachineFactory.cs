using ActivitiesExecutor;
using WorkflowActivities.Generic;
using WorkflowActivities.MultiOneBasic;
using WorkflowActivities.Storage;
using System.Collections.Generic;

namespace StateMachineHandler.MultiOneExpressStateMachineFactories
{
	/// <summary>
	/// Represents an object containing the basic structure of a production state machine.
	/// </summary>
	public class PreparationStateMachineFactory : IMultiOneExpressStateMachineFactory
	{
		/// <summary> State machine initial activities </summary>
		protected const string PREPARE_SYSTEM = "PrepareSystem";
		/// <summary>
		/// CHOOSE_ACTION is reached only after PREPARE_SYSTEM succeeds.
		/// </summary>
		protected const string CHOOSE_ACTION = "ChooseAction";

		/// <summary> State machine shutdown activity names</summary>
		protected const string FAIL_STOP = "FailStop";
		/// <summary>
		/// FAIL_STOP and STOP use different stop activities, so a failure and a normal finish end
		/// through different cleanup.
		/// </summary>
		protected const string STOP = "Stop";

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
			stateMachine.AddTransition(PREPARE_SYSTEM, new Transition(new PrepareBasicSystemActivity(workflowStorage, waitForUserInput))
			{
				OnSuccess = CHOOSE_ACTION,
				OnFailure = FAIL_STOP,
				OnRetry = PREPARE_SYSTEM
			});

			// A successful choice ends this flow at STOP; the chosen action is not run here.
			stateMachine.AddTransition(CHOOSE_ACTION, new Transition(new ChooseActionActivity(workflowStorage, waitForUserInput))
			{
				OnSuccess = STOP,
				OnFailure = FAIL_STOP
			});
			
			// FAIL_STOP and STOP have no outgoing transitions, so every path ends at one of them.
			stateMachine.AddTransition(FAIL_STOP, new Transition(new MultiOneBasicStopActivity(workflowStorage, waitForUserInput)));
			stateMachine.AddTransition(STOP, new Transition(new StopActivity(workflowStorage, waitForUserInput)));

			// Only STOP is listed as final, so a run that ends through FAIL_STOP does not end on a
			// final activity.
			stateMachine.StartActivityId = PREPARE_SYSTEM;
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
