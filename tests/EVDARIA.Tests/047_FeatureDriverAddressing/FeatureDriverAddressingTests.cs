using System;
using System.Collections.Generic;
using FeatureDriverAddressing;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using Xunit;
using FeatureSet = Utility.FeatureSet;

namespace EVDARIA.Tests.FeatureDriverAddressing
{
    public class FeatureDriverAddressingTests
    {
        private static readonly global::FeatureDriverAddressing.FeatureDriverAddressing Plugin = new global::FeatureDriverAddressing.FeatureDriverAddressing();

        [Fact]
        public void SavedAddressingLoadsBack()
        {
            var model = (DriverAddressingViewModel)Plugin.GetViewModel(2);
            model.DmxAddress.Value = 10;
            model.GroupSize.Value = 4;
            model.GroupAddress.Value = 2;
            model.Validate();
            var data = ((IFileDataHandler)Plugin.GetDataHandler(model)).GetFeatureData(true);

            var loaded = (DriverAddressingViewModelData)((IFileDataHandler)Plugin.GetDataHandler(Plugin.GetViewModel(2))).SetFeatureData(data, true, true);
            Assert.Equal(10, loaded.DmxAddress.Value);
            Assert.Equal(4, loaded.GroupSize.Value);
            Assert.Equal(2, loaded.GroupAddress.Value);
        }

        [Fact]
        public void LoadedAddressingKeepsThePersonality()
        {
            var model = (DriverAddressingViewModel)Plugin.GetViewModel(2);
            Plugin.InitializeViewModel(null, model);
            model.Validate();
            var data = ((IFileDataHandler)Plugin.GetDataHandler(model)).GetFeatureData(true);

            var loaded = (DriverAddressingViewModelData)((IFileDataHandler)Plugin.GetDataHandler(model)).SetFeatureData(data, true, true);
            Assert.True(loaded.HasPersonality);
        }

        [Fact]
        public void ConversionAddsAndDropsThePersonality()
        {
            var converter = (IFeatureConversion)Activator.CreateInstance(typeof(DriverAddressingViewModel).Assembly.GetType("DriverAddressingConverter"), true);
            var model = (DriverAddressingViewModel)Plugin.GetViewModel(1);
            model.DmxAddress.Value = 10;
            model.Validate();
            var data = ((IFileDataHandler)Plugin.GetDataHandler(model)).GetFeatureData(true);
            Assert.False(data.ItemData.ContainsKey(FeatureSet.DriverAddressing.Personality));

            Assert.True(converter.ConversionPossible(data, 2));
            converter.ConvertData(data, 2, new List<string>());
            Assert.Equal(2, data.FeatureVersion);
            Assert.Equal((byte)1, data.ItemData[FeatureSet.DriverAddressing.Personality].FeatureData.Rows[0][0]);

            converter.ConvertData(data, 1, new List<string>());
            Assert.Equal(1, data.FeatureVersion);
            Assert.False(data.ItemData.ContainsKey(FeatureSet.DriverAddressing.Personality));
        }

        [Fact]
        public void AVersion2FileWithoutPersonalityIsRefusedByAVersion1Model()
        {
            var model = (DriverAddressingViewModel)Plugin.GetViewModel(2);
            model.DmxAddress.Value = 10;
            model.Validate();
            var data = ((IFileDataHandler)Plugin.GetDataHandler(model)).GetFeatureData(true);
            Assert.False(data.ItemData.ContainsKey(FeatureSet.DriverAddressing.Personality));

            Assert.Null(((IFileDataHandler)Plugin.GetDataHandler(Plugin.GetViewModel(1))).SetFeatureData(data, true, true));
        }
    }
}
