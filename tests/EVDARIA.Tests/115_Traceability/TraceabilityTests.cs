using System;
using System.Linq;
using System.Threading;
using ActivitiesInterface;
using CommLayer;
using CommLayerInterface;
using DeviceLayerInterface;
using FeaturesHandler;
using PrivilegesWrapper;
using Traceability;
using Traceability.Activity;
using Xunit;

namespace EVDARIA.Tests.Traceability
{
    [Collection("CommunicationManager")]
    public class TraceabilityTests
    {
        private sealed class Content : ITraceabilityActivityContent
        {
            public event EventHandler StorageChangedEvent { add { } remove { } }
            public ExitCode LastExitCode { get; set; }
            public UserAction UserAction { get; set; }
            public bool EarlierActivityFailed { get; set; }
            public IDevice WriteDevice { get; set; }
            public ICommunicationManager CommunicationManager { get; set; }
            public bool WriteAndVerify => false;
            public bool MultipleDeviceConfiguring => false;
            public bool CommissionAll => false;
            public Tuple<string, string> StepAndGuiMessage { get; set; }
            public void SetCurrentStep(string step) { }
        }

        [Fact]
        public void LicenceWrapperAsksTheRefusingLibrary()
        {
            var licence = new PrivilegesNative();
            Assert.False(licence.IsActivated);
            Assert.Equal(LicenseGenuineResult.ProductNeedsToBeActivated, licence.IsLicenseGenuine(true));
            Assert.False(licence.OperationAllowedOnFeature(0, 0));
            Assert.False(licence.ShowAllowedOnFeature(0));
            Assert.False(licence.OperationAllowedOnPlugin(Plugin.ProPlugin, PluginOperation.PluginEnabled));
            Assert.Empty(licence.GetProfileVisibility());
        }

        [Fact]
        public void ActivityStartsSessionAndControllerReadsTheLog()
        {
            // Session count 2, internal time code 0x000100, record 0: MultiOne Workflow CLI (4) over DALI (1),
            // user id 0x12345, version 1.2.3.0, session time stamp 0x00ABCD; records 1 and 2 unused.
            const string bank0 = "2F 00 01 00 00 02 00 01 00 04 01 00 00 01 23 45 11 18 00 AB CD" +
                " 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00";
            try
            {
                // The built-in log is kept over a Bluetooth connection only (TraceabilityFacade): Bluetooth is the
                // selected connection here, the device answers over the simulated DALI bus. A device without built-in
                // traceability is recorded only.
                var device = global::EVDARIA.Tests.Security.SimulatedDevice.Connect(CommType.Bluetooth, "<Bank number=\"0\" data=\"" + bank0 + "\" />");
                var content = new Content { WriteDevice = device, CommunicationManager = CommunicationManager.Instance };
                var activity = new TraceabilityActivity(content, false);
                StateEventArgs done = null;
                activity.Done += (s, e) => done = e;
                activity.Run();
                Assert.IsType<SuccessPurpose>(done.Purpose);

                // With built-in traceability the controller picks the device's own log (ProgrammerFactory): the session
                // record stops at its time-stamp range check (a Unix time, which the check's 106 never admits). The
                // controller takes the programmer version from the entry program, which a test run lacks, so the
                // handler is started with one here.
                device.DeviceProperties.SupportsZentevikTraceability = true;
                var handler = ProgrammerFactory.Create(CommunicationManager.Instance);
                Assert.Throws<ArgumentException>(() => handler.StartProgramming(CommunicationManager.Instance, device.Node,
                    TraceabilityProgrammerType.MultiOneWorkflowCli, TraceabilityInterfaceType.Bluetooth, new global::Utility.SimpleVersion(1, 2, 3, 0), "12345", false));

                var controller = new global::Traceability.TraceabilityController(CommunicationManager.Instance);
                TraceabilityEventArgs read = null;
                var readDone = new ManualResetEventSlim();
                controller.LogRead += (s, e) => { read = e; readDone.Set(); };
                controller.ReadTraceabilityLog(device);
                Assert.True(readDone.Wait(10000), "no log read");
                Assert.True(read.Success);
                var log = controller.TraceabilityData;
                Assert.Equal(2, log.SessionCount);
                var record = Assert.IsType<TraceabilityKnownRecord>(Assert.Single(log.TraceabilityRecords));
                Assert.Equal(TraceabilityProgrammerType.MultiOneWorkflowCli, record.ProgrammerType);
                Assert.Equal(TraceabilityInterfaceType.Dali, record.InterfaceType);
            }
            finally
            {
                CommunicationManager.Instance.StopServices();
            }
        }
    }
}
