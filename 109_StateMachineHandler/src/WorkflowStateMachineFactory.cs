/*
 * Builds a device-configuration workflow as a state machine of named activity states, then adjusts
 * a machine to the stored settings. GetStateMachine registers each activity under an id from
 * StringLookup.kq and gives it the ids of its success, failure, cancel, skip, retry or
 * batch-success successors. Every activity gets the same WorkflowStorage instance, which is how
 * the steps pass data along. ModifyStateMachine takes a machine plus that storage and adds,
 * removes or rewires states according to scheduler, presence-check, identification, label-data,
 * configuration-mode and data-logging settings, then sets the machine's culture.
 */
using System.Globalization;
using ActivitiesExecutor;
using ActivitiesInterface;
using WorkflowActivities.Storage;
using ConfigurationMode = WorkflowActivities.Storage.DeviceConfigurationMode;

internal partial class WorkflowStateMachineFactory : StateMachineHandler.IAbstractStateMachineFactory
{
    /// <summary>
    /// Protected string constants naming workflow states; because they are const, their values are
    /// fixed at compile time and copied into any code that reads them.
    /// </summary>
    protected const string PREPARE_SYSTEM = "PrepareSystem";
    protected const string OPEN_FILE = "OpenFile";
    protected const string ENTER_BATCH_SIZE = "EnterBatchSize";
    protected const string INITIALIZE_FIRST_TIME_COMMUNICATION = "InitializeFirstTimeCommunication";
    protected const string INITIALIZE_COMMUNICATION_AFTER_FIRST_TIME = "InitializeCommunicationAfterFirstTime";
    protected const string WAIT_FOR_CONNECTED_DEVICE = "WaitForConnectedDevice";
    protected const string IDENTIFY_DEVICE = "IdentifyDevice";
    protected const string CONVERT_FEATURE_DATA = "ConvertFeatureData";
    protected const string CHECK_IF_DEVICE_MATCHES_FILE = "CheckIfFeaturesMatchFile";
    protected const string HANDLE_OWP = "HandleOemWriteProtection";
    protected const string SET_ACCESS_LEVEL = "SetAccessLevel";
    protected const string TRACEABILITY = "Traceability";
    protected const string WRITE_FEATURE_DATA = "WriteFeatureData";
    protected const string VERIFY_FEATURE_DATA = "VerifyFeatureData";
    protected const string EXECUTE_SCHEDULE = "ExecuteSchedule";
    protected const string RESET_ACCESS_LEVEL = "ResetAccessLevel";
    protected const string FINALIZE_COMMUNICATION = "FinalizeCommunication";
    protected const string ADD_SPECIFIC_LABEL_DATA = "AddSpecificLabelData";
    protected const string DONE_AND_CONNECT_NEXT_DEVICE = "DoneAndConnectNextDevice";
    protected const string STOP = "Stop";
    protected const string RESET_SHORTADDRESS = "ResetShortAddress";
    protected const string DALI_FACTORY_NEW = "DaliFactoryNew";

    protected const string BATCH_COMPLETED_GUARD = "BatchCompletedGuard";
    protected const string FINISH_BATCH = "FinishBatch";
    protected const string GENERATE_AND_EXPORT_LABEL_DATA = "GenerateAndExportLabelData";

    protected const string READ_FEATURE_DATA = "ReadFeatureData";
    protected const string GET_DEVICE_PROPERTIES = "GetDeviceProperties";
    protected const string CHECK_DEVICE_PRESENT = "CheckDevicePresent";
    protected const string DATA_LOGGING = "DataLogging";
    protected const string DATA_LOGGING_WAIT_FOR_DEVICE = "DataLoggingWaitForDevice";
    protected const string DATA_LOGGING_ON_CANCEL = "DataLoggingCancel";
    protected const string PRINTING = "Printing";
    protected const string IDENTICAL_DEVICE_COMPARISON = "IdenticalDeviceComparison";
    protected const string LOAD_SCHEDULE = "LoadSchedule";
    protected const string CHECK_SCHEDULE = "CheckSchedule";
    protected const string GENERATE_LABEL_IMAGE = "GenerateLabelData";
    protected const string VALIDATE_DIRECT_PRINTER_BEFORE_PRINTING = "ValidateDirectPrinterBeforePrinting";
    protected const string VALIDATE_DIRECT_PRINTER_AFTER_OPEN_FILE = "ValidateDirectPrinterAfterOpenFile";
    protected const string ASSIGN_CONFIG_RESULT = "AssignConfigResult";

