using EVDARIA.Tests.FeatureAlo;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using FeatureTouchAndDim;
using Xunit;

namespace EVDARIA.Tests.FeatureTouchAndDim
{
    [Collection("CommunicationManager")]
    public class FeatureTouchAndDimTests
    {
        private static readonly global::FeatureTouchAndDim.FeatureTouchAndDim Plugin = new global::FeatureTouchAndDim.FeatureTouchAndDim();
        private static readonly global::Utility.TouchAndDimFeatures Keys = global::Utility.FeatureSet.TouchAndDim;

        [Fact]
        public void VersionFourScriptReadsTheConfigurationFromTheDevice()
        {
            // Script id "Test" = the plug-in's own Script constant. Brown-out level and ignore-toggle-limits sit at
            // hidden ProtocolConstants locations (pass-through keys: bank 8, locations 4 and 11) and report under a
            // hidden status; TW enabled and power-on CCT sit in bank 30 (locations 14, 15-16), named in the code.
            using (var bus = new SimulatedDaliBus("<Bank number=\"0\" sub=\"8\" data=\"10 00 00 00 03 00 00 00 00 00 00 01\" />" +
                "<Bank number=\"0\" sub=\"30\" data=\"10 00 00 00 00 00 00 00 00 00 00 00 00 00 01 0F A0\" />"))
            {
                var model = Plugin.GetViewModel(4);
                var handler = Plugin.GetDataHandler(model);
                handler.Script = Plugin.GetScript("Test", bus.Manager);
                handler.ReadNode = handler.WriteNode = bus.Node;
                handler.TempModel = (FeatureViewModel)model.Clone();

                var items = bus.Run(handler.Script, handler.ReadConfiguration, 4);
                Assert.Contains("+" + Keys.TWEnabled, items);
                Assert.Contains("+" + Keys.PowerOnCCT, items);
                handler.HandleFeatureDataReceived(Keys.TWEnabled);
                Assert.True(((TouchAndDimViewModelData)handler.TempModel).TouchAndDimTWEnabled.Value);
                Assert.Equal(4000, (int)handler.Script.GetData(Keys.PowerOnCCT).Rows[0][Keys.PowerOnCCT]);
            }
        }

        [Fact]
        public void ALoadedFileIsCopiedIntoTheLiveModel()
        {
            // As 083 loads a file: SetFeatureData hands back a clone, the live view model copies it.
            var saved = (TouchAndDimViewModel)Plugin.GetViewModel(4);
            saved.UseLastKnownLevel.Value = false;
            saved.BrownOutLevel.Value = 5;
            saved.IgnoreToggleLimits.Value = true;
            var data = ((IFileDataHandler)Plugin.GetDataHandler(saved)).GetFeatureData(true);

            var live = (TouchAndDimViewModel)Plugin.GetViewModel(4);
            var loaded = ((IFileDataHandler)Plugin.GetDataHandler(live)).SetFeatureData(data, true, true);
            live.Copy(loaded);

            Assert.False(live.UseLastKnownLevel.Value);
            Assert.Equal(5, live.BrownOutLevel.Value);
            Assert.True(live.IgnoreToggleLimits.Value);
        }
    }
}
