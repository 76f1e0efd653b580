using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using ActivitiesInterface;
using FeatureGenerics.FileHandler;
using WorkflowDataHandler;
using Xunit;
using global::FeaturesHandler.FileHandler;
using global::WorkflowActivities;
using global::WorkflowActivities.Storage;
using global::WorkflowActivities.Workflow;

namespace EVDARIA.Tests.WorkflowActivities
{
    /// <summary>
    /// The workflow engine's jobs: the command-line DALI machine on the simulated bus, and the activities
    /// that write the run's files (data log, label data, client view models).
    /// </summary>
    [Collection("CommunicationManager")]
    public class WorkflowActivitiesTests
    {
        private static string FeatureFile(WorkflowRun run)
        {
            var file = Path.Combine(run.Folder, "features.xml");
            FeatureFileHandler.SaveFeatureFile(file, new SaveData());
            return file;
        }

        /// <summary>Runs one activity on the calling thread and returns the outcome it reported.</summary>
        private static IMessagePurpose Run(global::ActivitiesInterface.Activity activity)
        {
            IMessagePurpose purpose = null;
            activity.Done += (s, e) => purpose = e.Purpose;
            activity.Run();
            return purpose;
        }

        [Fact]
        public void DaliRunsReachIdentificationWhereHiddenValuesStopThem()
        {
            // PrepareSystem connects to the simulated DaliBuster2, OpenFile reads the feature file and
            // InitializeCommunication succeeds; IdentifyDevice's device search (010) runs on hidden values
            // (GetString20781) and fails, so write, verify and read-back are not reached.
            using (var run = new WorkflowRun(WorkflowRun.SimLed))
            {
                run.Storage.FileLocation = FeatureFile(run);
                Assert.Equal(ExitCode.FailedLoadProperties, run.Execute());
                Assert.Contains("OpenFile: success", run.Trace);
                Assert.Contains("InitializeCommunication: success", run.Trace);
                Assert.Contains("IdentifyDevice: failure", run.Trace);
            }

            using (var run = new WorkflowRun(WorkflowRun.SimLed))
            {
                // /identifyonly true: the identify machine, no feature file.
                run.Storage.IdentifyOnly = true;
                Assert.Equal(ExitCode.FailedLoadProperties, run.Execute());
                Assert.Contains("Identify: failure", run.Trace);
                Assert.DoesNotContain("OpenFile", run.Trace);
            }

            using (var run = new WorkflowRun(WorkflowRun.SimLed.Replace("randomAddress=", "shortAddress=\"5\" randomAddress=")))
            {
                // The schedule run (/s) with dalifactorynew first returns the bus to factory-new addressing;
                // 008 DaliCommLayer.ResetAllAddresses sends hidden command codes (ConstantTable.MapStatusCode)
                // and compares the reply with a hidden value, so the step fails and the run ends with its code.
                run.Storage.SchedulerFileLocation = Path.Combine(run.Folder, "schedule.xml");
                run.Storage.WorkflowConfiguration.DaliFactoryNew = true;
                Assert.Equal(ExitCode.DaliFactoryNewFailure, run.Execute());
                Assert.Contains("DaliFactoryNew: failure", run.Trace);
            }
        }

        [Fact]
        public void TheGuiStartUpRunSetsUpBothProtocolsSoTheConnectedInterfacesAreListed()
        {
            using (var run = new WorkflowRun(WorkflowRun.SimLed))
            {
                run.Storage.CommunicationType = global::CommLayerInterface.CommType.NotAvailable;
                var factory = new global::StateMachineHandler.WorkflowGuiStateMachineFactories.WorkflowStateMachineFactory(run.Storage.CommunicationType, global::ActivitiesExecutor.ExecutionDone.Unknown, run.Storage.ConfigurationMode);
                Assert.True(run.Execute(new global::StateMachineHandler.WorkflowInitializeExecutor(factory.GetStateMachine(run.Storage, true, false))), run.Trace);
                Assert.Equal(ExitCode.Pass, run.Storage.LastExitCode);
                Assert.Contains(global::CommLayerInterface.CommType.Dali, run.Storage.CommunicationManager.GetConnectedInterfaces());
            }
        }

        [Fact]
        public void DaliRunEndsWithTheExitCodeOfItsFirstFailure()
        {
            using (var run = new WorkflowRun(WorkflowRun.SimLed))
            {
                run.Storage.FileLocation = Path.Combine(run.Folder, "missing.xml");
                Assert.Equal(ExitCode.FeatureFileDoesNotExist, run.Execute());
                Assert.DoesNotContain("InitializeCommunication", run.Trace);
            }

            using (var run = new WorkflowRun(WorkflowRun.SimLed, withInterface: false))
            {
                // No interface on the USB: PrepareSystem cannot connect, and the run stops there.
                run.Storage.FileLocation = FeatureFile(run);
                Assert.Equal(ExitCode.ThereIsNoMultiOneInterfaceToConnectTo, run.Execute());
                Assert.DoesNotContain("OpenFile", run.Trace);
            }
        }

