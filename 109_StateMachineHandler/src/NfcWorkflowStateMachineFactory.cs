/*
 * Builds the NFC device-programming workflow as a state machine of string ids, each bound to one
 * activity and to the ids to visit on success, failure, cancel, skip, retry or batch success.
 * After preparing the system and opening a file, it loops once per device: wait for a tag,
 * connect, identify and check it, convert and write feature data, verify and read it back, then
 * export, label, print, log and wait for the device to leave. All activities receive the same
 * WorkflowStorage, which is their shared state. GetStateMachine runs first; ModifyStateMachine
 * then rewires or drops label and printer steps by configuration mode and sets the culture.
 */
using System.Collections.Generic;
using System.Globalization;
using ActivitiesExecutor;
using ActivitiesInterface;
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

partial class NfcWorkflowStateMachineFactory : IAbstractStateMachineFactory
{
    /// <summary>
    /// Activity ids. Each string is both the key an activity is registered under and the target
    /// that other transitions name, so values must stay unique within one machine. Some values do
    /// not match their constant names (GENERATE_LABEL_IMAGE is "GenerateLabelData"); only the
    /// string counts.
    /// </summary>
    protected const string PREPARE_SYSTEM = "PrepareSystem";
    protected const string OPEN_FILE = "OpenFile";
    protected const string ENTER_BATCH_SIZE = "EnterBatchSize";
    protected const string INITIALIZE_COMMUNICATION = "InitializeCommunication";
    protected const string WAIT_FOR_DEVICE_PRESENT = "WaitForDevicePresent";
    protected const string IDENTIFY_DEVICE = "IdentifyDevice";
    protected const string CONVERT_FEATURE_DATA = "ConvertFeatureData";
    protected const string CHECK_IF_DEVICE_MATCHES_FILE = "CheckIfFeaturesMatchFile";
    protected const string HANDLE_OWP = "HandleOemWriteProtection";
    protected const string SET_ACCESS_LEVEL = "SetAccessLevel";
    protected const string TRACEABILITY = "Traceability";
    protected const string WRITE_FEATURE_DATA = "WriteFeatureData";
    protected const string VERIFY_FEATURE_DATA = "VerifyFeatureData";
    protected const string RESET_ACCESS_LEVEL = "ResetAccessLevel";
    protected const string FINALIZE_COMMUNICATION = "FinalizeCommunication";
    protected const string ADD_SPECIFIC_LABEL_DATA = "AddSpecificLabelData";
    protected const string DONE_AND_WAIT_FOR_DEVICE_LEAVE = "DoneAndWaitForDeviceLeave";
    protected const string STOP = "Stop";
    protected const string BATCH_COMPLETED_GUARD = "BatchCompletedGuard";
    protected const string FINISH_BATCH = "FinishBatch";
    protected const string GENERATE_AND_EXPORT_LABEL_DATA = "GenerateAndExportLabelData";
    protected const string READ_FEATURE_DATA = "ReadFeatureData";
    protected const string ECOFACTORYLINK = "ECOFactorylink";
    protected const string GET_DEVICE_PROPERTIES = "GetDeviceProperties";
    protected const string UNIQUE_ID_CHECK = "UniqueIdCheck";
    protected const string SET_FEATURE_WRITE_FLAGS = "SetFeatureWriteFlags";
    protected const string DATA_LOGGING = "DataLogging";
    /// <summary>
    /// DataLoggingActivity is registered under three ids (this one, the next one and DATA_LOGGING)
    /// so that logging runs on the normal, cancel and skip paths, each with its own exits.
    /// </summary>
    protected const string DATA_LOGGING_FAIL_ON_CANCEL = "DataLoggingFailOnCancel";
    protected const string DATA_LOGGING_WAIT_FOR_DEVICE_LEAVE = "DataLoggingFailWaitForDeviceLeave";
    protected const string PRINTING = "Printing";
    protected const string GENERATE_LABEL_IMAGE = "GenerateLabelData";
    protected const string VALIDATE_DIRECT_PRINTER_BEFORE_PRINTING = "ValidateDirectPrinterBeforePrinting";
    protected const string VALIDATE_DIRECT_PRINTER_AFTER_OPEN_FILE = "ValidateDirectPrinterAfterOpenFile";
    protected const string ASSIGN_CONFIG_RESULT = "AssignConfigResult";
    protected const string VALIDATE_FEATURE_COMPLETENESS = "ValidateFeatureCompleteness";

