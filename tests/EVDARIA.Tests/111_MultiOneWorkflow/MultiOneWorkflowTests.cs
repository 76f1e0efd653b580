using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using ActivitiesInterface;
using Xunit;

namespace EVDARIA.Tests.MultiOneWorkflow
{
    /// <summary>
    /// Runs the built command-line program (MultiOneWorkflow.exe) under Mono as a user does, in a folder holding the
    /// shipped example files, against the simulated DALI bus and NFC reader files shipped beside it. The program
    /// lower-cases every argument, so the files are named by lower-case relative paths. The process exit status
    /// is the exit code's low 8 bits.
    /// </summary>
    public class MultiOneWorkflowTests : IDisposable
    {
        private static readonly string Output = AppDomain.CurrentDomain.BaseDirectory;

        private readonly string _folder = Path.Combine(Path.GetTempPath(), "cli-" + Guid.NewGuid().ToString("N"));

        public MultiOneWorkflowTests()
        {
            Directory.CreateDirectory(_folder);
            foreach (var file in Directory.GetFiles(Example()))
            {
                File.Copy(file, Path.Combine(_folder, Path.GetFileName(file)));
            }
        }

        public void Dispose()
        {
            try { Directory.Delete(_folder, true); } catch (IOException) { }
        }

        private static string Example([CallerFilePath] string here = null)
        {
            return Path.Combine(Path.GetDirectoryName(here), "..", "..", "..", "111_MultiOneWorkflow", "example");
        }

        private static int Status(ExitCode code) => (int)code & 0xFF;

