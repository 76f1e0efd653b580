/*
 * Builds the state machine for the DALI-line command-line configuration workflow, and differs from
 * the EcoFactoryLine flow in a few steps. Each step is an activity registered under a string id
 * and linked to its successors by OnSuccess and OnFailure ids. Every activity gets the same
 * WorkflowStorage object, and most also get the caller's waitForUserInput flag. The machine starts
 * at PrepareSystem, and Stop is the only id listed as final.
 */
using ActivitiesExecutor;
using DevLayer.Activity;
using FeaturesHandler.Activity;
using Security.Activity;
using StateMachineHandler;
using Traceability.Activity;
using Utility;
using WorkflowActivities;
using WorkflowActivities.Generic;
using WorkflowActivities.Storage;
using WorkflowActivities.Workflow;

internal class EcoCliStateMachineFactory : IAbstractStateMachineFactory
{
    /// <summary>
    /// These strings are the state ids. AddTransition uses them as keys, and OnSuccess and
    /// OnFailure use them as targets. Changing a constant's value therefore changes the key and
    /// every reference to it together.
    /// </summary>
    private const string PREPARE_SYSTEM = "PrepareSystem";
    private const string OPEN_FILE = "OpenFile";
    private const string INITIALIZE_COMMUNICATION = "InitializeCommunication";
    private const string IDENTIFY_DEVICE = "IdentifyDevice";
    private const string GET_DEVICE_PROPERTIES = "GetDeviceProperties";
    private const string LOG_DEVICE_PROPERTIES = "LogDeviceProperties";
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
    private const string GENERATE_AND_EXPORT_LABEL_DATA = "GenerateAndExportLabelData";
    private const string READ_FEATURE_DATA = "ReadFeatureData";
    private const string ECOFACTORYLINK = "ECOFactorylink";
    private const string SET_FEATURE_WRITE_FLAGS = "SetFeatureWriteFlags";
    private const string DATA_LOGGING = "DataLogging";
    private const string DATA_LOGGING_FAIL = "DataLoggingFail";
    private const string ASSIGN_CONFIG_RESULT = "AssignConfigResult";
    private const string VALIDATE_FEATURE_COMPLETENESS = "ValidateFeatureCompleteness";