    /// <summary>
    /// Cancel target for the steps that run before or between devices (file, batch size, wait,
    /// connect, identify) and the final exit of the cancel-logging step. It returns STOP here, and
    /// a derived factory can override it to redirect all of these at once.
    /// </summary>
    protected virtual string CancelTargetId
    {
        get
        {
            return STOP;
        }
    }

    /// <summary>
    /// Registers every activity with its outcome targets, then sets PREPARE_SYSTEM as the start and
    /// STOP as both the only final id and the shutdown id. waitForUserInput goes to each activity
    /// except property reading; ignoreWarnings reaches only device identification and property
    /// reading.
    /// </summary>
    public StateMachine GetStateMachine(WorkflowStorage workflowStorage, bool waitForUserInput, bool ignoreWarnings)
    {
        StateMachine stateMachine = new StateMachine();
        // Reached from VERIFY_FEATURE_DATA after a successful verify. A retry repeats only the
        // read, while cancel and skip go through a logging step before leaving.
        stateMachine.AddTransition(READ_FEATURE_DATA, new Transition(new ReadFeatureDataActivity
            (workflowStorage, waitForUserInput))
        {
            OnSuccess = RESET_ACCESS_LEVEL,
            OnFailure = STOP,
            OnCancel = DATA_LOGGING_FAIL_ON_CANCEL,
            OnSkip = DATA_LOGGING_WAIT_FOR_DEVICE_LEAVE,
            OnRetry = READ_FEATURE_DATA
        });
        // Only a success target is set, leading straight on to closing the NFC connection.
        stateMachine.AddTransition(RESET_ACCESS_LEVEL, new Transition(new ResetAccessLevelActivity
            (workflowStorage, waitForUserInput))
        {
            OnSuccess = FINALIZE_COMMUNICATION
        });
        // Head of the per-device loop. It is reached after ENTER_BATCH_SIZE for the first device,
        // after DONE_AND_WAIT_FOR_DEVICE_LEAVE for later ones, and from most device-side retries,
        // which restart the device from detection.
        stateMachine.AddTransition(WAIT_FOR_DEVICE_PRESENT, new Transition(new WaitForDeviceActivity
            (workflowStorage, waitForUserInput))
        {
            OnSuccess = INITIALIZE_COMMUNICATION,
            OnCancel = CancelTargetId
        });
        stateMachine.AddTransition(INITIALIZE_COMMUNICATION, new Transition(new InitializeNfcCommunicationActivity
            (workflowStorage, waitForUserInput))
        {
            OnSuccess = IDENTIFY_DEVICE,
            OnCancel = CancelTargetId,
            OnFailure = STOP,
            OnRetry = WAIT_FOR_DEVICE_PRESENT
        });
        // Retry reopens the connection through INITIALIZE_COMMUNICATION, whose success leads to
        // IDENTIFY_DEVICE, so a retry here repeats identification and the whole write sequence.
        // Success leaves the device side and starts the export and label chain.
        stateMachine.AddTransition(FINALIZE_COMMUNICATION, new Transition(new FinalizeNfcCommunicationActivity
            (workflowStorage, waitForUserInput))
        {
            OnSuccess = ECOFACTORYLINK,
            OnCancel = DATA_LOGGING_FAIL_ON_CANCEL,
            OnSkip = DATA_LOGGING_WAIT_FOR_DEVICE_LEAVE,
            OnRetry = INITIALIZE_COMMUNICATION
        });
        stateMachine.AddTransition(ECOFACTORYLINK, new Transition(new EcoFactorylinkInputExporterActivity
            (workflowStorage, waitForUserInput))
        {
            OnSuccess = GENERATE_AND_EXPORT_LABEL_DATA,
            OnRetry = ECOFACTORYLINK,
            OnFailure = STOP,
            OnCancel = DATA_LOGGING_FAIL_ON_CANCEL,
            OnSkip = DATA_LOGGING_WAIT_FOR_DEVICE_LEAVE
        });
        // Runs after printing and has only a success exit, into the normal logging step.
        stateMachine.AddTransition(ASSIGN_CONFIG_RESULT, new Transition(new AssignConfigurationResultActivity
            (workflowStorage, waitForUserInput))
        {
            OnSuccess = DATA_LOGGING
        });
        // Normal end-of-device logging. Skip jumps to the skip-path logger, which ends at
        // DONE_AND_WAIT_FOR_DEVICE_LEAVE and so bypasses the batch-complete check.
        stateMachine.AddTransition(DATA_LOGGING, new Transition(new DataLoggingActivity
            (workflowStorage, waitForUserInput))
        {
            OnSuccess = BATCH_COMPLETED_GUARD,
            OnSkip = DATA_LOGGING_WAIT_FOR_DEVICE_LEAVE,
            OnRetry = DATA_LOGGING
        });
        // Chooses between two successes. OnSuccess continues with the next device of the batch;
        // OnBatchSuccess ends the batch through FINISH_BATCH, which returns to OPEN_FILE for a new
        // file and batch size.
        stateMachine.AddTransition(BATCH_COMPLETED_GUARD, new Transition(new BatchCompleteGuardActivity
            (workflowStorage, waitForUserInput))
        {
            OnSuccess = DONE_AND_WAIT_FOR_DEVICE_LEAVE,
            OnBatchSuccess = FINISH_BATCH
        });
        // Closes the per-device loop by returning to WAIT_FOR_DEVICE_PRESENT once the device has
        // left.
        stateMachine.AddTransition(DONE_AND_WAIT_FOR_DEVICE_LEAVE, new Transition(new DoneAndWaitForDeviceLeaveActivity
            (workflowStorage, waitForUserInput))
        {
            OnSuccess = WAIT_FOR_DEVICE_PRESENT,
            OnCancel = CancelTargetId
        });
        stateMachine.AddTransition(HANDLE_OWP, new Transition(new HandleOwpActivity
            (workflowStorage, waitForUserInput))
        {
            OnSuccess = SET_ACCESS_LEVEL,
            OnCancel = DATA_LOGGING_FAIL_ON_CANCEL,
            OnRetry = WAIT_FOR_DEVICE_PRESENT,
            OnFailure = STOP
        });
        stateMachine.AddTransition(SET_ACCESS_LEVEL, new Transition(new SetAccessLevelActivity
            (workflowStorage, waitForUserInput))
        {
            OnSuccess = TRACEABILITY,
            OnCancel = DATA_LOGGING_FAIL_ON_CANCEL
        });
        // Entry state. No transition targets PREPARE_SYSTEM, so it runs only at start.
        stateMachine.AddTransition(PREPARE_SYSTEM, new Transition(new PrepareSystemActivity
            (workflowStorage, waitForUserInput))
        {
            OnSuccess = OPEN_FILE,
            OnFailure = STOP
        });
        // Also the target of FINISH_BATCH. Outside Multi mode, ModifyStateMachine rewires its
        // success to ENTER_BATCH_SIZE.
        stateMachine.AddTransition(OPEN_FILE, new Transition(new OpenFileActivity
            (workflowStorage, waitForUserInput))
        {
            OnSuccess = VALIDATE_DIRECT_PRINTER_AFTER_OPEN_FILE,
            OnFailure = STOP,
            OnCancel = CancelTargetId
        });
        stateMachine.AddTransition(CONVERT_FEATURE_DATA, new Transition(new ConvertFeatureDataActivity
            (workflowStorage, waitForUserInput))
        {
            OnSuccess = VALIDATE_FEATURE_COMPLETENESS,
            OnCancel = DATA_LOGGING_FAIL_ON_CANCEL,
            OnFailure = STOP,
            OnRetry = WAIT_FOR_DEVICE_PRESENT
        });
        stateMachine.AddTransition(VALIDATE_FEATURE_COMPLETENESS, new Transition(new FeatureCompletenessValidationActivity
            (workflowStorage, waitForUserInput))
        {
            OnSuccess = HANDLE_OWP,
            OnCancel = DATA_LOGGING_FAIL_ON_CANCEL,
            OnFailure = STOP
        });
        // Write, verify and read-back form one chain. A retry in write or verify restarts from
        // device detection, not from the write itself.
        stateMachine.AddTransition(WRITE_FEATURE_DATA, new Transition(new WriteFeatureDataActivity
            (workflowStorage, waitForUserInput))
        {
            OnSuccess = VERIFY_FEATURE_DATA,
            OnFailure = STOP,
            OnCancel = DATA_LOGGING_FAIL_ON_CANCEL,
            OnSkip = DATA_LOGGING_WAIT_FOR_DEVICE_LEAVE,
            OnRetry = WAIT_FOR_DEVICE_PRESENT
        });
        stateMachine.AddTransition(VERIFY_FEATURE_DATA, new Transition(new VerifyFeatureDataActivity
            (workflowStorage, waitForUserInput))
        {
            OnSuccess = READ_FEATURE_DATA,
            OnFailure = STOP,
            OnCancel = DATA_LOGGING_FAIL_ON_CANCEL,
            OnSkip = DATA_LOGGING_WAIT_FOR_DEVICE_LEAVE,
            OnRetry = WAIT_FOR_DEVICE_PRESENT
        });
        // Cancel path: logs, then goes to CancelTargetId on success or skip. A cancel during
        // device handling therefore ends where an early cancel does, but with a log entry first.
        stateMachine.AddTransition(DATA_LOGGING_FAIL_ON_CANCEL, new Transition(new DataLoggingActivity
            (workflowStorage, waitForUserInput))
        {
            OnSuccess = CancelTargetId,
            OnSkip = CancelTargetId,
            OnRetry = DATA_LOGGING_FAIL_ON_CANCEL
        });
        // Skip path: logs, then waits for the device to leave. A skipped device does not end the
        // workflow, and the loop moves on to the next device.
        stateMachine.AddTransition(DATA_LOGGING_WAIT_FOR_DEVICE_LEAVE, new Transition(new DataLoggingActivity
            (workflowStorage, waitForUserInput))
        {
            OnSuccess = DONE_AND_WAIT_FOR_DEVICE_LEAVE,
            OnSkip = DONE_AND_WAIT_FOR_DEVICE_LEAVE,
            OnRetry = DATA_LOGGING_WAIT_FOR_DEVICE_LEAVE
        });
        stateMachine.AddTransition(TRACEABILITY, new Transition(new TraceabilityActivity
            (workflowStorage, waitForUserInput))
        {
            OnSuccess = SET_FEATURE_WRITE_FLAGS,
            OnFailure = STOP,
            OnCancel = DATA_LOGGING_FAIL_ON_CANCEL,
            OnSkip = DATA_LOGGING_WAIT_FOR_DEVICE_LEAVE,
            OnRetry = TRACEABILITY
        });
        stateMachine.AddTransition(SET_FEATURE_WRITE_FLAGS, new Transition(new SetFeatureWriteFlagsActivity
            (workflowStorage, waitForUserInput))
        {
            OnSuccess = WRITE_FEATURE_DATA,
            OnFailure = STOP,
            OnCancel = DATA_LOGGING_FAIL_ON_CANCEL,
            OnSkip = DATA_LOGGING_WAIT_FOR_DEVICE_LEAVE,
            OnRetry = SET_FEATURE_WRITE_FLAGS
        });
        stateMachine.AddTransition(PRINTING, new Transition(new PrintingActivity
            (workflowStorage, waitForUserInput))
        {
            OnSuccess = ASSIGN_CONFIG_RESULT,
            OnFailure = STOP,
            OnCancel = DATA_LOGGING_FAIL_ON_CANCEL,
            OnSkip = DATA_LOGGING_WAIT_FOR_DEVICE_LEAVE,
            OnRetry = PRINTING
        });
        // Second ValidateDirectPrinterActivity, under its own id so it can have its own exits.
        // This one leads to PRINTING, and its skip treats the device as skipped.
        stateMachine.AddTransition(VALIDATE_DIRECT_PRINTER_BEFORE_PRINTING, new Transition(new ValidateDirectPrinterActivity
            (workflowStorage, waitForUserInput))
        {
            OnSuccess = PRINTING,
            OnFailure = STOP,
            OnCancel = DATA_LOGGING_FAIL_ON_CANCEL,
            OnSkip = DATA_LOGGING_WAIT_FOR_DEVICE_LEAVE,
            OnRetry = VALIDATE_DIRECT_PRINTER_BEFORE_PRINTING
        });
        stateMachine.AddTransition(FINISH_BATCH, new Transition(new FinishBatchActivity
            (workflowStorage, waitForUserInput))
        {
            OnSuccess = OPEN_FILE
        });
        // No outcome targets: STOP is the terminal state, set below as the final and shutdown id.
        stateMachine.AddTransition(STOP, new Transition(new StopActivity
            (workflowStorage, waitForUserInput)));
        stateMachine.AddTransition(GENERATE_AND_EXPORT_LABEL_DATA, new Transition(new GenerateAndExportLabelDataActivity
            (workflowStorage, waitForUserInput))
        {
            OnSuccess = GENERATE_LABEL_IMAGE,
            OnFailure = STOP,
            OnCancel = DATA_LOGGING_FAIL_ON_CANCEL,
            OnSkip = DATA_LOGGING_WAIT_FOR_DEVICE_LEAVE,
            OnRetry = GENERATE_AND_EXPORT_LABEL_DATA
        });
        // Registered in every mode, but ModifyStateMachine removes it outside Multi mode, together
        // with both printer validations.
        stateMachine.AddTransition(GENERATE_LABEL_IMAGE, new Transition(new WorkflowGenerateLabelImageActivity
            (workflowStorage, waitForUserInput))
        {
            OnSuccess = VALIDATE_DIRECT_PRINTER_BEFORE_PRINTING,
            OnFailure = STOP,
            OnCancel = DATA_LOGGING_FAIL_ON_CANCEL,
            OnRetry = GENERATE_LABEL_IMAGE
        });
        stateMachine.AddTransition(IDENTIFY_DEVICE, new Transition(new IdentifyDeviceActivity
            (workflowStorage, waitForUserInput, ignoreWarnings, ApplicationProfile.FeatureLoading))
        {
            OnSuccess = GET_DEVICE_PROPERTIES,
            OnFailure = STOP,
            OnCancel = CancelTargetId,
            OnRetry = WAIT_FOR_DEVICE_PRESENT
        });
        // Its second argument is the negation of ignoreWarnings, not waitForUserInput: when
        // ignoreWarnings is true, false is passed.
        stateMachine.AddTransition(GET_DEVICE_PROPERTIES, new Transition(new GetDevicePropertiesActivity
            (workflowStorage, ignoreWarnings == false))
        {
            OnSuccess = UNIQUE_ID_CHECK,
            OnCancel = DATA_LOGGING_FAIL_ON_CANCEL,
            OnFailure = STOP
        });
        stateMachine.AddTransition(UNIQUE_ID_CHECK, new Transition(new UniqueIdCheckActivity
            (workflowStorage, waitForUserInput))
        {
            OnSuccess = CHECK_IF_DEVICE_MATCHES_FILE,
            OnCancel = DATA_LOGGING_FAIL_ON_CANCEL,
            OnRetry = WAIT_FOR_DEVICE_PRESENT,
            OnFailure = STOP
        });
        stateMachine.AddTransition(CHECK_IF_DEVICE_MATCHES_FILE, new Transition(new CheckIfDeviceMatchesFileActivity
            (workflowStorage, waitForUserInput))
        {
            OnSuccess = CONVERT_FEATURE_DATA,
            OnCancel = DATA_LOGGING_FAIL_ON_CANCEL,
            OnRetry = WAIT_FOR_DEVICE_PRESENT,
            OnFailure = STOP
        });
        // Skip counts like success here and goes on to ENTER_BATCH_SIZE. Unlike the check before
        // printing, a skip here does not end a device.
        stateMachine.AddTransition(VALIDATE_DIRECT_PRINTER_AFTER_OPEN_FILE, new Transition(new ValidateDirectPrinterActivity
            (workflowStorage, waitForUserInput))
        {
            OnSuccess = ENTER_BATCH_SIZE,
            OnFailure = STOP,
            OnCancel = CancelTargetId,
            OnSkip = ENTER_BATCH_SIZE,
            OnRetry = VALIDATE_DIRECT_PRINTER_AFTER_OPEN_FILE
        });
        stateMachine.AddTransition(ENTER_BATCH_SIZE, new Transition(new ConfigureBatchActivity
            (workflowStorage, waitForUserInput))
        {
            OnSuccess = WAIT_FOR_DEVICE_PRESENT,
            OnCancel = CancelTargetId,
            OnRetry = ENTER_BATCH_SIZE
        });
        stateMachine.StartActivityId = PREPARE_SYSTEM;
        stateMachine.FinalActivitiesIds = new List<string> { STOP };
        stateMachine.ShutdownActivityId = STOP;
        return stateMachine;
    }