        private (int Code, string Text) Run(params string[] args)
        {
            var start = new ProcessStartInfo("mono", "\"" + Path.Combine(Output, "MultiOneWorkflow.exe") + "\" " + string.Join(" ", args))
            {
                WorkingDirectory = _folder,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            start.EnvironmentVariables["IOLAB_DALIBUS_CONFIG"] = Path.Combine(Output, "IOLab.DaliBus.xml");
            start.EnvironmentVariables["NFC_READER_CONFIG"] = Path.Combine(Output, "NfcReaderDevice.xml");
            using (var process = Process.Start(start))
            {
                var output = process.StandardOutput.ReadToEndAsync();
                var error = process.StandardError.ReadToEndAsync();
                if (!process.WaitForExit(120000))
                {
                    process.Kill();
                    Assert.Fail("the program did not end: " + output.Result);
                }

                process.WaitForExit();
                return (process.ExitCode, output.Result + error.Result);
            }
        }

        [Fact]
        public void ListsTheSimulatedInterfacePortAndExits()
        {
            var run = Run("/il", "d");
            Assert.Equal(0, run.Code);
            Assert.Contains("DB2SIM0001", run.Text);
            Assert.DoesNotContain("PrepareSystem", run.Text);
        }

        [Fact]
        public void ListsTheSimulatedNfcReaders()
        {
            var run = Run("/il", "s");
            Assert.Equal(0, run.Code);
            Assert.Contains("LCN9600", run.Text);
            Assert.Contains("9610001", run.Text);
        }

        // The DALI runs initialise communication on the simulated bus and stop where the device is identified: its
        // node properties are read at hidden indices, so the properties can't be loaded.
        [Fact]
        public void FeatureFileRunOpensTheFileAndStopsAtIdentification()
        {
            var run = Run("/p", "d", "/f", "features.xml", "/w", "workflow.cfg", "/v", "info");
            Assert.Contains("Using write and verify", run.Text);
            Assert.Contains("(OpenFile) ended with success", run.Text);
            Assert.Contains("(InitializeCommunication) ended with success", run.Text);
            Assert.Contains("(IdentifyDevice) ended with failure", run.Text);
            Assert.Equal(Status(ExitCode.FailedLoadProperties), run.Code);
        }

        [Fact]
        public void IdentifyOnlySkipsTheFeatureFileAndGoesToIdentification()
        {
            var run = Run("/p", "d", "/identifyonly", "true", "/f", "missing.xml");
            Assert.Contains("Skip feature configurations", run.Text);
            Assert.DoesNotContain("OpenFile", run.Text);
            Assert.Contains("(Identify) ended with failure", run.Text);
        }

        // A schedule run has no identified device, which the traceability controller takes as one with a built-in
        // log, and the traceability facade serves Bluetooth only, so the run stops there.
        [Fact]
        public void ScheduleIsCheckedBeforeTheRun()
        {
            var run = Run("/p", "d", "/s", "schedule.xml", "/so", "true");
            Assert.Contains("(InitializeCommunication) ended with success", run.Text);
            Assert.Contains("(Traceability) started", run.Text);
            File.WriteAllText(Path.Combine(_folder, "broken.xml"), "<Schedule><Items>");
            Assert.Equal(Status(ExitCode.InvalidScheduleFile), Run("/p", "d", "/s", "broken.xml").Code);
            Assert.Equal(Status(ExitCode.NoArguments), Run("/p", "s", "/id", "9610001", "/s", "schedule.xml").Code);
        }

        [Fact]
        public void LabelDataAndDataLoggingFoldersAreMadeBeforeTheRun()
        {
            var run = Run("/p", "d", "/f", "features.xml", "/l", "labels", "/lu", "true", "/dll", "logs", "/dlf", "week", "/dldp", "true");
            Assert.Contains("(OpenFile) ended with success", run.Text);
            Assert.True(Directory.Exists(Path.Combine(_folder, "labels")));
            Assert.True(Directory.Exists(Path.Combine(_folder, "logs")));

            // A folder that can't be made (its parent is a file).
            File.WriteAllText(Path.Combine(_folder, "file"), string.Empty);
            Assert.Equal(Status(ExitCode.LabelDataFileInvalid), Run("/f", "features.xml", "/l", "file/labels").Code);
            Assert.Equal(Status(ExitCode.DataLoggingFileGenerationFrequencyInvalid), Run("/f", "features.xml", "/dll", "file/logs").Code);
        }

        [Fact]
        public void SupportedDevicesFileIsReadBeforeTheRun()
        {
            File.WriteAllText(Path.Combine(_folder, "devices.xml"),
                "<Products FileVersion=\"1\"><Product Name=\"SimLED40\"><ProductName>SimLED 40W DALI</ProductName><FactoryFirmwareVersion>1.0</FactoryFirmwareVersion></Product></Products>");
            Assert.Contains("(OpenFile) ended with success", Run("/f", "features.xml", "/d", "devices.xml").Text);
            Assert.Equal(Status(ExitCode.WrongSupportedDevicesFile), Run("/f", "features.xml", "/d", "none.xml").Code);
            Assert.Equal(Status(ExitCode.IllegalSupportedDevicesFile), Run("/f", "features.xml", "/d", "workflow.cfg").Code);
        }

        // The NFC run stops where the device on the tag is discovered: the discoverer's root type is a hidden value,
        // and it throws on its own thread, which ends the program.
        [Fact]
        public void NfcRunOpensTheFileAndStopsAtDiscovery()
        {
            var run = Run("/p", "s", "/id", "9610001", "/f", "features.xml");
            Assert.Contains("(OpenFile) ended with success", run.Text);
            Assert.Contains("(InitializeCommunication) ended with success", run.Text);
            Assert.Contains("DeviceDiscoverer.BuildFrom", run.Text);
            Assert.Equal(Status(ExitCode.ApplicationFailure), run.Code);
        }

        [Theory]
        [InlineData(ExitCode.NoArguments)]
        [InlineData(ExitCode.NoArguments, "/p")]
        [InlineData(ExitCode.NoArguments, "/x", "1")]
        [InlineData(ExitCode.NoArguments, "/f", "features.xml", "/dlf", "year")]
        [InlineData(ExitCode.NoArguments, "/p", "d")]
        [InlineData(ExitCode.DuplicateArgument, "/p", "d", "/i", "d")]
        [InlineData(ExitCode.InvalidProtocol, "/p", "x", "/f", "features.xml")]
        [InlineData(ExitCode.CommunicationInterfaceUnavailable, "/p", "d", "/id", "com9", "/f", "features.xml")]
        [InlineData(ExitCode.WrongWorkflowFile, "/f", "features.xml", "/w", "none.cfg")]
        [InlineData(ExitCode.InvalidWorkflowFile, "/f", "features.xml", "/w", "features.xml")]
        [InlineData(ExitCode.FeatureFileDoesNotExist, "/f", "none.xml")]
        public void MistakesEndWithTheirOwnExitCode(ExitCode expected, params string[] args)
        {
            var run = Run(args);
            Assert.Equal(Status(expected), run.Code);
        }
    }
}