    protected const string VALIDATE_FEATURE_COMPLETENESS = "ValidateFeatureCompleteness";

    /// <summary>
    /// Cancel destination used by the states before a device has been identified, and finally by
    /// the cancel data-logging state. Being virtual, a subclass can send all of these cancels
    /// elsewhere by overriding this one property.
    /// </summary>
    protected virtual string CancelTargetId
    {
        get
        {
            return StringLookup.kq(17395);
        }
    }

    /// <summary>
    /// Builds a fresh machine on each call, so states and activities are never shared between two
    /// machines. waitForUserInput is passed to nearly every activity, and ignoreWarnings reaches
    /// only the identification step. A transition with no target for an outcome leaves that outcome
    /// unset here.
    /// </summary>
    public StateMachine GetStateMachine(WorkflowStorage workflowStorage, bool waitForUserInput, bool ignoreWarnings)
    {
        StateMachine stateMachine = new StateMachine();

        // Entry state, named again as StartActivityId below. A failed preparation goes straight to
        // kq(17375), the Stop state that also serves as final and shutdown state.
        stateMachine.AddTransition(StringLookup.kq(17068), new Transition(new WorkflowActivities.PrepareSystemActivity(workflowStorage, waitForUserInput))
        {
            OnSuccess = StringLookup.kq(17034),
            OnFailure = StringLookup.kq(17375)
        });

        // Also the return point after a finished batch, because FinishBatchActivity's success
        // target is kq(17034). Each new batch therefore starts by opening a file again.
        stateMachine.AddTransition(StringLookup.kq(17034), new Transition(new FeaturesHandler.Activity.OpenFileActivity(workflowStorage, waitForUserInput))
        {
            OnSuccess = StringLookup.kq(17133),
            OnFailure = StringLookup.kq(17375),
            OnCancel = CancelTargetId
        });

        // First of two ValidateDirectPrinterActivity instances. Skip goes to the skip data-logging
        // state kq(17266), which then waits for a device. Retry re-enters this same state, so
        // validation repeats until another outcome occurs.
        stateMachine.AddTransition(StringLookup.kq(17133), new Transition(new WorkflowActivities.ValidateDirectPrinterActivity(workflowStorage, waitForUserInput))
        {
            OnSuccess = StringLookup.kq(16989),
            OnFailure = StringLookup.kq(17375),
            OnCancel = CancelTargetId,
            OnSkip = StringLookup.kq(17266),
            OnRetry = StringLookup.kq(17133)
        });

        stateMachine.AddTransition(StringLookup.kq(16989), new Transition(new Scheduler.Activity.LoadScheduleFileActivity(workflowStorage, waitForUserInput))
        {
            OnSuccess = StringLookup.kq(17838),
            OnFailure = StringLookup.kq(17375),
            OnCancel = CancelTargetId
        });

        stateMachine.AddTransition(StringLookup.kq(17838), new Transition(new Scheduler.Activity.CheckSchedulerActivity(workflowStorage, waitForUserInput))
        {
            OnSuccess = StringLookup.kq(17912),
            OnFailure = StringLookup.kq(17375),
            OnCancel = CancelTargetId
        });

        // Batch setup has no failure target. Retry loops back to itself, and cancel uses
        // CancelTargetId because no device is involved yet.
        stateMachine.AddTransition(StringLookup.kq(17912), new Transition(new WorkflowActivities.Workflow.ConfigureBatchActivity(workflowStorage, waitForUserInput))
        {
            OnSuccess = StringLookup.kq(16994),
            OnCancel = CancelTargetId,
            OnRetry = StringLookup.kq(17912)
        });

        // Waits for a device. This state is also the target when the skip data-logging state
        // finishes and when later device checks choose retry.
        stateMachine.AddTransition(StringLookup.kq(16994), new Transition(new WorkflowActivities.Workflow.WaitForConnectedDeviceActivity(workflowStorage, waitForUserInput))
        {
            OnSuccess = StringLookup.kq(16957),
            OnCancel = CancelTargetId
        });

        // Both the per-device loop and FinalizeCommunication's retry re-enter here. Each new
        // device therefore starts with communication set up again, not with batch setup.
        stateMachine.AddTransition(StringLookup.kq(16957), new Transition(new DevLayer.Activity.InitializeCommunicationActivity(workflowStorage, waitForUserInput))
        {
            OnSuccess = StringLookup.kq(17400),
            OnCancel = CancelTargetId,
            OnFailure = StringLookup.kq(17375)
        });

        // The only activity given ignoreWarnings and the GUI application profile. Retry re-runs
        // identification on the same connection without waiting for a new device.
        stateMachine.AddTransition(StringLookup.kq(17400), new Transition(new DevLayer.Activity.IdentifyDeviceActivity(workflowStorage, waitForUserInput, ignoreWarnings, Utility.ApplicationProfile.GuiWorkflow))
        {
            OnSuccess = StringLookup.kq(17355),
            OnFailure = StringLookup.kq(17375),
            OnCancel = CancelTargetId,
            OnRetry = StringLookup.kq(17400)
        });

        // Receives a literal false, not waitForUserInput, so this step is built as non-interactive
        // whatever the caller asked. From here on, cancels go to kq(17214), a data-logging state,
        // and no longer straight to CancelTargetId.
        stateMachine.AddTransition(StringLookup.kq(17355), new Transition(new WorkflowActivities.Generic.GetDevicePropertiesActivity(workflowStorage, false))
        {
            OnSuccess = StringLookup.kq(17184),
            OnCancel = StringLookup.kq(17214),
            OnFailure = StringLookup.kq(17375)
        });

        // Retry goes back to kq(16994), waiting for a device again, not to this comparison. The
        // same applies to the file-match check, conversion and write-protection steps below.
        stateMachine.AddTransition(StringLookup.kq(17184), new Transition(new DevLayer.Activity.IdenticalDeviceComparisonActivity(workflowStorage, waitForUserInput))
        {
            OnSuccess = StringLookup.kq(17728),
            OnCancel = StringLookup.kq(17214),
            OnFailure = StringLookup.kq(17375),
            OnRetry = StringLookup.kq(16994)
        });

        stateMachine.AddTransition(StringLookup.kq(17728), new Transition(new FeaturesHandler.Activity.CheckIfDeviceMatchesFileActivity(workflowStorage, waitForUserInput))
        {
            OnSuccess = StringLookup.kq(17227),
            OnFailure = StringLookup.kq(17375),
            OnCancel = StringLookup.kq(17214),
            OnRetry = StringLookup.kq(16994)
        });

        stateMachine.AddTransition(StringLookup.kq(17227), new Transition(new FeaturesHandler.Activity.ConvertFeatureDataActivity(workflowStorage, waitForUserInput))
        {
            OnSuccess = StringLookup.kq(17867),
            OnCancel = StringLookup.kq(17214),
            OnFailure = StringLookup.kq(17375),
            OnRetry = StringLookup.kq(16994)
        });

        // The completeness check has no retry target, so it has only success, cancel and failure
        // outcomes.
        stateMachine.AddTransition(StringLookup.kq(17867), new Transition(new FeaturesHandler.Activity.FeatureCompletenessValidationActivity(workflowStorage, waitForUserInput))
        {
            OnSuccess = StringLookup.kq(17013),
            OnCancel = StringLookup.kq(17214),
            OnFailure = StringLookup.kq(17375)
        });

        stateMachine.AddTransition(StringLookup.kq(17013), new Transition(new Security.Activity.HandleOwpActivity(workflowStorage, waitForUserInput))
        {
            OnSuccess = StringLookup.kq(16978),
            OnCancel = StringLookup.kq(17214),
            OnFailure = StringLookup.kq(17375),
            OnRetry = StringLookup.kq(16994)
        });

        // Access-level setting defines only success and cancel.
        stateMachine.AddTransition(StringLookup.kq(16978), new Transition(new DevLayer.Activity.SetAccessLevelActivity(workflowStorage, waitForUserInput))
        {
            OnSuccess = StringLookup.kq(17043),
            OnCancel = StringLookup.kq(17214)
        });

        // Traceability, writing, verifying, reading and short-address reset below all share one
        // pattern: failure stops, cancel goes to logging and then CancelTargetId, skip goes to
        // logging and then the next device, and retry repeats the step.
        stateMachine.AddTransition(StringLookup.kq(17043), new Transition(new Traceability.Activity.TraceabilityActivity(workflowStorage, waitForUserInput))
        {
            OnSuccess = StringLookup.kq(17052),
            OnFailure = StringLookup.kq(17375),
            OnCancel = StringLookup.kq(17214),
            OnSkip = StringLookup.kq(17266),
            OnRetry = StringLookup.kq(17043)
        });

        stateMachine.AddTransition(StringLookup.kq(17052), new Transition(new FeaturesHandler.Activity.WriteFeatureDataActivity(workflowStorage, waitForUserInput))
        {
            OnSuccess = StringLookup.kq(17164),
            OnFailure = StringLookup.kq(17375),
            OnCancel = StringLookup.kq(17214),
            OnSkip = StringLookup.kq(17266),
            OnRetry = StringLookup.kq(17052)
        });

        // Unlike its neighbours, verification retries from kq(17227), the conversion step. A
        // failed verify therefore converts and writes again before it checks again.
        stateMachine.AddTransition(StringLookup.kq(17164), new Transition(new FeaturesHandler.Activity.VerifyFeatureDataActivity(workflowStorage, waitForUserInput))
        {
            OnSuccess = StringLookup.kq(17250),
            OnFailure = StringLookup.kq(17375),
            OnCancel = StringLookup.kq(17214),
            OnSkip = StringLookup.kq(17266),
            OnRetry = StringLookup.kq(17227)
        });

        stateMachine.AddTransition(StringLookup.kq(17250), new Transition(new FeaturesHandler.Activity.ReadFeatureDataActivity(workflowStorage, waitForUserInput))
        {
            OnSuccess = StringLookup.kq(17246),
            OnFailure = StringLookup.kq(17375),
            OnCancel = StringLookup.kq(17214),
            OnSkip = StringLookup.kq(17266),
            OnRetry = StringLookup.kq(17250)
        });

        stateMachine.AddTransition(StringLookup.kq(17246), new Transition(new DevLayer.Activity.ResetShortAddressActivity(workflowStorage, waitForUserInput))
        {
            OnSuccess = StringLookup.kq(17777),
            OnFailure = StringLookup.kq(17375),
            OnCancel = StringLookup.kq(17214),
            OnSkip = StringLookup.kq(17266),
            OnRetry = StringLookup.kq(17246)
        });

        // Defines only success and failure; no cancel, skip or retry target is set.
        stateMachine.AddTransition(StringLookup.kq(17777), new Transition(new WorkflowActivities.Workflow.DaliFactoryNewActivity(workflowStorage, waitForUserInput))
        {
            OnSuccess = StringLookup.kq(17703),
            OnFailure = StringLookup.kq(17375)
        });

        // Access-level reset defines only a success target, moving on to finalize communication.
        stateMachine.AddTransition(StringLookup.kq(17703), new Transition(new DevLayer.Activity.ResetAccessLevelActivity(workflowStorage, waitForUserInput))
        {
            OnSuccess = StringLookup.kq(17716)
        });

        // Retry re-enters communication setup at kq(16957) and does not repeat only the finalize
        // step. No failure target is set here.
        stateMachine.AddTransition(StringLookup.kq(17716), new Transition(new DevLayer.Activity.FinalizeCommunicationActivity(workflowStorage, waitForUserInput))
        {
            OnSuccess = StringLookup.kq(17678),
            OnCancel = StringLookup.kq(17214),
            OnSkip = StringLookup.kq(17266),
            OnRetry = StringLookup.kq(16957)
        });

        stateMachine.AddTransition(StringLookup.kq(17678), new Transition(new WorkflowActivities.Workflow.GenerateAndExportLabelDataActivity(workflowStorage, waitForUserInput))
        {
            OnSuccess = StringLookup.kq(17753),
            OnFailure = StringLookup.kq(17375),
            OnCancel = StringLookup.kq(17214),
            OnSkip = StringLookup.kq(17266),
            OnRetry = StringLookup.kq(17678)
        });

        // Label image generation sits between label export and the second printer validation. It
        // has no skip target.
        stateMachine.AddTransition(StringLookup.kq(17753), new Transition(new WorkflowActivities.WorkflowGenerateLabelImageActivity(workflowStorage, waitForUserInput))
        {
            OnSuccess = StringLookup.kq(17848),
            OnFailure = StringLookup.kq(17375),
            OnCancel = StringLookup.kq(17214),
            OnRetry = StringLookup.kq(17753)
        });

        // Second, separate ValidateDirectPrinterActivity instance for the print stage. It has its
        // own successors, so its outcomes do not return into the early validation at kq(17133).
        stateMachine.AddTransition(StringLookup.kq(17848), new Transition(new WorkflowActivities.ValidateDirectPrinterActivity(workflowStorage, waitForUserInput))
        {
            OnSuccess = StringLookup.kq(17820),
            OnFailure = StringLookup.kq(17375),
            OnCancel = StringLookup.kq(17214),
            OnSkip = StringLookup.kq(17266),
            OnRetry = StringLookup.kq(17848)
        });

        stateMachine.AddTransition(StringLookup.kq(17820), new Transition(new WorkflowActivities.PrintingActivity(workflowStorage, waitForUserInput))
        {
            OnSuccess = StringLookup.kq(17893),
            OnFailure = StringLookup.kq(17375),
            OnCancel = StringLookup.kq(17214),
            OnSkip = StringLookup.kq(17266),
            OnRetry = StringLookup.kq(17820)
        });

        // Defines only a success target, leading to the per-device data-logging state.
        stateMachine.AddTransition(StringLookup.kq(17893), new Transition(new WorkflowActivities.AssignConfigurationResultActivity(workflowStorage, waitForUserInput))
        {
            OnSuccess = StringLookup.kq(17765)
        });

        // One of three DataLoggingActivity instances. This one logs a completed device before the
        // batch guard, and it has no cancel or failure target.
        stateMachine.AddTransition(StringLookup.kq(17765), new Transition(new WorkflowActivities.Workflow.DataLoggingActivity(workflowStorage, waitForUserInput))
        {
            OnSuccess = StringLookup.kq(17104),
            OnSkip = StringLookup.kq(17266),
            OnRetry = StringLookup.kq(17765)
        });

        // The guard picks one of two exits. OnSuccess continues with the next device, while
        // OnBatchSuccess finishes the batch and later returns to opening a file.
        stateMachine.AddTransition(StringLookup.kq(17104), new Transition(new WorkflowActivities.Workflow.BatchCompleteGuardActivity(workflowStorage, waitForUserInput))
        {
            OnSuccess = StringLookup.kq(16932),
            OnBatchSuccess = StringLookup.kq(17086)
        });

        // Closes the per-device loop by going back to communication setup at kq(16957). Batch
        // setup and file loading are skipped.
        stateMachine.AddTransition(StringLookup.kq(16932), new Transition(new WorkflowActivities.Workflow.DoneAndConnectNextDeviceActivity(workflowStorage, waitForUserInput))
        {
            OnSuccess = StringLookup.kq(16957),
            OnCancel = CancelTargetId
        });

        stateMachine.AddTransition(StringLookup.kq(17086), new Transition(new WorkflowActivities.Workflow.FinishBatchActivity(workflowStorage, waitForUserInput))
        {
            OnSuccess = StringLookup.kq(17034)
        });

        // Stop state with no outgoing targets. It is the failure target of most states and is
        // registered below as both final and shutdown activity.
        stateMachine.AddTransition(StringLookup.kq(17375), new Transition(new WorkflowActivities.Generic.StopActivity(workflowStorage, waitForUserInput)));

        // Cancel path after identification: logs first, then leaves through CancelTargetId whether
        // logging succeeds or is skipped, and retries itself.
        stateMachine.AddTransition(StringLookup.kq(17214), new Transition(new WorkflowActivities.Workflow.DataLoggingActivity(workflowStorage, waitForUserInput))
        {
            OnSuccess = CancelTargetId,
            OnSkip = CancelTargetId,
            OnRetry = StringLookup.kq(17214)
        });

        // Skip path: logs, then waits for the next device at kq(16994), so a skipped device does
        // not end the batch.
        stateMachine.AddTransition(StringLookup.kq(17266), new Transition(new WorkflowActivities.Workflow.DataLoggingActivity(workflowStorage, waitForUserInput))
        {
            OnSuccess = StringLookup.kq(16994),
            OnSkip = StringLookup.kq(16994),
            OnRetry = StringLookup.kq(17266)
        });

        // Start, final and shutdown ids must be ids registered above. Here Stop is the single
        // final state and also the shutdown state.
        stateMachine.StartActivityId = StringLookup.kq(17068);
        stateMachine.FinalActivitiesIds = new System.Collections.Generic.List<string>() { StringLookup.kq(17375) };
        stateMachine.ShutdownActivityId = StringLookup.kq(17375);


        return stateMachine;
    }