    /// <summary>
    /// Adjusts the machine built by GetStateMachine for the storage's mode and language. It expects
    /// that machine, since it rewires and removes ids registered there.
    /// </summary>
    public virtual void ModifyStateMachine(StateMachine stateMachine, WorkflowStorage workflowStorage,
        bool waitForUserInput)
    {
        bool restrictedUserInput = IsRestrictedUserInputDuringProgramming(workflowStorage);
        if (restrictedUserInput)
        {
            // The success target depends on the mode: in Multi it is label-image generation,
            // otherwise PRINTING. This matches the steps that survive the removals below.
            stateMachine.AddTransition(ADD_SPECIFIC_LABEL_DATA, new Transition(new AddSpecificLabelDataActivity
                (workflowStorage, waitForUserInput))
            {
                OnSuccess =
                    (workflowStorage.ConfigurationMode == DeviceConfigurationMode.Multi
                        ? GENERATE_LABEL_IMAGE
                        : PRINTING),
                OnCancel = DATA_LOGGING_FAIL_ON_CANCEL
            });
            // Routes export success into the inserted step; without this the step would never be
            // reached.
            stateMachine.ModifyTransition(GENERATE_AND_EXPORT_LABEL_DATA, TransitionType.OnSuccess, ADD_SPECIFIC_LABEL_DATA);
        }
        else if (workflowStorage.ConfigurationMode != DeviceConfigurationMode.Multi)
        {
            // Outside Multi mode, export goes straight to printing, because the label-image step
            // is removed below.
            stateMachine.ModifyTransition(GENERATE_AND_EXPORT_LABEL_DATA, TransitionType.OnSuccess, PRINTING);
        }
        // Outside Multi mode, the label-image step and both printer checks are dropped, and with
        // the rewiring above no remaining transition names a removed id. Example: non-Multi and
        // unrestricted gives OPEN_FILE → ENTER_BATCH_SIZE and GENERATE_AND_EXPORT_LABEL_DATA →
        // PRINTING.
        if (workflowStorage.ConfigurationMode != DeviceConfigurationMode.Multi)
        {
            stateMachine.ModifyTransition(OPEN_FILE, TransitionType.OnSuccess, ENTER_BATCH_SIZE);
            stateMachine.RemoveActivity(GENERATE_LABEL_IMAGE);
            stateMachine.RemoveActivity(VALIDATE_DIRECT_PRINTER_BEFORE_PRINTING);
            stateMachine.RemoveActivity(VALIDATE_DIRECT_PRINTER_AFTER_OPEN_FILE);
        }
        // A non-empty language name becomes a specific culture (for example, "de" yields de-DE).
        // Null or empty falls back to the invariant culture.
        if (!string.IsNullOrEmpty(workflowStorage.SelectedLanguage))
        {
            stateMachine.CurrentCultureInfo = CultureInfo.CreateSpecificCulture(workflowStorage.SelectedLanguage);
        }
        else
        {
            stateMachine.CurrentCultureInfo = CultureInfo.InvariantCulture;
        }
    }
}