        [Fact]
        public void ADeviceIsConfiguredOncePerBatchWhenUniqueIdsAreChecked()
        {
            var node = new global::NetworkLayout.DeviceNode(global::NetworkLayout.ProtocolType.Dali) { Address = new global::NetworkLayout.DaliAddress(3), NodeInfo = new global::NetworkLayout.DaliNodeInfo { DeviceIdentifier = "0011223344556677" } };
            var storage = new WorkflowStorage { CheckUniqueId = true, WriteDevice = new global::DevLayer.Device(node, global::CommLayer.CommunicationManager.Instance, null, global::Utility.ApplicationProfile.GuiWorkflow) };
            Assert.IsType<SuccessPurpose>(Run(new UniqueIdCheckActivity(storage, false)));
            Assert.IsType<FailurePurpose>(Run(new UniqueIdCheckActivity(storage, false)));
            Assert.Equal(ExitCode.DeviceIdCheck, storage.LastExitCode);
            Assert.StartsWith("E132: ", storage.GuiMessage);

            storage.CheckUniqueId = false;
            Assert.IsType<SuccessPurpose>(Run(new UniqueIdCheckActivity(storage, false)));
        }

        [Fact]
        public void DataLoggingWritesOneRecordPerDeviceOrAppendsToThePeriodsFile()
        {
            var folder = Path.Combine(Path.GetTempPath(), "datalog-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                var storage = new WorkflowStorage { DataLoggingEnabled = true, DataLoggingFileLocation = folder, FileLocation = "features.xml", BatchSize = 1 };
                storage.DataLoggingCustomFields.CustomField1 = "line 3";
                Assert.IsType<SuccessPurpose>(Run(new DataLoggingActivity(storage, false)));
                var record = File.ReadAllText(Assert.Single(Directory.GetFiles(folder)));
                Assert.Contains("<Datalogging Version=\"1\">", record);
                Assert.Contains("<FeatureFileLocation>features.xml</FeatureFileLocation>", record);
                Assert.Contains("<CustomField1>line 3</CustomField1>", record);

                // A failed earlier step is logged as a failed configuration.
                storage.DataLoggingFileGenerationFrequency = DataLoggingFileGenerationFrequency.EachMonth;
                storage.EarlierActivityFailed = true;
                Assert.IsType<SuccessPurpose>(Run(new DataLoggingActivity(storage, false)));
                storage.EarlierActivityFailed = false;
                Assert.IsType<SuccessPurpose>(Run(new DataLoggingActivity(storage, false)));
                var month = File.ReadAllText(Path.Combine(folder, DateTime.Now.ToString("yyyyMM") + ".xml"));
                Assert.Equal(2, month.Split(new[] { "<Datalogging " }, StringSplitOptions.None).Length - 1);
                Assert.Contains("<ConfigurationResult>Failure</ConfigurationResult>", month);

                storage.DataLoggingFileLocation = Path.Combine(folder, "missing");
                Assert.IsType<FailurePurpose>(Run(new DataLoggingActivity(storage, false)));
                Assert.Equal(ExitCode.InvalidDataLoggingFileLocation, storage.LastExitCode);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void LabelDataAndClientViewModelsAreWrittenWhereTheSettingsSay()
        {
            var folder = Path.Combine(Path.GetTempPath(), "label-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                var storage = new WorkflowStorage { LabelDataEnabled = true, LabelDataLocation = folder, LabelPrintingIncludeUniqueIdOfDevice = true };
                Assert.IsType<SuccessPurpose>(Run(new GenerateAndExportLabelDataActivity(storage, false)));
                Assert.Equal(storage.LabelDataFile, Assert.Single(Directory.GetFiles(folder, "*.csv")));
                Assert.StartsWith("Device UniqueId,", File.ReadAllLines(storage.LabelDataFile)[0]);

                storage.CityTouchClientSerializedViewmodelsLocation = Path.Combine(folder, "client.xml");
                Assert.IsType<SuccessPurpose>(Run(new RalreLorClientSerializeViewmodelsActivity(storage, false)));
                Assert.True(File.Exists(storage.CityTouchClientSerializedViewmodelsLocation));

                File.WriteAllText(Path.Combine(folder, "file"), string.Empty);
                storage.CityTouchClientSerializedViewmodelsLocation = Path.Combine(folder, "file", "client.xml");
                Assert.IsType<FailurePurpose>(Run(new RalreLorClientSerializeViewmodelsActivity(storage, false)));
                Assert.Equal(ExitCode.ErrorCreatingCityTouchClientSerializedViewmodelFile, storage.LastExitCode);
                Assert.StartsWith("E127: ", storage.GuiMessage);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
