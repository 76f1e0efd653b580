using ActivitiesInterface;
using WorkflowActivities.Storage;
using WorkflowDataHandler;

namespace WorkflowActivities.Workflow
{
    /// <summary>Asks the batch size (how many devices the batch configures) and starts the batch.</summary>
    public class ConfigureBatchActivity : WorkflowActivity
    {
        public ConfigureBatchActivity(WorkflowStorage storage, bool waitForUserInput) : base(storage, waitForUserInput) { }

        protected override Step ActivityStep => Step.EnterBatchSize;

        protected override void RunActivity()
        {
            if (!WaitForUser())
            {
                InvokeDone(new CancelPurpose());
                return;
            }

            // The batch size can only be entered again: this step has no failure outcome.
            if (Storage.BatchSize == 0)
            {
                Storage.LastExitCode = ExitCode.BatchSizeInvalid;
                Storage.StepAndGuiMessage = new System.Tuple<string, string>(Step.EnterBatchSize.ToString(), Languages.Resources.WorkflowStrings.EnterBatchSizeView_EnterBatchSize);
                InvokeDone(new RetryPurpose());
                return;
            }

            Storage.BatchProgress = 0;
            Storage.FirstTimeOrBatchCanceled = false;
            Succeed();
        }
    }

    /// <summary>Waits until the user has connected the next device.</summary>
    public class WaitForConnectedDeviceActivity : WorkflowActivity
    {
        public WaitForConnectedDeviceActivity(WorkflowStorage storage, bool waitForUserInput) : base(storage, waitForUserInput) { }

        protected override Step ActivityStep => Step.WaitForConnectedDevice;

        protected override void RunActivity()
        {
            if (!WaitForUser())
            {
                InvokeDone(new CancelPurpose());
                return;
            }

            Storage.DeviceConnected = true;
            Succeed();
        }
    }

    /// <summary>
    /// Counts the configured device in the batch: batch success when the batch has configured as many
    /// devices as its size (the batch finishes), else success (the next device).
    /// </summary>
    public class BatchCompleteGuardActivity : WorkflowActivity
    {
        public BatchCompleteGuardActivity(WorkflowStorage storage, bool waitForUserInput) : base(storage, waitForUserInput) { }

        protected override Step ActivityStep => Step.DoneAndConnectNextDevice;

        protected override void RunActivity()
        {
            Storage.BatchProgress++;
            if (Storage.BatchProgress >= Storage.BatchSize)
            {
                InvokeDone(new BatchSuccessPurpose());
                return;
            }

            Succeed();
        }
    }

    /// <summary>Ends one device of the batch: clears what belonged to it and waits for the next one.</summary>
    public class DoneAndConnectNextDeviceActivity : WorkflowActivity
    {
        public DoneAndConnectNextDeviceActivity(WorkflowStorage storage, bool waitForUserInput) : base(storage, waitForUserInput) { }

        protected override Step ActivityStep => Step.DoneAndConnectNextDevice;

        protected override void RunActivity()
        {
            var proceed = WaitForUser();

            Storage.ReadDevice = null;
            Storage.WriteDevice = null;
            Storage.DeviceConnected = false;
            Storage.DeviceFeatures.Clear();
            Storage.FeaturesWrittenToDevice.Clear();
            Storage.EarlierActivityFailed = false;
            Storage.LastExitCode = ExitCode.Success;

            if (!proceed)
            {
                InvokeDone(new CancelPurpose());
                return;
            }

            Succeed();
        }
    }

    /// <summary>Ends the batch: the next run asks a new batch size.</summary>
    public class FinishBatchActivity : WorkflowActivity
    {
        public FinishBatchActivity(WorkflowStorage storage, bool waitForUserInput) : base(storage, waitForUserInput) { }

        protected override Step ActivityStep => Step.FinishBatch;

        protected override void RunActivity()
        {
            WaitForUser();
            Storage.BatchProgress = 0;
            Storage.FirstTimeOrBatchCanceled = true;
            Succeed();
        }
    }
}
