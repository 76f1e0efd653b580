/*
 * Builds the state machine for the DALI-line command-line configuration workflow. It uses the same
 * named-activity and success/failure wiring as the EcoFactoryLine factory, with different steps.
 * Compared with that flow, it adds IdenticalDeviceComparison before the file check. It writes
 * without a SetFeatureWriteFlags step, and resets the short address and applies DaliFactoryNew
 * before the access level is reset. It uses the non-NFC communication activities and has no
 * EcoFactorylink export. After successful data logging it runs a view-model serialization step
 * before stopping. All activities share the caller's WorkflowStorage object.
 */
using System.Collections.Generic;
using ActivitiesExecutor;
using DevLayer.Activity;
using FeaturesHandler.Activity;
using Security.Activity;
using Traceability.Activity;
using Utility;
using WorkflowActivities;
using WorkflowActivities.Generic;
using WorkflowActivities.Storage;
using WorkflowActivities.Workflow;

namespace StateMachineHandler.WorkflowCliStateMachineFactories
{
    public class DaliCliStateMachineFactory : IAbstractStateMachineFactory
    {
        /// <summary>
        /// The state ids are plain strings. A transition's key and the targets that point to it
        /// must carry the same value; the shared constants keep them in step.
        /// </summary>
        private const string PREPARE_SYSTEM = "PrepareSystem";
        private const string OPEN_FILE = "OpenFile";
        private const string INITIALIZE_COMMUNICATION = "InitializeCommunication";
        private const string IDENTIFY_DEVICE = "IdentifyDevice";
        private const string CONVERT_FEATURE_DATA = "ConvertFeatureData";
        private const string CHECK_IF_DEVICE_MATCHES_FILE = "CheckIfFeaturesMatchFile";
        private const string HANDLE_OWP = "HandleOemWriteProtection";
        private const string SET_ACCESS_LEVEL = "SetAccessLevel";
        private const string TRACEABILITY = "Traceability";
        private const string WRITE_FEATURE_DATA = "WriteFeatureData";
        private const string VERIFY_FEATURE_DATA = "VerifyFeatureData";
        private const string RESET_ACCESS_LEVEL = "ResetAccessLevel";
        private const string FINALIZE_COMMUNICATION = "FinalizeCommunication";
        private const string STOP = "Stop";
        private const string RESET_SHORTADDRESS = "ResetShortAddress";
        private const string DALI_FACTORY_NEW = "DaliFactoryNew";
        private const string GENERATE_AND_EXPORT_LABEL_DATA = "GenerateAndExportLabelData";
        private const string READ_FEATURE_DATA = "ReadFeatureData";
        /// <summary>
        /// The constant name and its string value differ. Only the value is used as the state id.
        /// </summary>
        private const string CTC_SERIALIZE_VIEWMODELS_ACTIVITY = "RalreLorClientSerializeViewModelData";
        private const string GET_DEVICE_PROPERTIES = "GetDeviceProperties";
        private const string LOG_DEVICE_PROPERTIES = "LogDeviceProperties";
        private const string DATA_LOGGING = "DataLogging";
        private const string DATA_LOGGING_FAIL = "DataLoggingFail";
        private const string IDENTICAL_DEVICE_COMPARISON = "IdenticalDeviceComparison";
        private const string ASSIGN_CONFIG_RESULT = "AssignConfigResult";
        private const string VALIDATE_FEATURE_COMPLETENESS = "ValidateFeatureCompleteness";

