/*
 * Builds the express start workflow as a loop over devices. After a one-time PrepareSystem, each
 * pass waits for a device and identifies it over NFC. It then creates the AOC and minimum dim
 * level features and writes and verifies them between SetAccessLevel and ResetAccessLevel. Finally
 * it finalizes communication, generates and prints a label, and returns to waiting for the next
 * device. All activities share one storage object and the waitForUserInput flag. ignoreWarnings
 * and the MultiOneExpress profile reach only device identification.
 */
using ActivitiesExecutor;
using ActivitiesInterface;
using DevLayer.Activity;
using FeaturesHandler.Activity;
using Security.Activity;
using Traceability.Activity;
using Utility;
using WorkflowActivities;
using WorkflowActivities.Generic;
using WorkflowActivities.MultiOneBasic;
using WorkflowActivities.MultiOneExpress;
using WorkflowActivities.Storage;
using WorkflowDataHandler;

namespace StateMachineHandler.MultiOneExpressStateMachineFactories
{
	public class StartActionStateMachineFactory : IMultiOneExpressStateMachineFactory
	{
		protected const string PREPARE_SYSTEM = "PrepareSystem";
		protected const string WAIT_FOR_DEVICE_TO_START = "WaitForDeviceToStart";
		protected const string INITIALIZE_COMMUNICATION = "InitializeCommunication";
		protected const string IDENTIFY_DEVICE = "IdentifyDevice";
		protected const string INITIALIZE_FEATURES_TO_WRITE = "InitializeFeaturesToWrite";
		protected const string CREATE_AOC_FEATURE = "CreateAocFeature";
		/// <summary>
		/// The constant's name and its id text differ. The state id is
		/// CreateMinDimLevel1ToTenVFeature, and the activity behind it is
		/// CreateMinDimLevel1To10VFeatureActivity.
		/// </summary>
		protected const string CREATE_MIN_DIM_LEVEL_ONE_TO_TEN_VOLT_FEATURE = "CreateMinDimLevel1ToTenVFeature";
		/// <summary>
		/// The state id spells out HandleOemWriteProtection. The activity registered under it is
		/// HandleOwpSimplifiedWorkflowActivity.
		/// </summary>
		protected const string HANDLE_OWP = "HandleOemWriteProtection";
		protected const string SET_ACCESS_LEVEL = "SetAccessLevel";
		protected const string TRACEABILITY = "Traceability";
		protected const string SET_FEATURE_WRITE_FLAGS = "SetFeatureWriteFlags";
		protected const string WRITE_FEATURE_DATA = "WriteFeatureData";
		protected const string VERIFY_FEATURE_DATA = "VerifyFeatureData";
		protected const string RESET_ACCESS_LEVEL = "ResetAccessLevel";
		protected const string FINALIZE_COMMUNICATION = "FinalizeCommunication";
		/// <summary>
		/// This is the last per-device state. Its success target is WaitForDeviceToStart, not Stop,
		/// which makes the workflow repeat for another device.
		/// </summary>
		protected const string DONE_AND_WAIT_FOR_DEVICE_TO_START = "DoneAndWaitForDeviceToStart";
		protected const string STOP = "Stop";
		/// <summary>
		/// The label states follow FinalizeCommunication in this order: GenerateLabelImage,
		/// SelectDefaultPrinter, ValidateDirectPrinterBeforePrinting, Printing. A retry from
		/// validation goes back to SelectDefaultPrinter, so selection and validation can repeat
		/// before printing.
		/// </summary>
		protected const string GENERATE_LABEL_IMAGE = "GenerateLabelImage";
		protected const string VALIDATE_DIRECT_PRINTER_BEFORE_PRINTING = "ValidateDirectPrinterBeforePrinting";
		protected const string PRINTING = "Printing";
		protected const string SELECT_DEFAULT_PRINTER = "SelectDefaultPrinter";

		/// <summary>
		/// Cancel target for every state from WaitForDeviceToStart through
		/// DoneAndWaitForDeviceToStart. Changing this one property reroutes all of their cancels.
		/// PrepareSystem and Stop have no cancel target.
		/// </summary>
		private static string onCancel { get { return STOP; } }

