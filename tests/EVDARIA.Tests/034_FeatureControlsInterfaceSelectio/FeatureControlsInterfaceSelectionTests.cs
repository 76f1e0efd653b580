using System.Collections.Generic;
using FeatureControlsInterfaceSelection;
using FeatureGenerics.ViewModel;
using Xunit;
using FeatureSet = global::Utility.FeatureSet;

namespace EVDARIA.Tests.FeatureControlsInterfaceSelection
{
    public class FeatureControlsInterfaceSelectionTests
    {
        private static readonly FeatureControlsInterfaceSelectionPlugin Plugin = new FeatureControlsInterfaceSelectionPlugin();

        private static ControlsInterfaceSelectionViewModel Model()
        {
            var model = (ControlsInterfaceSelectionViewModel)Plugin.GetViewModel(1);
            Plugin.InitializeViewModel(null, model);
            // Filled from a higher level (the features handler) in the program.
            model.AvailableInterfaces.Parameters.Add(new Parameter<string>(FeatureSet.Dynadim.FeatureId) { Value = FeatureSet.Dynadim.FeatureId });
            model.AvailableInterfaces.Parameters.Add(new Parameter<string>(FeatureSet.CodedMains.FeatureId) { Value = FeatureSet.CodedMains.FeatureId });
            model.OverrideInterfaces.Parameters.Add(new Parameter<string>(FeatureSet.CodedMains.FeatureId) { Value = FeatureSet.CodedMains.FeatureId });
            model.OverrideInterfacesEnabled.Parameters.Add(new Parameter<bool>(FeatureSet.CodedMains.FeatureId));
            return model;
        }

        [Fact]
        public void DynadimDrivesTheOutputAndCodedMainsBecomesItsEnabledOverride()
        {
            Assert.Equal(FeatureSet.ControlsInterfaceSelection.FeatureId, Plugin.FeatureId);
            Assert.NotNull(Plugin.GetDataHandler(Plugin.GetViewModel(1)));
            var model = Model();
            Assert.True(model.SetSelectedInterfaces(new List<string> { FeatureSet.CodedMains.FeatureId, FeatureSet.Dynadim.FeatureId }));
            Assert.Equal(0, model.SelectedInterface.Value);
            Assert.True(model.OverrideInterfacesEnabled.Parameters[0].Value);
        }

        [Fact]
        public void SeveralInterfacesWithoutADrivingOneAreRejected()
        {
            var model = Model();
            Assert.False(model.SetSelectedInterfaces(new List<string> { FeatureSet.LineSwitch.FeatureId, FeatureSet.AmpDim.FeatureId }));
            Assert.Equal(-1, model.SelectedInterface.Value);
        }
    }
}