        /// <summary>
        /// The success path is PrepareSystem, OpenFile, InitializeCommunication, IdentifyDevice,
        /// GetDeviceProperties, LogDeviceProperties, IdenticalDeviceComparison,
        /// CheckIfFeaturesMatchFile, ConvertFeatureData, ValidateFeatureCompleteness,
        /// HandleOemWriteProtection, SetAccessLevel, Traceability, WriteFeatureData,
        /// VerifyFeatureData, ReadFeatureData, ResetShortAddress, DaliFactoryNew, ResetAccessLevel,
        /// FinalizeCommunication, GenerateAndExportLabelData, AssignConfigResult, DataLogging,
        /// RalreLorClientSerializeViewModelData, Stop. Registration order here does not match that
        /// path.
        /// </summary>
        public StateMachine GetStateMachine(WorkflowStorage workflowStorage, bool waitForUserInput, bool ignoreWarnings)
        {
            var stateMachine = new StateMachine();

            stateMachine.AddTransition(GENERATE_AND_EXPORT_LABEL_DATA, new Transition(new GenerateAndExportLabelDataActivity(workflowStorage, waitForUserInput)) { OnSuccess = ASSIGN_CONFIG_RESULT, OnFailure = DATA_LOGGING_FAIL});
            stateMachine.AddTransition(ASSIGN_CONFIG_RESULT, new Transition(new AssignConfigurationResultActivity(workflowStorage, waitForUserInput)) { OnSuccess = DATA_LOGGING });

            // Only a successful DataLogging leads to the serialization step; its failure goes
            // straight to Stop. DATA_LOGGING_FAIL also goes straight to Stop, so serialization
            // never runs after an earlier failure.
            stateMachine.AddTransition(DATA_LOGGING, new Transition(new DataLoggingActivity(workflowStorage, waitForUserInput)) { OnSuccess = CTC_SERIALIZE_VIEWMODELS_ACTIVITY, OnFailure = STOP });
            // ResetShortAddress and DaliFactoryNew run after ReadFeatureData and before
            // ResetAccessLevel. A failure in either one goes to DATA_LOGGING_FAIL.
            stateMachine.AddTransition(RESET_SHORTADDRESS, new Transition(new ResetShortAddressActivity(workflowStorage, waitForUserInput)) { OnSuccess = DALI_FACTORY_NEW, OnFailure = DATA_LOGGING_FAIL });
            stateMachine.AddTransition(DALI_FACTORY_NEW, new Transition(new DaliFactoryNewActivity(workflowStorage, waitForUserInput)) { OnSuccess = RESET_ACCESS_LEVEL, OnFailure = DATA_LOGGING_FAIL});
            // Traceability leads directly to WriteFeatureData; there is no write-flags step in
            // this flow.
            stateMachine.AddTransition(TRACEABILITY, new Transition(new TraceabilityActivity(workflowStorage, waitForUserInput)) { OnSuccess = WRITE_FEATURE_DATA, OnFailure = DATA_LOGGING_FAIL });
            stateMachine.AddTransition(WRITE_FEATURE_DATA, new Transition(new WriteFeatureDataActivity(workflowStorage, waitForUserInput)) { OnSuccess = VERIFY_FEATURE_DATA, OnFailure = DATA_LOGGING_FAIL });
            stateMachine.AddTransition(RESET_ACCESS_LEVEL, new Transition(new ResetAccessLevelActivity(workflowStorage, waitForUserInput)) { OnSuccess = FINALIZE_COMMUNICATION, OnFailure = DATA_LOGGING_FAIL });
            stateMachine.AddTransition(FINALIZE_COMMUNICATION, new Transition(new FinalizeCommunicationActivity(workflowStorage, waitForUserInput)) { OnSuccess = GENERATE_AND_EXPORT_LABEL_DATA, OnFailure = DATA_LOGGING_FAIL });
            stateMachine.AddTransition(CONVERT_FEATURE_DATA, new Transition(new ConvertFeatureDataActivity(workflowStorage, waitForUserInput)) { OnSuccess = VALIDATE_FEATURE_COMPLETENESS, OnFailure = STOP });
            stateMachine.AddTransition(VALIDATE_FEATURE_COMPLETENESS, new Transition(new FeatureCompletenessValidationActivity(workflowStorage, waitForUserInput)) { OnSuccess = HANDLE_OWP, OnFailure = STOP});
            // The device-property steps receive false instead of waitForUserInput, so they are
            // built the same way whatever the caller passes.
            stateMachine.AddTransition(GET_DEVICE_PROPERTIES, new Transition(new GetDevicePropertiesActivity(workflowStorage, false)) { OnSuccess = LOG_DEVICE_PROPERTIES, OnFailure = STOP });
            // IdenticalDeviceComparison sits between logging the device properties and the file
            // check. Its failure goes to Stop, like every step before Traceability.
            stateMachine.AddTransition(LOG_DEVICE_PROPERTIES, new Transition(new LogDevicePropertiesActivity(workflowStorage, false)) { OnSuccess = IDENTICAL_DEVICE_COMPARISON, OnFailure = STOP });
            stateMachine.AddTransition(INITIALIZE_COMMUNICATION, new Transition(new InitializeCommunicationActivity(workflowStorage, waitForUserInput)) { OnSuccess = IDENTIFY_DEVICE, OnFailure = STOP });
            // IdentifyDevice alone gets ignoreWarnings, with the DaliLine application profile.
            stateMachine.AddTransition(IDENTIFY_DEVICE, new Transition(new IdentifyDeviceActivity(workflowStorage, waitForUserInput, ignoreWarnings, ApplicationProfile.DaliLine)) { OnSuccess = GET_DEVICE_PROPERTIES, OnFailure = STOP });
            stateMachine.AddTransition(HANDLE_OWP, new Transition(new HandleOwpActivity(workflowStorage, waitForUserInput)) { OnSuccess = SET_ACCESS_LEVEL, OnFailure = STOP });
            stateMachine.AddTransition(SET_ACCESS_LEVEL, new Transition(new SetAccessLevelActivity(workflowStorage, waitForUserInput)) { OnSuccess = TRACEABILITY });
            stateMachine.AddTransition(PREPARE_SYSTEM, new Transition(new PrepareSystemActivity(workflowStorage, waitForUserInput)) { OnSuccess = OPEN_FILE, OnFailure = STOP });
            stateMachine.AddTransition(OPEN_FILE, new Transition(new OpenFileActivity(workflowStorage, waitForUserInput)) { OnSuccess = INITIALIZE_COMMUNICATION, OnFailure = STOP });
            stateMachine.AddTransition(IDENTICAL_DEVICE_COMPARISON, new Transition(new IdenticalDeviceComparisonActivity(workflowStorage, waitForUserInput)) { OnSuccess = CHECK_IF_DEVICE_MATCHES_FILE, OnFailure = STOP });
            stateMachine.AddTransition(CHECK_IF_DEVICE_MATCHES_FILE, new Transition(new CheckIfDeviceMatchesFileActivity(workflowStorage, waitForUserInput)) { OnSuccess = CONVERT_FEATURE_DATA, OnFailure = STOP });
            // Serialization ends at Stop on either outcome, so it is the last step before the
            // final state.
            stateMachine.AddTransition(CTC_SERIALIZE_VIEWMODELS_ACTIVITY, new Transition(new RalreLorClientSerializeViewmodelsActivity(workflowStorage, waitForUserInput)) { OnSuccess = STOP, OnFailure = STOP });
            stateMachine.AddTransition(STOP, new Transition(new StopActivity(workflowStorage, waitForUserInput)));
            // This is the shared failure sink for the steps from Traceability onward. Its own
            // result does not matter, because both outcomes lead to Stop.
            stateMachine.AddTransition(DATA_LOGGING_FAIL, new Transition(new DataLoggingActivity(workflowStorage, waitForUserInput)) { OnSuccess = STOP, OnFailure = STOP });
            stateMachine.AddTransition(VERIFY_FEATURE_DATA, new Transition(new VerifyFeatureDataActivity(workflowStorage, waitForUserInput)) { OnSuccess = READ_FEATURE_DATA, OnFailure = DATA_LOGGING_FAIL});
            stateMachine.AddTransition(READ_FEATURE_DATA, new Transition(new ReadFeatureDataActivity(workflowStorage, waitForUserInput)) { OnSuccess = RESET_SHORTADDRESS, OnFailure = DATA_LOGGING_FAIL });
            // PrepareSystem is the entry state, and Stop is the only final id.
            stateMachine.StartActivityId = PREPARE_SYSTEM;
            stateMachine.FinalActivitiesIds = new List<string>() { STOP };
            return stateMachine;
        }

        public void ModifyStateMachine(ActivitiesExecutor.StateMachine stateMachine, WorkflowActivities.Storage.WorkflowStorage workflowStorage, bool waitForUserInput)
        {
        }
    }
}
