using System.ComponentModel;
using ActivitiesExecutor;
using ActivitiesInterface;
using CommLayerInterface;
using StateMachineHandler;
using StateMachineHandler.WorkflowCliStateMachineFactories;
using StateMachineHandler.WorkflowGuiStateMachineFactories;
using Xunit;
using global::WorkflowActivities.Storage;
using global::WorkflowActivities.Workflow;

namespace EVDARIA.Tests.StateMachineHandler
{
    /// <summary>The machines the programs build (111 through CliStateMachineFactory, 113 through WorkflowStateMachineFactory).</summary>
    public class StateMachineHandlerTests
    {
        private static StateMachine Cli(WorkflowStorage storage)
        {
            var factory = new CliStateMachineFactory(storage);
            var machine = factory.GetStateMachine(storage, false, false);
            factory.ModifyStateMachine(machine, storage, false);
            return machine;
        }

        private static StateMachine Gui(WorkflowStorage storage, ExecutionDone executionDone = ExecutionDone.NotCompleted)
        {
            var factory = new WorkflowStateMachineFactory(storage.CommunicationType, executionDone, storage.ConfigurationMode);
            var machine = factory.GetStateMachine(storage, true, false);
            factory.ModifyStateMachine(machine, storage, true);
            return machine;
        }

        [Theory]
        [InlineData(CommType.Dali, false, null)]
        [InlineData(CommType.Dali, true, null)]
        [InlineData(CommType.Dali, false, "schedule.xml")]
        [InlineData(CommType.Nfc, false, null)]
        public void EveryMachineTheCommandLineBuildsCanBeStarted(CommType protocol, bool identifyOnly, string schedule)
        {
            var storage = new WorkflowStorage { CommunicationType = protocol, IdentifyOnly = identifyOnly, SchedulerFileLocation = schedule };
            Assert.Equal("PrepareSystem", Cli(storage).StartActivity.ActivityId);
            Assert.NotNull(new WorkflowExecutor(Cli(storage)));
        }

        [Theory]
        [InlineData(CommType.Dali, DeviceConfigurationMode.None, ExecutionDone.HardwareId)]
        [InlineData(CommType.Nfc, DeviceConfigurationMode.AllDevices, ExecutionDone.NotCompleted)]
        [InlineData(CommType.NotAvailable, DeviceConfigurationMode.None, ExecutionDone.NotCompleted)]
        public void EveryMachineTheGuiBuildsCanBeStarted(CommType protocol, DeviceConfigurationMode mode, ExecutionDone executionDone)
        {
            var storage = new WorkflowStorage { CommunicationType = protocol, ConfigurationMode = mode, LabelPrintingEnablePrinter = true, LabelPrintingPrintCustomField1 = true };
            Assert.NotNull(new WorkflowInitializeExecutor(Gui(storage, executionDone)));
        }

        [Fact]
        public void TheGuiDaliMachineStopsOnItsHiddenActivityIds()
        {
            // The DALI machine's steps are named by hidden ids (StringLookup.kq); the ids ModifyStateMachine
            // rewires are other keys than the ones GetStateMachine registers, so with the pass-through tokens
            // the machine is built but cannot be modified.
            var storage = new WorkflowStorage { CommunicationType = CommType.Dali, ConfigurationMode = DeviceConfigurationMode.AllDevices };
            var factory = new WorkflowStateMachineFactory(storage.CommunicationType, ExecutionDone.NotCompleted, storage.ConfigurationMode);
            var machine = factory.GetStateMachine(storage, true, false);
            Assert.Equal("kq17068", machine.StartActivity.ActivityId);
            Assert.Throws<System.ArgumentException>(() => factory.ModifyStateMachine(machine, storage, true));
        }

        [Fact]
        public void ACancelWhileAddingLabelDataLogsTheDevice()
        {
            var storage = new WorkflowStorage { CommunicationType = CommType.Nfc, ConfigurationMode = DeviceConfigurationMode.AllDevices, LabelPrintingEnablePrinter = true, LabelPrintingPrintCustomField1 = true };
            Assert.Equal("DataLoggingFailOnCancel", Gui(storage).GetNextActivity("AddSpecificLabelData", TransitionType.OnCancel).ActivityId);
        }

        [Fact]
        public void TheCommandLineRefusesAProtocolWithoutWorkflow()
        {
            Assert.Throws<InvalidEnumArgumentException>(() => new CliStateMachineFactory(new WorkflowStorage { CommunicationType = CommType.Undefined }));
            // Identify-only needs no protocol decision.
            Assert.Equal("PrepareSystem", Cli(new WorkflowStorage { CommunicationType = CommType.Undefined, IdentifyOnly = true }).StartActivity.ActivityId);
        }

        [Fact]
        public void TheScheduleRunResetsTheBusToFactoryNewOnlyWhenTheWorkflowFileAsks()
        {
            var storage = new WorkflowStorage { CommunicationType = CommType.Dali, SchedulerFileLocation = "schedule.xml" };
            Assert.Equal("InitializeCommunication", Cli(storage).GetNextActivity("PrepareSystem", TransitionType.OnSuccess).ActivityId);
            storage.WorkflowConfiguration.DaliFactoryNew = true;
            var machine = Cli(storage);
            Assert.IsType<DaliFactoryNewActivity>(machine.GetNextActivity("PrepareSystem", TransitionType.OnSuccess).Activity);
            Assert.Equal("InitializeCommunication", machine.GetNextActivity("DaliFactoryNew", TransitionType.OnSuccess).ActivityId);
        }

        [Fact]
        public void TheBatchGuardMovesToTheNextDeviceUntilTheBatchIsFull()
        {
            var storage = new WorkflowStorage { CommunicationType = CommType.Nfc, ConfigurationMode = DeviceConfigurationMode.AllDevices, BatchSize = 2 };
            var machine = Gui(storage);
            var guard = machine.GetNextActivity("DataLogging", TransitionType.OnSuccess).Activity;
            IMessagePurpose purpose = null;
            guard.Done += (s, e) => purpose = e.Purpose;

            guard.Run();
            Assert.IsType<SuccessPurpose>(purpose);
            Assert.Equal(1u, storage.BatchProgress);
            guard.Run();
            Assert.IsType<BatchSuccessPurpose>(purpose);
            Assert.IsType<FinishBatchActivity>(machine.GetNextActivity("BatchCompletedGuard", TransitionType.OnBatchSuccess).Activity);
        }
    }
}
