using System;
using System.Collections.Generic;
using System.Linq;
using CommLayer;
using CommLayerInterface;
using EVDARIA.Tests.FeatureAlo;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Xunit;

// In EVDARIA.Tests itself: a namespace EVDARIA.Tests.FeatureGenerics would hide the FeatureGenerics
// assembly's namespace from the other test folders that name it unqualified.
namespace EVDARIA.Tests
{
    [Collection("CommunicationManager")]
    public class FeatureGenericsTests
    {
        /// <summary>A plug-in script that reads two banks as one job, the way features queue their steps.</summary>
        private sealed class TwoStepScript : FeatureScript
        {
            public TwoStepScript(ICommunicationManager commManager) : base(commManager) { }

            public override List<ushort> UsedMemoryBanks() => new List<ushort>();

            public void Read(ushort first, ushort second, NetworkNode node) =>
                QueueActions(new List<Action> { () => ReadMemoryBank(first, 4, 1, m => { }, node), () => ReadMemoryBank(second, 4, 1, m => { }, node) },
                    "Values", ReadWriteStatus.Read, node);
        }

        [Fact]
        public void AJobWhoseEarlyStepFailsIsReportedAsFailed()
        {
            // Bank 0xCA is on the device, bank 0xCB is not.
            using (var bus = new SimulatedDaliBus("<Bank number=\"0xCA\" sub=\"0\" data=\"0F 00 FF 00 2A\" />"))
            {
                var script = new TwoStepScript(bus.Manager);
                Assert.Equal("-Values", bus.Run(script, () => script.Read(0xCB00, 0xCA00, bus.Node), 1).Single());
                Assert.Equal("+Values", bus.Run(script, () => script.Read(0xCA00, 0xCA00, bus.Node), 1).Single());
            }
        }

        [Fact]
        public void PlainEqualsComparesTheParameterValues()
        {
            var plugin = new global::FeatureDriverAddressing.FeatureDriverAddressing();
            var model = plugin.GetViewModel(1);
            var other = plugin.GetViewModel(1);
            ((global::FeatureDriverAddressing.DriverAddressingViewModel)other).DmxAddress.Value = 10;
            Assert.False(model.Equals(other));
        }

        [Fact]
        public void NonClippingWideParameterKeepsItsMaskSentinelAndRefusesOtherValuesAboveMax()
        {
            var parameter = new Parameter<uint>("Mask", "Mask", false, 0xFFFFFFFF) { Min = 0, Max = 100, Value = 0xFFFFFFFF };
            parameter.Validate();
            Assert.True(parameter.IsValid);
            parameter.Clip();
            Assert.Equal(0xFFFFFFFFu, parameter.Value);

            parameter.Value = 0x80000000;
            parameter.Validate();
            Assert.False(parameter.IsValid);
            parameter.Clip();
            Assert.Equal(100u, parameter.Value);
        }
    }
}