    /// <summary>
    /// Registers every state, then sets the entry and final ids. The order of the AddTransition
    /// calls is not the run order. The success path is PrepareSystem, OpenFile,
    /// InitializeCommunication, IdentifyDevice, GetDeviceProperties, LogDeviceProperties,
    /// CheckIfFeaturesMatchFile, ConvertFeatureData, ValidateFeatureCompleteness,
    /// HandleOemWriteProtection, SetAccessLevel, Traceability, SetFeatureWriteFlags,
    /// WriteFeatureData, VerifyFeatureData, ReadFeatureData, ResetAccessLevel,
    /// FinalizeCommunication, ECOFactorylink, GenerateAndExportLabelData, AssignConfigResult,
    /// DataLogging, Stop.
    /// </summary>
    public StateMachine GetStateMachine(WorkflowStorage workflowStorage, bool waitForUserInput, bool ignoreWarnings)
    {
        var stateMachine = new StateMachine();

        // ECOFactorylink is entered only after FinalizeCommunication succeeds. It leads into label
        // export, then the configuration result, then DataLogging.
        stateMachine.AddTransition(ECOFACTORYLINK, new Transition(new EcoFactorylinkInputExporterActivity(workflowStorage, waitForUserInput)) { OnSuccess = GENERATE_AND_EXPORT_LABEL_DATA, OnFailure = DATA_LOGGING_FAIL });
        stateMachine.AddTransition(GENERATE_AND_EXPORT_LABEL_DATA, new Transition(new GenerateAndExportLabelDataActivity(workflowStorage, waitForUserInput)) { OnSuccess = ASSIGN_CONFIG_RESULT, OnFailure = DATA_LOGGING_FAIL });
        stateMachine.AddTransition(ASSIGN_CONFIG_RESULT, new Transition(new AssignConfigurationResultActivity(workflowStorage, waitForUserInput)) { OnSuccess = DATA_LOGGING });
        // On the success path, DataLogging goes to Stop whatever its outcome. DATA_LOGGING_FAIL
        // further down is a separate DataLoggingActivity instance under its own id, so the logging
        // step on the failure path has a different state id.
        stateMachine.AddTransition(DATA_LOGGING, new Transition(new DataLoggingActivity(workflowStorage, waitForUserInput)) { OnSuccess = STOP, OnFailure = STOP });
        stateMachine.AddTransition(RESET_ACCESS_LEVEL, new Transition(new ResetAccessLevelActivity(workflowStorage, waitForUserInput)) { OnSuccess = FINALIZE_COMMUNICATION, OnFailure = DATA_LOGGING_FAIL });
        // This flow uses the NFC variants of initialize and finalize communication.
        stateMachine.AddTransition(FINALIZE_COMMUNICATION, new Transition(new FinalizeNfcCommunicationActivity(workflowStorage, waitForUserInput)) { OnSuccess = ECOFACTORYLINK, OnFailure = DATA_LOGGING_FAIL });
        // The two device-property steps are built with false in place of waitForUserInput, so the
        // caller's flag never reaches them.
        stateMachine.AddTransition(GET_DEVICE_PROPERTIES, new Transition(new GetDevicePropertiesActivity(workflowStorage, false)) { OnSuccess = LOG_DEVICE_PROPERTIES, OnFailure = STOP });
        stateMachine.AddTransition(LOG_DEVICE_PROPERTIES, new Transition(new LogDevicePropertiesActivity(workflowStorage, false)) { OnSuccess = CHECK_IF_DEVICE_MATCHES_FILE, OnFailure = STOP });
        stateMachine.AddTransition(SET_ACCESS_LEVEL, new Transition(new SetAccessLevelActivity(workflowStorage, waitForUserInput)) { OnSuccess = TRACEABILITY });
        // From Traceability onward, failures route to DATA_LOGGING_FAIL and only then to Stop. The
        // steps before it, through HandleOemWriteProtection, fail straight to Stop without passing
        // through a logging state.
        stateMachine.AddTransition(TRACEABILITY, new Transition(new TraceabilityActivity(workflowStorage, waitForUserInput)) { OnSuccess = SET_FEATURE_WRITE_FLAGS, OnFailure = DATA_LOGGING_FAIL });
        // Stop has no successor ids and is the only entry in FinalActivitiesIds.
        stateMachine.AddTransition(STOP, new Transition(new StopActivity(workflowStorage, waitForUserInput)));
        stateMachine.AddTransition(DATA_LOGGING_FAIL, new Transition(new DataLoggingActivity(workflowStorage, waitForUserInput)) { OnSuccess = STOP, OnFailure = STOP });
        stateMachine.AddTransition(INITIALIZE_COMMUNICATION, new Transition(new InitializeNfcCommunicationActivity(workflowStorage, waitForUserInput)) { OnSuccess = IDENTIFY_DEVICE, OnFailure = STOP });
        // IdentifyDevice is the only activity that receives ignoreWarnings. It is also given the
        // EcoFactoryLine application profile.
        stateMachine.AddTransition(IDENTIFY_DEVICE, new Transition(new IdentifyDeviceActivity(workflowStorage, waitForUserInput, ignoreWarnings, ApplicationProfile.EcoFactoryLine)) { OnSuccess = GET_DEVICE_PROPERTIES, OnFailure = STOP });
        stateMachine.AddTransition(PREPARE_SYSTEM, new Transition(new PrepareSystemActivity(workflowStorage, waitForUserInput)) { OnSuccess = OPEN_FILE, OnFailure = STOP });
        stateMachine.AddTransition(OPEN_FILE, new Transition(new OpenFileActivity(workflowStorage, waitForUserInput)) { OnSuccess = INITIALIZE_COMMUNICATION, OnFailure = STOP });
        stateMachine.AddTransition(CHECK_IF_DEVICE_MATCHES_FILE, new Transition(new CheckIfDeviceMatchesFileActivity(workflowStorage, waitForUserInput)) { OnSuccess = CONVERT_FEATURE_DATA, OnFailure = STOP });
        stateMachine.AddTransition(CONVERT_FEATURE_DATA, new Transition(new ConvertFeatureDataActivity(workflowStorage, waitForUserInput)) { OnSuccess = VALIDATE_FEATURE_COMPLETENESS, OnFailure = STOP });
        stateMachine.AddTransition(VALIDATE_FEATURE_COMPLETENESS, new Transition(new FeatureCompletenessValidationActivity(workflowStorage, waitForUserInput)) { OnSuccess = HANDLE_OWP, OnFailure = STOP });
        stateMachine.AddTransition(HANDLE_OWP, new Transition(new HandleOwpActivity(workflowStorage, waitForUserInput)) { OnSuccess = SET_ACCESS_LEVEL, OnFailure = STOP });
        stateMachine.AddTransition(SET_FEATURE_WRITE_FLAGS, new Transition(new SetFeatureWriteFlagsActivity(workflowStorage, waitForUserInput)) { OnSuccess = WRITE_FEATURE_DATA, OnFailure = DATA_LOGGING_FAIL });
        stateMachine.AddTransition(WRITE_FEATURE_DATA, new Transition(new WriteFeatureDataActivity(workflowStorage, waitForUserInput)) { OnSuccess = VERIFY_FEATURE_DATA, OnFailure = DATA_LOGGING_FAIL });
        stateMachine.AddTransition(VERIFY_FEATURE_DATA, new Transition(new VerifyFeatureDataActivity(workflowStorage, waitForUserInput)) { OnSuccess = READ_FEATURE_DATA, OnFailure = DATA_LOGGING_FAIL });
        stateMachine.AddTransition(READ_FEATURE_DATA, new Transition(new ReadFeatureDataActivity(workflowStorage, waitForUserInput)) { OnSuccess = RESET_ACCESS_LEVEL, OnFailure = DATA_LOGGING_FAIL });
        // The entry state is set explicitly, so the run order comes from the OnSuccess and
        // OnFailure ids, not from the order of registration.
        stateMachine.StartActivityId = PREPARE_SYSTEM;
        stateMachine.FinalActivitiesIds = new System.Collections.Generic.List<string>() { STOP };
        return stateMachine;
    }

    public void ModifyStateMachine(ActivitiesExecutor.StateMachine stateMachine, WorkflowActivities.Storage.WorkflowStorage workflowStorage, bool waitForUserInput)
    {
    }
}