		/// <summary>
		/// Registers all twenty-one states with their outcome targets; nothing runs here. One
		/// device's success path is WaitForDeviceToStart, InitializeCommunication, IdentifyDevice,
		/// InitializeFeaturesToWrite, CreateAocFeature, CreateMinDimLevel1ToTenVFeature,
		/// HandleOemWriteProtection, SetAccessLevel, Traceability, SetFeatureWriteFlags,
		/// WriteFeatureData, VerifyFeatureData, ResetAccessLevel, FinalizeCommunication, then the
		/// four label states and DoneAndWaitForDeviceToStart.
		/// </summary>
		public StateMachine GetStateMachine(MultiOneExpressStorage workflowStorage, bool waitForUserInput, bool ignoreWarnings)
		{
			var machine = new StateMachine();

			// The step is set once, at build time, to Initialization with an empty message. No
			// later transition in this graph sets it again.
			workflowStorage.StepAndGuiMessage = new System.Tuple<string, string>(
				System.Enum.GetName(typeof(Step), Step.Initialization), string.Empty);

			// Prepare system
			machine.AddTransition($"{PREPARE_SYSTEM}",
				new Transition(
					new PrepareBasicSystemActivity(
						workflowStorage, waitForUserInput))
				{
					OnSuccess = $"{WAIT_FOR_DEVICE_TO_START}",
					OnFailure = $"{STOP}",
					OnRetry = $"{PREPARE_SYSTEM}"
				});

			// Wait for device to start
			machine.AddTransition($"{WAIT_FOR_DEVICE_TO_START}",
				new Transition(
					new WaitForDeviceToStartActivity(
						workflowStorage, waitForUserInput))
				{
					OnSuccess = $"{INITIALIZE_COMMUNICATION}",
					OnCancel = onCancel,
					OnFailure = $"{STOP}"
				});

			// Initialize communication
			machine.AddTransition($"{INITIALIZE_COMMUNICATION}",
				new Transition(
					new InitializeNfcCommunicationActivity(
						workflowStorage, waitForUserInput))
				{
					OnSuccess = $"{IDENTIFY_DEVICE}",
					OnCancel = onCancel,
					OnFailure = $"{STOP}"
				});

			// Identify device
			machine.AddTransition($"{IDENTIFY_DEVICE}",
				new Transition(
					new IdentifyDeviceActivity(
						workflowStorage, waitForUserInput, ignoreWarnings, ApplicationProfile.MultiOneExpress))
				{
					OnSuccess = $"{INITIALIZE_FEATURES_TO_WRITE}",
					OnCancel = onCancel,
					OnFailure = $"{STOP}"
				});

			// Initialize features list
			machine.AddTransition($"{INITIALIZE_FEATURES_TO_WRITE}",
				new Transition(
					new InitializeFeaturesToWriteActivity(
						workflowStorage, waitForUserInput))
				{
					OnSuccess = $"{CREATE_AOC_FEATURE}",
					OnCancel = onCancel,
					OnFailure = $"{STOP}"
				});
			// Feature creation follows InitializeFeaturesToWrite. AOC is created first, then the
			// minimum dim level feature, and both come before the write flags are set and the data
			// is written.
			machine.AddTransition($"{CREATE_AOC_FEATURE}",
				new Transition(
					new CreateAocFeatureActivity(
						workflowStorage, waitForUserInput))
				{
					OnSuccess = $"{CREATE_MIN_DIM_LEVEL_ONE_TO_TEN_VOLT_FEATURE}",
					OnCancel = onCancel,
					OnFailure = $"{STOP}"
				});

			// Create DIM feature
			machine.AddTransition($"{CREATE_MIN_DIM_LEVEL_ONE_TO_TEN_VOLT_FEATURE}",
				new Transition(
					new CreateMinDimLevel1To10VFeatureActivity(
						workflowStorage, waitForUserInput))
				{
					OnSuccess = $"{HANDLE_OWP}",
					OnCancel = onCancel,
					OnFailure = $"{STOP}"
				});

			// Handle OWP
			machine.AddTransition($"{HANDLE_OWP}",
				new Transition(
					new HandleOwpSimplifiedWorkflowActivity(
						workflowStorage, waitForUserInput))
				{
					OnSuccess = $"{SET_ACCESS_LEVEL}",
					OnCancel = onCancel,
					OnFailure = $"{STOP}"
				});

			// Set access level
			machine.AddTransition($"{SET_ACCESS_LEVEL}",
				new Transition(
					new SetAccessLevelActivity(
						workflowStorage, waitForUserInput))
				{
					OnSuccess = $"{TRACEABILITY}",
					OnCancel = onCancel,
					OnFailure = $"{STOP}"
				});

			// Create traceability
			machine.AddTransition($"{TRACEABILITY}",
				new Transition(
					new TraceabilityActivity(
						workflowStorage, waitForUserInput))
				{
					OnSuccess = $"{SET_FEATURE_WRITE_FLAGS}",
					OnCancel = onCancel,
					OnFailure = $"{STOP}"
				});

			// Create set feature write flags
			machine.AddTransition($"{SET_FEATURE_WRITE_FLAGS}",
				new Transition(
					new SetFeatureWriteFlagsActivity(
						workflowStorage, waitForUserInput))
				{
					OnSuccess = $"{WRITE_FEATURE_DATA}",
					OnCancel = onCancel,
					OnFailure = $"{STOP}"
				});

			// Write Feature Data
			machine.AddTransition($"{WRITE_FEATURE_DATA}",
				new Transition(
					new WriteFeatureDataActivity(
						workflowStorage, waitForUserInput))
				{
					OnSuccess = $"{VERIFY_FEATURE_DATA}",
					OnCancel = onCancel,
					OnFailure = $"{STOP}"
				});

			// Verify Feature Data
			machine.AddTransition($"{VERIFY_FEATURE_DATA}",
				new Transition(
					new VerifyFeatureDataActivity(
						workflowStorage, waitForUserInput))
				{
					OnSuccess = $"{RESET_ACCESS_LEVEL}",
					OnCancel = onCancel,
					OnFailure = $"{STOP}"
				});

			// Reset access level
			machine.AddTransition($"{RESET_ACCESS_LEVEL}",
				new Transition(
					new ResetAccessLevelActivity(
						workflowStorage, waitForUserInput))
				{
					OnSuccess = $"{FINALIZE_COMMUNICATION}",
					OnCancel = onCancel,
					OnFailure = $"{STOP}"
				});

			// Finalize communication
			machine.AddTransition($"{FINALIZE_COMMUNICATION}",
				new Transition(
					new FinalizeNfcCommunicationActivity(
						workflowStorage, waitForUserInput))
				{
					OnSuccess = $"{GENERATE_LABEL_IMAGE}",
					OnCancel = onCancel,
					OnFailure = $"{STOP}"
				});

			// Generate label image
			machine.AddTransition($"{GENERATE_LABEL_IMAGE}",
				new Transition(
					new ExpressGenerateLabelImageActivity(
						workflowStorage, waitForUserInput))
				{
					OnSuccess = $"{SELECT_DEFAULT_PRINTER}",
					OnCancel = onCancel,
					OnFailure = $"{STOP}"
				});

			// Select default printer
			machine.AddTransition($"{SELECT_DEFAULT_PRINTER}",
				new Transition(
					new SelectDefaultPrinterActivity(
						workflowStorage, waitForUserInput))
				{
					OnSuccess = $"{VALIDATE_DIRECT_PRINTER_BEFORE_PRINTING}",
					OnCancel = onCancel,
					OnFailure = $"{STOP}"
				});

			// Validate direct printer before printing
			machine.AddTransition($"{VALIDATE_DIRECT_PRINTER_BEFORE_PRINTING}",
				new Transition(
					new ValidateDirectPrinterActivity(
						workflowStorage, waitForUserInput))
				{
					OnSuccess = $"{PRINTING}",
					OnCancel = onCancel,
					OnRetry = $"{SELECT_DEFAULT_PRINTER}",
					OnFailure = $"{STOP}"
				});

			// Printing
			machine.AddTransition($"{PRINTING}",
				new Transition(
					new PrintingActivity(
						workflowStorage, waitForUserInput))
				{
					OnSuccess = $"{DONE_AND_WAIT_FOR_DEVICE_TO_START}",
					OnCancel = onCancel,
					OnFailure = $"{STOP}"
				});

			// States to Restart Flow
			// wait again to start another device
			machine.AddTransition($"{DONE_AND_WAIT_FOR_DEVICE_TO_START}",
				new Transition(
					new DoneAndWaitForDeviceToStartActivity(
						workflowStorage, waitForUserInput))
				{
					OnSuccess = $"{WAIT_FOR_DEVICE_TO_START}",
					OnCancel = onCancel,
					OnFailure = $"{STOP}"
				});

			// Stop has no outcome targets. Every other state except PrepareSystem reaches it
			// through cancel or failure, and PrepareSystem reaches it only through failure.
			machine.AddTransition($"{STOP}",
				new Transition(
					new MultiOneBasicStopActivity(
						workflowStorage, waitForUserInput)));
			// PrepareSystem runs only at start. The per-device loop re-enters at
			// WaitForDeviceToStart, and no state but PrepareSystem itself targets it, so
			// preparation is not repeated for later devices.
			machine.StartActivityId = $"{PREPARE_SYSTEM}";
			machine.FinalActivitiesIds = new System.Collections.Generic.List<string> { $"{STOP}" };
			// The constant is used directly here. The interpolated form used elsewhere produces
			// the same text, so both refer to the one Stop state.
			machine.ShutdownActivityId = STOP;

			return machine;
		}

		/// <summary>
		/// Makes no change to the given machine or storage.
		/// </summary>
		public void ModifyStateMachine(StateMachine stateMachine, MultiOneExpressStorage workflowStorage, bool waitForUserInput)
		{

		}
	}
}
