using System;
using System.Collections.Generic;
using DatabaseHandler.EcoFactoryLink;
using DeviceLayerInterface;
using FeatureEcoFactoryLink;
using FeatureGenerics.DataHandler;
using Xunit;

namespace EVDARIA.Tests.FeatureEcoFactoryLink
{
    public class FeatureEcoFactoryLinkTests
    {
        private static readonly global::FeatureEcoFactoryLink.FeatureEcoFactoryLink Plugin = new global::FeatureEcoFactoryLink.FeatureEcoFactoryLink();

#pragma warning disable 612, 618
        /// <summary>The cloud list as the program's cloud database hands it over.</summary>
        private sealed class CloudList : ICloudDatabaseHandler
        {
            public List<LuminaireType> Luminaires = new List<LuminaireType>();
            public bool CleanUp() => true;
            public void SaveLuminaireTypes(List<LuminaireType> luminaires) => Luminaires = luminaires;
            public List<LuminaireType> GetLuminaireTypes() => Luminaires;
            public void SaveFixtureTypes(List<FixtureType> fixtures) { }
            public List<FixtureType> GetFixtureTypes() => new List<FixtureType>();
        }

        private static FactoryLinkViewModelData Load(params LuminaireType[] luminaires)
        {
            var model = (FactoryLinkViewModelData)Plugin.GetViewModel(1);
            model.CloudDbHandler = new CloudList { Luminaires = new List<LuminaireType>(luminaires) };
            Plugin.InitializeViewModel(new DeviceProperties(), model);
            return model;
        }

        [Fact]
        public void PicksTheFirstLuminaireOfTheSortedCloudListAndSavesIt()
        {
            var model = Load(
                new LuminaireType { IdLuminaire12Nc = "912300000002", LuminaireVersion = "1", CreateDate = DateTime.Now },
                new LuminaireType { IdLuminaire12Nc = "912300000001", LuminaireVersion = "2", CreateDate = DateTime.Now });
            Assert.Equal("912300000001", model.Luminaire.Value);
            Assert.Equal("2", model.LuminaireVersion.Value);
            Assert.Equal(2, model.Luminaires.Count);

            var data = ((IFileDataHandler)Plugin.GetDataHandler(model)).GetFeatureData(true);
            var loaded = (FactoryLinkViewModelData)((IFileDataHandler)Plugin.GetDataHandler(Load())).SetFeatureData(data, true, true);
            Assert.Equal("912300000001", loaded.Luminaire.Value);
            Assert.Equal("2", loaded.LuminaireVersion.Value);
        }

        [Fact]
        public void AnEmptyCloudListKeepsTheDefaultsAndNoScriptIsServed()
        {
            var model = Load();
            Assert.Empty(model.Luminaires);
            // DataFailure for an empty list is the hidden default ConfigurationValues.lg(0) (0 under the pass-through).
            Assert.False(model.DataFailure);
            Assert.Null(Plugin.GetScript("any", null));
        }
#pragma warning restore 612, 618
    }
}
