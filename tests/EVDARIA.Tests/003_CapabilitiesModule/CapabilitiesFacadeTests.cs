using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using CapabilitiesModule;
using CommLayer;
using CommLayerInterface;
using DaliCommunicationModule;
using DeviceLayerInterface;
using NetworkLayout;
using Xunit;

namespace EVDARIA.Tests.CapabilitiesModule
{
    /// <summary>
    /// The capabilities facade as Device creates it, on CommunicationManager.Instance with the DALI handler
    /// over the IOLab stand-in's simulated bus (device at short address 0).
    /// </summary>
    [Collection("CommunicationManager")]
    public class CapabilitiesFacadeTests
    {
        private static ICommunicationManager DaliBus()
        {
            var text = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "IOLab.DaliBus.xml"));
            var path = Path.Combine(Path.GetTempPath(), "dalibus-" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(path, text.Replace("name=\"SimLED 40W DALI #1\"", "name=\"SimLED 40W DALI #1\" shortAddress=\"0\""));
            Environment.SetEnvironmentVariable("IOLAB_DALIBUS_CONFIG", path);
            var handler = DaliCommunicationFactory.CreateDaliCommHandler();
            handler.Settings = handler.ChangeInterfaceAndPortInSettings("IOLAB - DaliBuster2", "DB2SIM0001");
            Assert.Equal(InterfaceConnectionStatus.Connected, handler.Connect());
            var manager = CommunicationManager.Instance;
            manager.StopServices();
            manager.InitProtocol(CommType.Dali, handler);
            manager.SwitchToProtocol(CommType.Dali);
            return manager;
        }

        private static DeviceNode Led() => new DeviceNode(ProtocolType.Dali)
        {
            Address = new DaliAddress(0), SupportsMemoryBanks = true, DeviceType = { DeviceType.LED }
        };

        private static bool Initialize(CapabilitiesFacade facade, int timeout = 20000)
        {
            var done = new ManualResetEventSlim();
            facade.InitializationDone += (s, e) => done.Set();
            facade.Initialize(ReadWriteStatus.Read, CapabilitiesMode.Full);
            return done.Wait(timeout);
        }

        [Fact]
        public void ReadsTheAccessByteAndBankVersionsThenStopsWhereHiddenValuesDecide()
        {
            var properties = new DeviceProperties { AccessLevelRequired = true };
            var facade = new CapabilitiesFacade(Led(), properties, DaliBus());

            // LayoutLoader.IsStopped answers "stopped" through StringResources.aas(2) != 0, a hidden value
            // (pass-through 2), so the capability read ends there and InitializationDone never comes (README).
            Assert.False(Initialize(facade, 3000));
            // The access byte was read from the device; the simulated device has no such bank.
            Assert.False(properties.AccessLevelRequired);
            Assert.Null(facade.SubCapabilities);
            facade.AbortLoadDevices();
        }

        [Fact]
        public void NodesWithoutMemoryBanksAndCancelledRunsEndWithoutReading()
        {
            var manager = DaliBus();
            var plain = new CapabilitiesFacade(new NetworkNode(ProtocolType.Dali) { Address = new DaliAddress(0) }, new DeviceProperties(), manager);
            Assert.True(Initialize(plain));
            Assert.Null(plain.SubCapabilities);

            var noBanks = new CapabilitiesFacade(new DeviceNode(ProtocolType.Dali) { Address = new DaliAddress(0) }, new DeviceProperties(), manager);
            Assert.True(Initialize(noBanks));
            Assert.Null(noBanks.SubCapabilities);

            var cancelled = new CapabilitiesFacade(Led(), new DeviceProperties(), manager);
            cancelled.AbortLoadDevices();
            Assert.True(Initialize(cancelled));
            Assert.Null(cancelled.SubCapabilities);
        }

        [Fact]
        public void PropertiesReadListenersSeeTheAppliedProperties()
        {
            // The internal binder as the facade builds it, here over bank versions with nothing to read.
            var assembly = typeof(CapabilitiesFacade).Assembly;
            var binderType = assembly.GetType("CapabilitiesModule.CapabilitiesModules.DevicePropertiesBinder");
            var versions = Activator.CreateInstance(typeof(Dictionary<,>).MakeGenericType(assembly.GetType("MemoryBank"), typeof(int)));
            var binder = Activator.CreateInstance(binderType, BindingFlags.NonPublic | BindingFlags.Instance, null,
                new object[] { Led(), CommunicationManager.Instance, versions, CancellationToken.None, CapabilitiesMode.Full, null }, null);
            var properties = new DeviceProperties { MinimumDimLevel = 5 };
            int? seen = 5;
            EventHandler<EventArgs> read = (s, e) => seen = properties.MinimumDimLevel;
            binderType.GetEvent("PropertiesReadEvent", BindingFlags.NonPublic | BindingFlags.Instance).GetAddMethod(true).Invoke(binder, new object[] { read });
            binderType.GetMethod("BindDeviceProperties", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(binder, new object[] { properties });
            // Nothing was read, so the applied value is null when the listener looks.
            Assert.Null(seen);
        }

        [Fact]
        public void AccessControlKnowsLevelsByIdAndNameAndReportsEachSetOnItsNode()
        {
            AccessControl.ClearAccessLevels();
            AccessControl.AddLevel(new AccessLevel(1, "Installer", new SimpleAccessLevelPassword("1 1 1 1 1 1 1"), false));
            AccessControl.AddDefaultKeys();
            AccessControl.AddDefaultKeys();
            Assert.Equal(2, AccessControl.Levels.Count);
            Assert.Equal(new[] { "Installer", "AfterSale" }, AccessControl.LevelsByName.Keys);

            var node = Led();
            NetworkNode reported = null;
            EventHandler<AccessLevelSetEventArgs> set = (s, e) => reported = e.NetworkNode;
            AccessControl.AccessLevelSet += set;
            AccessControl.SetAccessLevel("Installer", node);
            AccessControl.AccessLevelSet -= set;
            Assert.Same(node, reported);
            Assert.Throws<ArgumentException>(() => new SimpleAccessLevelPassword("1 2 3"));
            AccessControl.ClearAccessLevels();
        }
    }
}
