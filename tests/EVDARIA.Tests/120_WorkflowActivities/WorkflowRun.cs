extern alias FH;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using ActivitiesInterface;
using CommLayer;
using CommLayerInterface;
using DatabaseHandler;
using StateMachineHandler;
using StateMachineHandler.WorkflowCliStateMachineFactories;
using WorkflowDataHandler;
using Xunit;
using global::WorkflowActivities.Storage;

namespace EVDARIA.Tests.WorkflowActivities
{
    /// <summary>
    /// A workflow run as the command-line program starts it (its storage settings, CliStateMachineFactory,
    /// a WorkflowExecutor), on the IOLab stand-in bus holding the given devices.
    /// </summary>
    internal sealed class WorkflowRun : IDisposable
    {
        private readonly string _previous = Environment.GetEnvironmentVariable("IOLAB_DALIBUS_CONFIG");

        public WorkflowRun(string devices, bool withInterface = true)
        {
            Folder = Path.Combine(Path.GetTempPath(), "workflow-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            var bus = Path.Combine(Folder, "dalibus.xml");
            File.WriteAllText(bus, "<DaliBus>" + (withInterface ? "<Interface id=\"1\" serial=\"DB2SIM0001\" description=\"DaliBuster2 HID 1.00\" />" : string.Empty) + devices + "</DaliBus>");
            Environment.SetEnvironmentVariable("IOLAB_DALIBUS_CONFIG", bus);
            CommunicationManager.Instance.StopServices();
            Storage = new WorkflowStorage
            {
                BatchSize = 1,
                CommunicationType = CommType.Dali,
                SelectedInterface = "IOLAB - DaliBuster2",
                SelectedPort = "DB2SIM0001",
                WorkflowConfiguration = new WorkflowConfiguration { WriteAndVerify = true, IsValid = true, ErrorMessage = string.Empty },
                LastExitCode = ExitCode.Pass
            };
        }

        /// <summary>The simulated SimLED 40W DALI of the shipped bus file (driver database device 1).</summary>
        public const string SimLed =
            "<Device name=\"SimLED 40W DALI #1\" randomAddress=\"0x1A2B3C\" version=\"0x08\" deviceType=\"6\">" +
            "<Bank number=\"0\" data=\"1A 00 01 00 17 48 76 E8 01 01 00 00 00 00 00 00 00 00 01 01 00 08 08 FF 00 01 00\" />" +
            "<Bank number=\"1\" data=\"10 00 55 00 00 00 00 00 00 00 00 00 00 00 00 00 00\" /></Device>";

        public string Folder { get; }

        public WorkflowStorage Storage { get; }

        public List<string> Log { get; } = new List<string>();

        public string Trace { get; private set; }

        /// <summary>Builds the machine as the command-line program does, runs it to its end and returns the exit code.</summary>
        public ExitCode Execute()
        {
            var factory = new CliStateMachineFactory(Storage);
            var stateMachine = factory.GetStateMachine(Storage, false, Storage.WorkflowConfiguration.IgnoreWarnings);
            factory.ModifyStateMachine(stateMachine, Storage, false);
            Assert.True(Execute(new WorkflowExecutor(stateMachine)), "run did not end: " + Trace);
            return Storage.LastExitCode;
        }

        /// <summary>Runs an executor until it reports Done (true) or 30 s pass (false).</summary>
        public bool Execute(WorkflowExecutor executor)
        {
            var done = new ManualResetEventSlim();
            executor.Done += (s, e) => done.Set();
            executor.LoggableEvent += (s, e) => { lock (Log) Log.Add(e.Message); };
            executor.Start();
            var ended = done.Wait(30000);
            Trace = executor.ActivityTrace;
            return ended;
        }

        public void Dispose()
        {
            CommunicationManager.Instance.StopServices();
            Environment.SetEnvironmentVariable("IOLAB_DALIBUS_CONFIG", _previous);
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }
}
