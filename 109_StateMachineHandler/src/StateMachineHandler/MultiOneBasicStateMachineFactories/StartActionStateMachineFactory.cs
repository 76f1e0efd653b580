/*
 * Builds the state machine for a repeated device-programming run under the MultiOneBasic profile.
 * GetStateMachine creates one activity per step, binds each to the same MultiOneBasicStorage and
 * waitForUserInput flag, and links them through transitions keyed by the string identifiers
 * declared at the end of the class. Control starts at PrepareSystem and then waits for a device.
 * It runs communication set-up, identification, feature preparation, access level, traceability,
 * write and verify steps, then closes communication and returns to waiting, so each pass handles
 * one device. Every failure and every cancel leads to Stop, which is both the only final activity
 * and the shutdown activity.
 */
using System;
using System.Collections.Generic;
using ActivitiesExecutor;
using ActivitiesInterface;
using DevLayer.Activity;
using FeaturesHandler.Activity;
using Security.Activity;
using Traceability.Activity;
using Utility;
using WorkflowActivities;
using WorkflowActivities.MultiOneBasic;
using WorkflowActivities.Storage;
using WorkflowDataHandler;

namespace StateMachineHandler.MultiOneBasicStateMachineFactories
{
    /// <summary>
    /// The factory keeps no state of its own. Each GetStateMachine call builds a new StateMachine
    /// with new activity instances, so machines from separate calls share only the storage object
    /// that is passed in.
    /// </summary>
    public class StartActionStateMachineFactory : IMultiOneBasicStateMachineFactory
    {
        #region IStateMachineFactoryInterface Implementation

