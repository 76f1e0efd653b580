using System;
using System.Threading;
using EVDARIA.Tests.FeatureAlo;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using FeatureMinDimLevel1To10V;
using Xunit;

namespace EVDARIA.Tests.FeatureMinDimLevel1To10V
{
    [Collection("CommunicationManager")]
    public class FeatureMinDimLevel1To10VTests
    {
        private static readonly global::FeatureMinDimLevel1To10V.FeatureMinDimLevel1To10V Plugin = new global::FeatureMinDimLevel1To10V.FeatureMinDimLevel1To10V();

        [Fact]
        public void TheDeviceReadStopsAtTheMinimumDimLevelReplyItReadsPast()
        {
            // The read starts with the min dim level: bank qd(22) from qd(11), qd(7) bytes, whose reply
            // handler takes byte qd(9) (ConstantPool, hidden). As keys that byte lies past the 7-byte
            // reply, so the item never completes and dim-to-off, fast fade (bank 0x0020 from 0x0D) and
            // the minimum current level (bank 0x0020 from 1) queued behind it are never read.
            using (var bus = new SimulatedDaliBus("<Bank number=\"0\" sub=\"0x20\" data=\"0F 01 F4 01 00 00 00 00 00 00 00 00 00 01 01 00\" />" +
                "<Bank number=\"0\" sub=\"22\" data=\"1F 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00\" />"))
            {
                var model = (MinDimLevel1To10VViewModelData)Plugin.GetViewModel(12, null, null);
                Plugin.InitializeViewModel(null, model);
                var handler = Plugin.GetDataHandler(model, null);
                handler.Script = Plugin.GetScript("ReadMinDimLevel1To10V", bus.Manager);
                handler.ReadNode = handler.WriteNode = bus.Node;
                handler.TempModel = (FeatureViewModel)model.Clone();
                var reported = 0;
                EventHandler<FeatureEventArgs> onDone = (s, e) => Interlocked.Increment(ref reported);
                handler.Script.FeatureReceived += onDone;
                handler.Script.FeatureWritten += onDone;
                handler.Script.FeatureReset += onDone;

                handler.ReadConfiguration();
                Thread.Sleep(3000);
                Assert.Equal(0, reported);
                Assert.Equal(4, handler.FeaturesPending.Count);
            }
        }
    }
}
