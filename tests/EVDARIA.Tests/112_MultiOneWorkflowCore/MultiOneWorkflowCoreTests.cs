using System;
using System.IO;
using CommLayerInterface;
using MultiOneWorkflowCore;
using Xunit;
using global::WorkflowActivities.Storage;

namespace EVDARIA.Tests.MultiOneWorkflowCore
{
    /// <summary>WorkflowConfigurator as the programs call it: the files and settings of a run into the storage.</summary>
    public class MultiOneWorkflowCoreTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "configurator-" + Guid.NewGuid().ToString("N"));

        public MultiOneWorkflowCoreTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        private string Write(string name, string text)
        {
            var path = Path.Combine(_folder, name);
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void TheLicenceStandInRefusesTheWorkflowLicence()
        {
            Assert.False(WorkflowLicenseFactory.CreateLicense());
        }

        [Fact]
        public void TheWorkflowFileSetsTheRunsConfigurationInPlace()
        {
            var storage = new WorkflowStorage { CommunicationType = CommType.Dali };
            var configuration = storage.WorkflowConfiguration;
            var changed = false;
            storage.WorkflowConfigurationChanged += (s, e) => changed = true;

            WorkflowConfigurator.ConfigureStorageByWorkflowConfigurationFile(storage, Write("workflow.cfg", "# run\nfileversion=1\ndaliverify=false\ndalifactorynew=true\n"));

            Assert.Same(configuration, storage.WorkflowConfiguration);
            Assert.False(changed);
            Assert.False(configuration.WriteAndVerify);
            Assert.True(storage.DaliFactoryNew);
            Assert.True(configuration.IsValid);

            var error = Assert.Throws<WorkflowConfiguratorException>(() =>
                WorkflowConfigurator.ConfigureStorageByWorkflowConfigurationFile(storage, Write("bad.cfg", "daliverify=maybe\n")));
            Assert.IsType<ArgumentException>(error.InnerException);
            Assert.Throws<WorkflowConfiguratorException>(() =>
                WorkflowConfigurator.ConfigureStorageByWorkflowConfigurationFile(storage, Path.Combine(_folder, "missing.cfg")));
        }

        [Fact]
        public void SupportedDevicesAndScheduleFilesAreCheckedWhenConfigured()
        {
            var storage = new WorkflowStorage();
            WorkflowConfigurator.ConfigureStorageBySupportedDevicesFile(storage, Write("devices.xml",
                "<Products FileVersion=\"1\"><Product Name=\"SimLED\"><ProductName>SimLED 40W DALI</ProductName><FactoryFirmwareVersion>1.0</FactoryFirmwareVersion></Product></Products>"));
            Assert.Equal("SimLED", storage.SupportedDevicesCollection.GetSupportedDevice("SimLED 40W DALI", "1.0").ShortName);

            var corrupt = Assert.Throws<WorkflowConfiguratorException>(() => WorkflowConfigurator.ConfigureStorageBySupportedDevicesFile(storage, Write("corrupt.xml", "<Products>")));
            Assert.StartsWith("E213: ", corrupt.Message);
            Assert.StartsWith("E211: ", Assert.Throws<WorkflowConfiguratorException>(() =>
                WorkflowConfigurator.ConfigureStorageBySupportedDevicesFile(storage, Path.Combine(_folder, "missing.xml"))).Message);

            Assert.StartsWith("E214: ", Assert.Throws<WorkflowConfiguratorException>(() =>
                WorkflowConfigurator.ConfigureStorageBySchedulerFile(storage, Path.Combine(_folder, "missing.xml"), true)).Message);
            Assert.Throws<WorkflowConfiguratorException>(() => WorkflowConfigurator.ConfigureStorageBySchedulerFile(storage, Write("schedule.xml", "not a schedule"), true));
            Assert.True(storage.ScheduleOutputEnabled);
        }

        [Fact]
        public void LabelAndDataLoggingFoldersAreMadeWhenMissing()
        {
            var storage = new WorkflowStorage();
            var labels = Path.Combine(_folder, "labels");
            WorkflowConfigurator.ConfigureStorageByLabelDataSettings(storage, true, labels, false, true);
            Assert.True(Directory.Exists(labels));
            Assert.True(storage.LabelPrintingIncludeUniqueIdOfDevice);

            var log = Path.Combine(_folder, "log");
            WorkflowConfigurator.ConfigureStorageByDataLoggingSettings(storage, true, log, DataLoggingFileGenerationFrequency.EachWeek, true, false);
            Assert.True(Directory.Exists(log));
            Assert.Equal(DataLoggingFileGenerationFrequency.EachWeek, storage.DataLoggingFileGenerationFrequency);

            Assert.Throws<WorkflowConfiguratorException>(() => WorkflowConfigurator.ConfigureStorageByDataLoggingSettings(storage, true, Path.Combine(Write("file", ""), "log"), DataLoggingFileGenerationFrequency.Device, false, false));
            Assert.Throws<WorkflowConfiguratorException>(() => WorkflowConfigurator.ConfigureStorageByLabelDataSettings(storage, true, string.Empty, false, false));
        }
    }
}