        /// <inheritdoc />
        public StateMachine GetStateMachine(
            MultiOneBasicStorage workflowStorage, bool waitForUserInput, bool ignoreWarnings)
        {
            // Activities are linked only through the string identifiers given to AddTransition, so
            // the names of these local variables play no part in the routing.
            var stateMachine = new StateMachine();

            #region Create Activities

            // Every activity receives the same storage instance, which is the only state shared
            // between steps here. The waitForUserInput flag is passed through to each activity
            // unchanged.
            var prepareSystem = new PrepareBasicSystemActivity(
                workflowStorage, waitForUserInput);
            var doneAndWaitForDeviceToStart = new DoneAndWaitForDeviceToStartActivity(
                workflowStorage, waitForUserInput);
            var initializeCommunication = new InitializeNfcCommunicationActivity(
                workflowStorage, waitForUserInput);
            // Device identification is the only activity that also takes ignoreWarnings and an
            // explicit application profile. The other activities get just the storage and the
            // user-input flag.
            var identifyDevice = new IdentifyDeviceActivity(
                workflowStorage, waitForUserInput, ignoreWarnings, ApplicationProfile.MultiOneBasic);
            var initializeFeaturesToWrite = new InitializeFeaturesToWriteActivity(
                workflowStorage, waitForUserInput);
            var aocFeature = new CreateAocFeatureActivity(
                workflowStorage, waitForUserInput);
            var handleOwp = new HandleOwpSimplifiedWorkflowActivity(
                workflowStorage, waitForUserInput);
            var setAccessLevel = new SetAccessLevelActivity(
                workflowStorage, waitForUserInput);
            var traceability = new TraceabilityActivity(
                workflowStorage, waitForUserInput);
            var setFeatureWriteFlags = new SetFeatureWriteFlagsActivity(
                workflowStorage, waitForUserInput);
            var writeFeatureData = new WriteFeatureDataActivity(
                workflowStorage, waitForUserInput);
            var verifyFeatureData = new VerifyFeatureDataActivity(
                workflowStorage, waitForUserInput);
            var resetAccessLevel = new ResetAccessLevelActivity(
                workflowStorage, waitForUserInput);
            var finalizeCommunication = new FinalizeNfcCommunicationActivity(
                workflowStorage, waitForUserInput);
            var waitForDeviceToStart = new WaitForDeviceToStartActivity(
                workflowStorage, waitForUserInput);
            var multiOneBasicStopActivity = new MultiOneBasicStopActivity(
                workflowStorage, waitForUserInput);

            #endregion
            #region StateMachine, Bottom UI, Start- and Shutdown Activity

            // Sets the step name and an empty GUI message in the shared storage before any
            // activity runs. The first item comes from Enum.GetName on Step.MultiOneBasic_Write,
            // so it holds the member name "MultiOneBasic_Write" rather than its numeric value.
            workflowStorage.StepAndGuiMessage = new Tuple<string, string>(
                Enum.GetName(typeof(Step), Step.MultiOneBasic_Write),
                string.Empty);

            #endregion
            #region State Machine Transitions

            // PrepareSystem is the only transition with an OnRetry target, which points back at
            // itself, and it has no OnCancel target. It runs once per machine start because no
            // other transition leads back to it.
            stateMachine.AddTransition(
                StartActionStateMachineFactory.PREPARE_SYSTEM,
                new Transition(prepareSystem)
                {
                    OnSuccess = StartActionStateMachineFactory.WAIT_FOR_DEVICE_TO_START,
                    OnFailure = StartActionStateMachineFactory.STOP,
                    OnRetry = StartActionStateMachineFactory.PREPARE_SYSTEM
                });

            // Entry point of the per-device loop, reached from PrepareSystem on the first run and
            // from DoneAndWaitForDeviceToStart after each finished device. It has no retry target.
            stateMachine.AddTransition(
                StartActionStateMachineFactory.WAIT_FOR_DEVICE_TO_START,
                new Transition(waitForDeviceToStart)
                {
                    OnSuccess = StartActionStateMachineFactory.INITIALIZE_COMMUNICATION,
                    OnCancel = StartActionStateMachineFactory.CancelActivityId,
                    OnFailure = StartActionStateMachineFactory.STOP
                });

            // From here on every step follows the same pattern: success moves to the next step in
            // the chain, while cancel and failure both end at Stop.
            stateMachine.AddTransition(
                StartActionStateMachineFactory.INITIALIZE_COMMUNICATION,
                new Transition(initializeCommunication)
                {
                    OnSuccess = StartActionStateMachineFactory.IDENTIFY_DEVICE,
                    OnCancel = StartActionStateMachineFactory.CancelActivityId,
                    OnFailure = StartActionStateMachineFactory.STOP
                });

            stateMachine.AddTransition(
                StartActionStateMachineFactory.IDENTIFY_DEVICE,
                new Transition(identifyDevice)
                {
                    OnSuccess = StartActionStateMachineFactory.INITIALIZE_FEATURES_TO_WRITE,
                    OnCancel = StartActionStateMachineFactory.CancelActivityId,
                    OnFailure = StartActionStateMachineFactory.STOP
                });

            stateMachine.AddTransition(
                StartActionStateMachineFactory.INITIALIZE_FEATURES_TO_WRITE,
                new Transition(initializeFeaturesToWrite)
                {
                    OnSuccess = StartActionStateMachineFactory.CREATE_AOC_FEATURE,
                    OnCancel = StartActionStateMachineFactory.CancelActivityId,
                    OnFailure = StartActionStateMachineFactory.STOP
                });

            stateMachine.AddTransition(
                StartActionStateMachineFactory.CREATE_AOC_FEATURE,
                new Transition(aocFeature)
                {
                    OnSuccess = StartActionStateMachineFactory.HANDLE_OWP,
                    OnCancel = StartActionStateMachineFactory.CancelActivityId,
                    OnFailure = StartActionStateMachineFactory.STOP
                });

            stateMachine.AddTransition(
                StartActionStateMachineFactory.HANDLE_OWP,
                new Transition(handleOwp)
                {
                    OnSuccess = StartActionStateMachineFactory.SET_ACCESS_LEVEL,
                    OnCancel = StartActionStateMachineFactory.CancelActivityId,
                    OnFailure = StartActionStateMachineFactory.STOP
                });

            // SetAccessLevel runs before the write and verify steps, and ResetAccessLevel runs
            // after them. A failure or cancel anywhere in between goes directly to Stop without
            // passing through ResetAccessLevel or FinalizeCommunication.
            stateMachine.AddTransition(
                StartActionStateMachineFactory.SET_ACCESS_LEVEL,
                new Transition(setAccessLevel)
                {
                    OnSuccess = StartActionStateMachineFactory.TRACEABILITY,
                    OnCancel = StartActionStateMachineFactory.CancelActivityId,
                    OnFailure = StartActionStateMachineFactory.STOP
                });

            stateMachine.AddTransition(
                StartActionStateMachineFactory.TRACEABILITY,
                new Transition(traceability)
                {
                    OnSuccess = StartActionStateMachineFactory.SET_FEATURE_WRITE_FLAGS,
                    OnCancel = StartActionStateMachineFactory.CancelActivityId,
                    OnFailure = StartActionStateMachineFactory.STOP
                });

            stateMachine.AddTransition(
                StartActionStateMachineFactory.SET_FEATURE_WRITE_FLAGS,
                new Transition(setFeatureWriteFlags)
                {
                    OnSuccess = StartActionStateMachineFactory.WRITE_FEATURE_DATA,
                    OnCancel = StartActionStateMachineFactory.CancelActivityId,
                    OnFailure = StartActionStateMachineFactory.STOP
                });

            // Write is followed directly by verify, so VerifyFeatureData runs only after
            // WriteFeatureData reports success.
            stateMachine.AddTransition(
                StartActionStateMachineFactory.WRITE_FEATURE_DATA,
                new Transition(writeFeatureData)
                {
                    OnSuccess = StartActionStateMachineFactory.VERIFY_FEATURE_DATA,
                    OnCancel = StartActionStateMachineFactory.CancelActivityId,
                    OnFailure = StartActionStateMachineFactory.STOP
                });

            stateMachine.AddTransition(
                StartActionStateMachineFactory.VERIFY_FEATURE_DATA,
                new Transition(verifyFeatureData)
                {
                    OnSuccess = StartActionStateMachineFactory.RESET_ACCESS_LEVEL,
                    OnCancel = StartActionStateMachineFactory.CancelActivityId,
                    OnFailure = StartActionStateMachineFactory.STOP
                });

            stateMachine.AddTransition(
                StartActionStateMachineFactory.RESET_ACCESS_LEVEL,
                new Transition(resetAccessLevel)
                {
                    OnSuccess = StartActionStateMachineFactory.FINALIZE_COMMUNICATION,
                    OnCancel = StartActionStateMachineFactory.CancelActivityId,
                    OnFailure = StartActionStateMachineFactory.STOP
                });

            stateMachine.AddTransition(
                StartActionStateMachineFactory.FINALIZE_COMMUNICATION,
                new Transition(finalizeCommunication)
                {
                    OnSuccess = StartActionStateMachineFactory.DONE_AND_WAIT_FOR_DEVICE_TO_START,
                    OnCancel = StartActionStateMachineFactory.CancelActivityId,
                    OnFailure = StartActionStateMachineFactory.STOP
                });

            // Success here returns to WaitForDeviceToStart rather than ending, so the machine
            // keeps cycling. For three devices, the sequence from WaitForDeviceToStart to
            // DoneAndWaitForDeviceToStart runs three times before a cancel or failure leads to
            // Stop.
            stateMachine.AddTransition(
                StartActionStateMachineFactory.DONE_AND_WAIT_FOR_DEVICE_TO_START,
                new Transition(doneAndWaitForDeviceToStart)
                {
                    OnSuccess = StartActionStateMachineFactory.WAIT_FOR_DEVICE_TO_START,
                    OnCancel = StartActionStateMachineFactory.CancelActivityId,
                    OnFailure = StartActionStateMachineFactory.STOP
                });

            // Stop is registered without any outcome targets, which makes it the terminal node of
            // the graph.
            stateMachine.AddTransition(
                StartActionStateMachineFactory.STOP,
                new Transition(multiOneBasicStopActivity));

            #endregion

            // The start, final and shutdown identifiers reuse the same constants as the transition
            // keys, so renaming a constant's value keeps them in step.
            stateMachine.StartActivityId = StartActionStateMachineFactory.PREPARE_SYSTEM;
            // Stop is the only final activity, and it is the same identifier that every failure
            // path and every cancel path targets.
            stateMachine.FinalActivitiesIds = new List<string>
            {
                StartActionStateMachineFactory.STOP
            };
            // The activity named for shutdown is the same MultiOneBasicStopActivity that ends
            // every failure and cancel path.
            stateMachine.ShutdownActivityId = StartActionStateMachineFactory.STOP;
            return stateMachine;
        }