    /// <summary>
    /// Mutates the given machine in place and returns nothing. The blocks run in a fixed order, and
    /// several of them set the success target of kq(17420). A later block runs after an earlier
    /// one, so it decides where that transition ends up.
    /// </summary>
    public virtual void ModifyStateMachine(StateMachine stateMachine, WorkflowStorage workflowStorage, bool waitForUserInput)
    {
        // Either scheduler path being non-empty is enough. Null and empty both count as absent.
        if (!string.IsNullOrEmpty(workflowStorage.SchedulerFileLocation) || !string.IsNullOrEmpty(workflowStorage.SingleShotSchedulerFileLocation))
        {
            // Inserts schedule execution with its own successors, and retry repeats the execution.
            stateMachine.AddTransition(StringLookup.kq(17583), new Transition(new Scheduler.Activity.ExecuteScheduleActivity(workflowStorage, waitForUserInput))
            {
                OnSuccess = StringLookup.kq(17599),
                OnFailure = StringLookup.kq(17549),
                OnCancel = StringLookup.kq(17558),
                OnSkip = StringLookup.kq(17636),
                OnRetry = StringLookup.kq(17583)
            });

            // Redirects the success of kq(17661) into schedule execution so the new state is
            // actually reached.
            stateMachine.ModifyTransition(StringLookup.kq(17661), TransitionType.Success, StringLookup.kq(17583));
        }

        // Only when identification is not forced for every device and no presence check is
        // configured is a separate communication-setup state added.
        if (!workflowStorage.WorkflowConfiguration.IdentifyAlways)
        {
            if (!workflowStorage.WorkflowConfiguration.CheckDevicePresent)
            {
                stateMachine.AddTransition(StringLookup.kq(17613), new Transition(new DevLayer.Activity.InitializeCommunicationActivity(workflowStorage, waitForUserInput))
                {
                    OnSuccess = StringLookup.kq(17463),
                    OnCancel = CancelTargetId,
                    OnFailure = StringLookup.kq(17549)
                });

                // Both the success of kq(17420) and the failure of kq(17509) now lead into the
                // added setup state kq(17613).
                stateMachine.ModifyTransition(StringLookup.kq(17420), TransitionType.Success, StringLookup.kq(17613));
                stateMachine.ModifyTransition(StringLookup.kq(17509), TransitionType.Failure, StringLookup.kq(17613));
            }
        }

        // WorkflowConfiguration.WriteAndVerify checked here is a configuration flag. It is
        // separate from the ConfigurationMode enum tested further down.
        if (workflowStorage.WorkflowConfiguration.CheckDevicePresent)
        {
            if (!workflowStorage.WorkflowConfiguration.IdentifyAlways && !workflowStorage.WorkflowConfiguration.WriteAndVerify)
            {
                // Presence check whose failure and retry both point back to itself. A missing
                // device keeps being checked until success or cancel.
                stateMachine.AddTransition(StringLookup.kq(17535), new Transition(new DevLayer.Activity.CheckIfDevicePresentActivity(workflowStorage, waitForUserInput))
                {
                    OnSuccess = StringLookup.kq(17490),
                    OnCancel = CancelTargetId,
                    OnFailure = StringLookup.kq(17535),
                    OnRetry = StringLookup.kq(17535)
                });

                // Mutually exclusive with the earlier kq(17420) rewiring, since one needs
                // CheckDevicePresent false and this one needs it true.
                stateMachine.ModifyTransition(StringLookup.kq(17420), TransitionType.Success, StringLookup.kq(17535));
            }
        }

        // HasWriteFeatureConstants decides whether the label-data step is inserted.
        if (HasWriteFeatureConstants(workflowStorage))
        {
            // Success target depends on mode. In ConfigurationMode.WriteAndVerify it goes to
            // kq(18327), in any other mode to kq(18364).
            stateMachine.AddTransition(StringLookup.kq(18347), new Transition(new WorkflowActivities.AddSpecificLabelDataActivity(workflowStorage, waitForUserInput))
            {
                OnSuccess = workflowStorage.ConfigurationMode == ConfigurationMode.WriteAndVerify ? StringLookup.kq(18327) : StringLookup.kq(18364),
                OnCancel = CancelTargetId
            });

            // Puts the new label-data state after kq(18406).
            stateMachine.ModifyTransition(StringLookup.kq(18406), TransitionType.Success, StringLookup.kq(18347));
        }
        else if (workflowStorage.ConfigurationMode != ConfigurationMode.WriteAndVerify)
        {
            // Without write constants and outside WriteAndVerify mode, kq(18406) links straight to
            // kq(18364). In WriteAndVerify mode without constants, kq(18406) keeps whatever target
            // it had.
            stateMachine.ModifyTransition(StringLookup.kq(18406), TransitionType.Success, StringLookup.kq(18364));
        }

        // Outside WriteAndVerify mode, three states are removed and kq(18416) is relinked to
        // kq(17420) so the flow bypasses them.
        if (workflowStorage.ConfigurationMode != ConfigurationMode.WriteAndVerify)
        {
            stateMachine.ModifyTransition(StringLookup.kq(18416), TransitionType.Success, StringLookup.kq(17420));

            stateMachine.RemoveActivity(StringLookup.kq(18327));
            stateMachine.RemoveActivity(StringLookup.kq(18376));
            stateMachine.RemoveActivity(StringLookup.kq(18428));

            if (workflowStorage.WorkflowConfiguration.IdentifyAlways)
            {
                // With forced identification, kq(17420) success goes to kq(18396). No
                // presence-check or setup state was added above in this case.
                stateMachine.ModifyTransition(StringLookup.kq(17420), TransitionType.Success, StringLookup.kq(18396));
            }
        }

        // Applies only when data logging and reading device properties are both on and
        // identification is not forced. Its rewiring runs last, so it overrides the kq(17420)
        // targets set earlier.
        if (workflowStorage.DataLoggingEnabled && workflowStorage.DataLoggingReadDevicePropertiesEnabled && !workflowStorage.WorkflowConfiguration.IdentifyAlways)
        {
            if (workflowStorage.WorkflowConfiguration.CheckDevicePresent)
            {
                // Drops the presence check added above and routes kq(17420) success directly to
                // kq(18396).
                stateMachine.RemoveActivity(StringLookup.kq(17535));
                stateMachine.ModifyTransition(StringLookup.kq(17420), TransitionType.Success, StringLookup.kq(18396));
            }
            else
            {
                // Drops the communication-setup state kq(17613) and reroutes both transitions that
                // led into it to kq(18396).
                stateMachine.RemoveActivity(StringLookup.kq(17613));
                stateMachine.ModifyTransition(StringLookup.kq(17420), TransitionType.Success, StringLookup.kq(18396));
                stateMachine.ModifyTransition(StringLookup.kq(17509), TransitionType.Failure, StringLookup.kq(18396));
            }
        }

        // if language selection is set, set state machine culture info to the selected language
        stateMachine.CurrentCultureInfo = string.IsNullOrEmpty(workflowStorage.SelectedLanguage) ? System.Globalization.CultureInfo.InvariantCulture : System.Globalization.CultureInfo.CreateSpecificCulture(workflowStorage.SelectedLanguage);
    }
}
