using System;
using System.IO;
using System.Linq;
using System.Threading;
using CommLayer;
using CommLayer.InterfaceProxy;
using CommLayerInterface;
using DaliCommunicationModule;
using global::MultiOne;
using global::MultiOne.Privileges;
using NetworkLayout;
using Utility;
using Xunit;

namespace EVDARIA.Tests.MultiOne
{
    /// <summary>
    /// The desktop program's own classes as MainForm joins them, on the IOLab stand-in's simulated DALI bus (the shipped
    /// IOLab.DaliBus.xml: uncommissioned SimLED devices) and the refusing licence stand-in.
    /// </summary>
    [Collection("CommunicationManager")]
    public class MultiOneTests
    {
        /// <summary>MainForm.InitCommunicationProtocols and InitializeConnectionSettings: the saved or default settings, then connect.</summary>
        private static PreferencesManager Connect(out SettingsController controller, out ApplicationState state)
        {
            Environment.SetEnvironmentVariable("IOLAB_DALIBUS_CONFIG", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "IOLab.DaliBus.xml"));
            var manager = CommunicationManager.Instance;
            manager.StopServices();
            manager.InitProtocol(CommType.DALI, DaliCommunicationFactory.CreateDaliCommHandler());
            var preferences = new PreferencesManager();
            ApplicationState.ApplicationType = ApplicationProfile.QualiLiteDtl;
            state = new ApplicationState(preferences, ApplicationProfile.QualiLiteDtl);
            controller = new SettingsController(preferences, manager, new SettingsViewModel(), state);
            controller.SetCommunicationSettings();
            controller.SetPortToCommunicationSettings("DB2SIM0001");
            controller.ConnectToProtocol();
            return preferences;
        }

        [Fact]
        public void LicenceStandInLeavesTheProgramUnactivatedWithoutFactoryLink()
        {
            // InitPrivileges reads the entry program's attributes, which the test host lacks: the adapter it makes is
            // set directly.
            var privileges = new PrivilegesController(ApplicationProfile.QualiLiteDtl);
            typeof(PrivilegesController).GetProperty("Privileges", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .SetValue(privileges, new PrivilegesNative());

            Assert.False(privileges.Privileges.IsActivated);
            Assert.False(new EcoFactoryLinkCloud(null, CloudDatabase.ComponentCloud, new PreferencesManager()).InitEcoFactoryLinkCloud(privileges));
        }

        [Fact]
        public void ConnectionSettingsChooseTheSimulatedInterfaceAndConnect()
        {
            Connect(out SettingsController controller, out ApplicationState state);

            Assert.Equal("DaliBuster2", state.SelectedInterface);
            Assert.Equal(InterfaceConnectionStatus.Connected, controller.ConnectionStatus.InterfaceConnectionStatus);
        }

        /// <summary>
        /// UserActionsController.Commission: Commissioning commissions through CommissionProxy, then identifies the
        /// commissioned addresses (the body CommissionProxy.InitAndIdentifyDevices runs on its thread). Identification
        /// stops in 008 DaliNodeReader.ReadDaliVersion, which indexes the answer by a hidden value
        /// (ConstantTable.MapStatusCode(2), a pass-through token): DeviceInitDone is never raised, so the waiting form
        /// stays at "Identifying" and no device is loaded.
        /// </summary>
        [Fact]
        public void CommissioningStopsWhereIdentificationReadsTheDaliVersionByAHiddenIndex()
        {
            Connect(out _, out _);
            var manager = CommunicationManager.Instance;
            var proxy = new CommissionProxy(manager);
            CommissioningResultEventArgs result = null;
            using (var done = new ManualResetEventSlim())
            {
                proxy.CommissioningDone += (s, e) => { result = e; done.Set(); };
                Assert.True(proxy.CommissionAllDevices());
                Assert.True(done.Wait(20000));
            }
            Assert.Equal(CommissioningStatus.Successful, result.ResultStatus);
            Assert.NotEmpty(result.CommissionedDevices);

            var root = new global::NetworkLayout.NetworkLayout(ProtocolType.Dali).Root;
            var identification = (ICommissioning)manager.GetCommunicationHandler(manager.CurrentCommType);
            var initDone = false;
            identification.DeviceInitDone += (s, e) => initDone = true;
            var error = Assert.Throws<IndexOutOfRangeException>(() =>
                identification.InitAndIdentifyDevices(result.CommissionedDevices.ToDictionary(a => a, a => false), root));

            Assert.Contains("ReadDaliVersion", error.StackTrace);
            Assert.False(initDone);
            Assert.Equal(result.CommissionedDevices.Count, root.Nodes.Single().Nodes.OfType<DeviceNode>().Count());
        }
    }
}