        /// <inheritdoc />
        public void ModifyStateMachine(
            StateMachine stateMachine, MultiOneBasicStorage workflowStorage, bool waitForUserInput)
        {}

        #endregion

        #region State Machine Definition

        // Activity Identifier
        protected const string PREPARE_SYSTEM = 
            "PrepareSystem";

        /// <summary>
        /// Targeted twice, once after PrepareSystem and once after DoneAndWaitForDeviceToStart; the
        /// second transition is the one that closes the per-device loop.
        /// </summary>
        protected const string WAIT_FOR_DEVICE_TO_START = 
            "WaitForDeviceToStart";

        protected const string INITIALIZE_COMMUNICATION = 
            "InitializeCommunication";

        protected const string IDENTIFY_DEVICE =
            "IdentifyDevice";

        protected const string INITIALIZE_FEATURES_TO_WRITE = 
            "InitializeFeaturesToWrite";

        protected const string CREATE_AOC_FEATURE = 
            "CreateAocFeature";

        /// <summary>
        /// The stored identifier is "HandleOemWriteProtection", which differs from the constant's
        /// name. Anything that looks up this activity by string must use this value.
        /// </summary>
        protected const string HANDLE_OWP = 
            "HandleOemWriteProtection";

        protected const string SET_ACCESS_LEVEL =
            "SetAccessLevel";

        protected const string TRACEABILITY = 
            "Traceability";

        protected const string SET_FEATURE_WRITE_FLAGS = 
            "SetFeatureWriteFlags";

        protected const string WRITE_FEATURE_DATA = 
            "WriteFeatureData";

        protected const string VERIFY_FEATURE_DATA = 
            "VerifyFeatureData";

        protected const string RESET_ACCESS_LEVEL = 
            "ResetAccessLevel";

        protected const string FINALIZE_COMMUNICATION = 
            "FinalizeCommunication";

        protected const string DONE_AND_WAIT_FOR_DEVICE_TO_START =
            "DoneAndWaitForDeviceToStart";

        /// <summary>
        /// Target of every OnFailure and, through CancelActivityId, of every OnCancel as well.
        /// </summary>
        protected const string STOP = 
            "Stop";

        /// <summary>
        /// A private computed property that returns STOP, so every OnCancel above resolves to Stop.
        /// Changing the value here would redirect all cancels at once.
        /// </summary>
        private static string CancelActivityId =>
            StartActionStateMachineFactory.STOP;

        #endregion
    }
}
