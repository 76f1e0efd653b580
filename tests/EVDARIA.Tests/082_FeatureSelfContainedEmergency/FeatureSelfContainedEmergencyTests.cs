using DeviceLayerInterface;
using FeatureGenerics.DataHandler;
using FeatureSelfContainedEmergency;
using Xunit;

namespace EVDARIA.Tests.FeatureSelfContainedEmergency
{
    public class FeatureSelfContainedEmergencyTests
    {
        private static readonly global::FeatureSelfContainedEmergency.FeatureSelfContainedEmergency Plugin = new global::FeatureSelfContainedEmergency.FeatureSelfContainedEmergency();

        // The device read/write runs through AddressTable (hidden bank, offsets and reply indices): not testable here.
        [Fact]
        public void SavedSettingsLoadBackThroughThePlugin()
        {
            var model = (SelfContainedEmergencyViewModel)Plugin.GetViewModel(1);
            Plugin.InitializeViewModel(new DeviceProperties { SelfContainedEmergencyBatteryType = 2, SelfContainedEmergencyBatteryTypeConfigurable = true }, model);
            Assert.True(model.BatteryTypeConfigurableProperty);
            model.EmOutputPowerPct.Value = 40;
            model.EmFunctionTestInterval.Value = 14;
            model.EmBatteryType.Value = (byte)SelfContainedEmergencyBatteryType.Lfp;
            model.EmBatteryCapacity.Value = 12;
            model.Validate();

            var data = ((IFileDataHandler)Plugin.GetDataHandler(model)).GetFeatureData(true);
            var loaded = (SelfContainedEmergencyViewModelData)((IFileDataHandler)Plugin.GetDataHandler(Plugin.GetViewModel(1))).SetFeatureData(data, true, true);
            Assert.Equal(40, loaded.EmOutputPowerPct.Value);
            Assert.Equal(14, loaded.EmFunctionTestInterval.Value);
            Assert.Equal((byte)SelfContainedEmergencyBatteryType.Lfp, loaded.EmBatteryType.Value);
            Assert.Equal(12, loaded.EmBatteryCapacity.Value);
        }

        [Fact]
        public void AustraliaAndFixedModeForceTheirTimes()
        {
            var model = (SelfContainedEmergencyViewModel)Plugin.GetViewModel(1);
            model.EmDurationTestAcceptTime.Value = 60;
            model.EmRegion.Value = (byte)SelfContainedEmergencyRegionEnum.AU;
            model.EmSelfTestMode.Value = (byte)SelfContainedEmergencyModesEnum.Fixed;
            model.ValidateAndCorrect();
            Assert.Equal(model.DurationTestAustraliaDefault, model.EmDurationTestAcceptTime.Value);
            Assert.Equal(model.FunctionTestIntervalFixedMode, model.EmFunctionTestInterval.Value);
            Assert.Equal(model.DurationTestIntervalFixedMode, model.EmDurationTestInterval.Value);
        }

        [Fact]
        public void CopyingAModelShowsItsFlagsToTheChangeHandlers()
        {
            var model = (SelfContainedEmergencyViewModel)Plugin.GetViewModel(1);
            var other = (SelfContainedEmergencyViewModel)Plugin.GetViewModel(1);
            Plugin.InitializeViewModel(new DeviceProperties { SelfContainedEmergencyBatteryType = 2, SelfContainedEmergencyBatteryTypeConfigurable = true }, other);
            other.EnableManualSelection = false;
            var seen = new System.Collections.Generic.List<string>();
            model.ViewModelReplaced += (s, e) => seen.Add(model.EnableManualSelection + "/" + model.BatteryTypeConfigurableProperty + "/" + model.BatteryTypeProperty);

            model.Copy(other);
            Assert.NotEmpty(seen);
            Assert.All(seen, flags => Assert.Equal("False/True/2", flags));
        }
    }
}
