using System;
using System.IO;
using CommLayer;
using CommLayerInterface;
using DaliCommunicationModule;
using global::MultiOne;
using global::MultiOne.Privileges;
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
    }
}
