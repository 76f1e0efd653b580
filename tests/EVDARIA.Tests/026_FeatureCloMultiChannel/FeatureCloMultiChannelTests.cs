using EVDARIA.Tests.FeatureAlo;
using FeatureGenerics.ViewModel;
using Xunit;

namespace EVDARIA.Tests.FeatureCloMultiChannel
{
    [Collection("CommunicationManager")]
    public class FeatureCloMultiChannelTests
    {
        private static readonly global::FeatureCloMultiChannel.FeatureCloMultiChannel Plugin =
            new global::FeatureCloMultiChannel.FeatureCloMultiChannel();

        // The schedule tables hinge on hidden values (ColumnNameTable.lb(n) tokens: the script's columns and
        // the ones the data handler reads differ; ConstantLookup.le(n) picks the channel offsets), so the
        // device job tested is the enabled flag (bank 0xC104, location 4).
        [Fact]
        public void ReadsAndWritesTheEnabledFlag()
        {
            using (var bus = new SimulatedDaliBus("<Bank number=\"0xC1\" sub=\"0x04\" data=\"3F 00 FF 00 01 00 00 00\" />"))
            {
                var model = (global::FeatureCloMultiChannel.CloMultiChannelViewModel)Plugin.GetViewModel(1);
                Plugin.InitializeViewModel(null, model);
                var handler = Plugin.GetDataHandler(model);
                handler.Script = Plugin.GetScript("CloMultiChannelDefaultScript", bus.Manager);
                handler.ReadNode = handler.WriteNode = bus.Node;
                handler.TempModel = (FeatureViewModel)model.Clone();
                handler.TempModel.FeatureEnabled = false;

                var read = bus.Run(handler.Script, handler.ReadEnabled, 1);
                Assert.Equal("+Enabled", Assert.Single(read));
                handler.HandleFeatureDataReceived("Enabled");
                Assert.True(handler.TempModel.FeatureEnabled);

                model.FeatureEnabled = false;
                Assert.Equal("+Enabled", Assert.Single(bus.Run(handler.Script, handler.WriteEnabled, 1)));
                Assert.Equal(new byte[] { 0xFF, 0, 0 }, bus.Read(0xC104, 2, 3));
            }
        }
        [Fact]
        public void ValidationFlagsALateFirstSceneAndCorrectionRepairsTheChannel()
        {
            var model = (global::FeatureCloMultiChannel.CloMultiChannelViewModel)Plugin.GetViewModel(1);
            model.UnsubscribeEvents();
            foreach (var (hours, level) in new[] { (15, 50), (0, 40) })
            {
                var scene = new global::FeatureClo.CLOScene(model.StepValue, model.MaxBurningHours, model.MaxDimLevel);
                scene.WorkingHours.Value = hours;
                scene.DimLevel.Value = level;
                model.ChannelOneSchedule.Parameters.Add(scene);
            }

            model.Validate();
            Assert.False(model.ChannelOneSchedule.Parameters[0].WorkingHours.IsValid); // must start at 0 h

            model.ValidateAndCorrect();
            // first scene forced to 0 h; the next scene at the same hours takes the earlier dim level
            Assert.All(model.ChannelOneSchedule.Parameters, s => Assert.Equal((0, 50), (s.WorkingHours.Value, s.DimLevel.Value)));
            Assert.False(model.ChannelTwoSchedule.IsValid); // an empty channel is flagged
        }
    }
}
