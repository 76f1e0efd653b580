using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using NetworkLayout;
using Xunit;

namespace EVDARIA.Tests.NetworkLayout
{
    public class NetworkTreeTests
    {
        [Fact]
        public void DaliTreeAddSelectAndRemoveNodesAndGroups()
        {
            var layout = new global::NetworkLayout.NetworkLayout(ProtocolType.DALI);
            var root = layout.Root;
            Assert.Equal(ProtocolType.Dali, root.Type);
            Assert.Same(root, layout.SelectedNode);
            Assert.Equal("Network", root.Name);

            var device = new DeviceNode(root.Type) { Name = "LED driver", Version = "1.2" };
            device.Address = NetworkAddressFactory.Create(ProtocolType.Dali, AddressType.ShortAddress, "3");
            var group = new NetworkNode(ProtocolType.Dali) { Name = "Group 1" };
            group.Address = NetworkAddressFactory.Create(ProtocolType.Dali, AddressType.GroupAddress, "1");

            int rootChanges = 0;
            root.NodeChanged += (s, e) => rootChanges++;
            root.AddNode(device);
            root.AddNode(device);
            root.AddGroup(group);
            group.AddNode(device);
            Assert.Equal(3, rootChanges);
            Assert.Single(root.Nodes);
            Assert.Single(root.Groups);
            Assert.Equal("3 LED driver v1.2", device.ToString());

            // A change deep in the tree surfaces at the root, through the node and through the group.
            rootChanges = 0;
            ((DaliAddress)device.Address).Address = 4;
            Assert.Equal(2, rootChanges);

            int selections = 0;
            layout.SelectedNodeChanged += (s, e) => selections++;
            layout.SelectedNode = device;
            layout.SelectedNode = device;
            Assert.Equal(1, selections);
            Assert.Same(device, layout.SelectedNode);

            root.RemoveNode(device);
            root.RemoveGroup(group);
            Assert.False(root.HasNodes);
            Assert.False(root.HasGroups);
            rootChanges = 0;
            device.Name = "renamed";
            Assert.Equal(0, rootChanges);
        }

        [Fact]
        public void SuspendedEventsAreDroppedAndResumeRaisesOnce()
        {
            var root = new NetworkNode(ProtocolType.Dali);
            int changes = 0;
            root.NodeChanged += (s, e) => changes++;
            root.SuspendEvents();
            root.AddNode(new NetworkNode(ProtocolType.Dali));
            root.Name = "x";
            Assert.Equal(0, changes);
            root.ResumeEvents();
            Assert.Equal(1, changes);
        }

        [Fact]
        public void DevicePropertiesMergeTheNodeInfoRows()
        {
            var device = new DeviceNode(ProtocolType.Dali) { Name = "LED driver", Version = "1.2" };
            device.NodeInfo = new DaliNodeInfo { HardwareVersionMajor = 2, HardwareVersionMinor = 1, FirmwareRevision = 7 };
            var table = device.GetProperties();
            Assert.Equal(2, table.Columns.Count);
            Assert.Equal(6, table.Rows.Count);
            var values = table.Rows.Cast<System.Data.DataRow>().Select(r => (string)r[1]).ToList();
            Assert.Equal(new[] { "LED driver", "1.2", "n/a", "2.1", "7", "n/a" }, values);
        }
    }

    public class NetworkAddressTests
    {
        [Fact]
        public void FactoryMakesShortGroupAndBroadcastAddresses()
        {
            var shortAddress = (DaliAddress)NetworkAddressFactory.Create(ProtocolType.Dali, AddressType.ShortAddress, "5");
            var group = (DaliAddress)NetworkAddressFactory.Create(ProtocolType.Dali, AddressType.GroupAddress, "2");
            var broadcast = NetworkAddressFactory.Create(ProtocolType.Dali, AddressType.BroadcastAddress);
            var zero = (DaliAddress)NetworkAddressFactory.Create(ProtocolType.Dali, AddressType.ShortAddress);

            Assert.Equal(5, shortAddress.Address);
            Assert.Equal(66, group.Address);
            Assert.Equal("Group 2", group.ToString());
            Assert.Equal(0, zero.Address);
            Assert.True(broadcast.IsBroadcastAddress);
            Assert.Equal("Broadcast", broadcast.ToString());
            Assert.False(shortAddress.IsBroadcastAddress);
            Assert.False(group.IsBroadcastAddress);
        }

        [Fact]
        public void FactoryRejectsOtherProtocolsTypesAndText()
        {
            Assert.Throws<InvalidEnumArgumentException>(() => NetworkAddressFactory.Create(ProtocolType.Dmx, AddressType.BroadcastAddress));
            Assert.Throws<InvalidEnumArgumentException>(() => NetworkAddressFactory.Create(ProtocolType.Dali, AddressType.SelectedDevice, "1"));
            Assert.Throws<FormatException>(() => NetworkAddressFactory.Create(ProtocolType.Dali, AddressType.ShortAddress, "x"));
            Assert.Throws<OverflowException>(() => NetworkAddressFactory.Create(ProtocolType.Dali, AddressType.ShortAddress, "256"));
        }

        [Fact]
        public void BroadcastFlagFollowsTheValueFromConstructionAndSetter()
        {
            Assert.True(new DaliAddress(255).IsBroadcastAddress);
            Assert.True(new DMXAddress("FF:FF:FF:FF:FF:FF").IsBroadcastAddress);
            Assert.False(new DMXAddress("01:02:03:04:05:06").IsBroadcastAddress);

            var address = new DaliAddress(3);
            int changes = 0;
            address.AddressChanged += (s, e) => changes++;
            address.Address = 255;
            address.Address = 255;
            Assert.True(address.IsBroadcastAddress);
            Assert.Equal(1, changes);
            address.Address = 7;
            Assert.False(address.IsBroadcastAddress);
        }

        [Fact]
        public void DmxAddressMustBeSixHexBytes()
        {
            Assert.Throws<ArgumentException>(() => new DMXAddress("01:02:03"));
            Assert.Throws<ArgumentException>(() => new DMXAddress("GG:00:00:00:00:00"));
            var address = new DMXAddress("01:02:03:04:05:06");
            Assert.Throws<ArgumentException>(() => address.Address = "100:00:00:00:00:00");
            Assert.Equal("01:02:03:04:05:06", address.Address);
        }

        [Fact]
        public void BroadcastSortsFirstThenByValue()
        {
            var list = new List<DaliAddress> { new DaliAddress(70), new DaliAddress(2), DaliAddress.BroadCastAddress, new DaliAddress(10) };
            list.Sort((a, b) => a.CompareTo(b));
            Assert.Equal(new byte[] { 255, 2, 10, 70 }, list.Select(a => a.Address).ToArray());
            Assert.Equal(new DaliAddress(9), new DaliAddress(9));
            Assert.Equal(0, new DaliAddress(9).CompareTo(null));
        }
    }
}
