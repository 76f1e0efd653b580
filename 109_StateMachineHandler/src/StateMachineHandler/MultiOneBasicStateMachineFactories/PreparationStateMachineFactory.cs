/*
 * Builds a small preparation workflow graph and returns it without running it. PrepareSystem is
 * the start state and its retry target is itself. On success it moves to ChooseAction, which ends
 * in Stop on success. Failure from either state goes to FailStop. Every activity is built with the
 * same storage object and waitForUserInput flag, and ignoreWarnings is accepted but not passed to
 * any of them.
 */
using ActivitiesExecutor;
using ActivitiesInterface;
using WorkflowActivities;
using WorkflowActivities.Generic;
using WorkflowActivities.MultiOneBasic;
using WorkflowActivities.Storage;

namespace StateMachineHandler.MultiOneBasicStateMachineFactories
{
	public class PreparationStateMachineFactory : IMultiOneBasicStateMachineFactory
	{
		// Plugin Constants
		// Machine States
		protected const string PREPARE_SYSTEM = "PrepareSystem";
		protected const string CHOOSE_ACTION = "ChooseAction";
		protected const string FAIL_STOP = "FailStop";
		protected const string STOP = "Stop";

		public StateMachine GetStateMachine(MultiOneBasicStorage workflowStorage, bool waitForUserInput, bool ignoreWarnings)
		{
			StateMachine machine = new StateMachine();

			machine.AddTransition($"{STOP}", new Transition(new StopActivity(
				workflowStorage, waitForUserInput)));


			machine.AddTransition($"{CHOOSE_ACTION}",
				new Transition(
					new ChooseActionActivity(
						workflowStorage, waitForUserInput))
				{ OnSuccess = $"{STOP}", OnFailure = $"{FAIL_STOP}" }
			);

			// The retry target is PrepareSystem itself, so this graph places no limit on how many
			// times preparation repeats. Its failure path joins ChooseAction's at FailStop.
			machine.AddTransition($"{PREPARE_SYSTEM}",
				new Transition(
					new PrepareBasicSystemActivity(
						workflowStorage, waitForUserInput))
				{ OnSuccess = $"{CHOOSE_ACTION}", OnFailure = $"{FAIL_STOP}", OnRetry = $"{PREPARE_SYSTEM}" }
			);

			machine.AddTransition($"{FAIL_STOP}",
				new Transition(
					new MultiOneBasicStopActivity(
						workflowStorage, waitForUserInput))
			);
			machine.StartActivityId = $"{PREPARE_SYSTEM}";
			// Only Stop is listed as final and used for shutdown. FailStop is a separate state
			// with its own stop activity and is not in this list.
			machine.FinalActivitiesIds = new System.Collections.Generic.List<string> { $"{STOP}" };
			machine.ShutdownActivityId = STOP;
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
