using System.Collections.Generic;
using FeatureGenerics.ViewModel;
using Utility;

namespace FeatureInterfaceSelection
{
    /// <summary>
    /// View model data of the interface selection feature: the selected control interface, the DALI
    /// dimming curve and the interfaces the device supports.
    /// </summary>
    public class InterfaceSelectionViewModelData : FeatureViewModel
    {
        public InterfaceSelectionViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            InitializeParameterDictionary();
            ValidateModelDelegate = InterfaceSelectionValidator.ValidateModel;
        }

        private InterfaceSelectionViewModelData(InterfaceSelectionViewModelData model)
            : this(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            Copy(model);
        }

        public bool HasAmpDim { get; set; }

        public bool Has1To10V { get; set; }

        public bool HasLineSwitch { get; set; }

        public Parameter<int> SelectedInterface => (Parameter<int>)Parameters[FeatureSet.InterfaceSelection.SelectedInterface];

        public Parameter<int> SelectedDimmingCurve => (Parameter<int>)Parameters[FeatureSet.InterfaceSelection.DaliDimmingCurve];

        public override object Clone()
        {
            return new InterfaceSelectionViewModelData(this);
        }

        public override void Copy(FeatureViewModel model)
        {
            base.Copy(model);
            var data = model as InterfaceSelectionViewModelData;
            if (data != null)
            {
                HasAmpDim = data.HasAmpDim;
                Has1To10V = data.Has1To10V;
                HasLineSwitch = data.HasLineSwitch;
            }
        }

        public override sealed void InitializeParameterDictionary()
        {
            var parameters = new Dictionary<string, Parameter>();
            parameters.Add(FeatureSet.InterfaceSelection.SelectedInterface, new Parameter<int>(FeatureSet.InterfaceSelection.SelectedInterface, FeatureSet.InterfaceSelection.SelectedInterface) { Min = (int)InterfacesRosemont.NotSelected, Max = (int)InterfacesRosemont.DaliWithColor });
            parameters.Add(FeatureSet.InterfaceSelection.DaliDimmingCurve, new Parameter<int>(FeatureSet.InterfaceSelection.DaliDimmingCurve, FeatureSet.InterfaceSelection.DaliDimmingCurve) { Min = 0, Max = 1 });
            Parameters = parameters;
        }

        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            if (!(other is InterfaceSelectionViewModelData))
            {
                return false;
            }

            return EqualsWithParams(other, compareEnable, compareConfiguration);
        }
    }

    /// <summary>
    /// Control interfaces of the driver, as stored in the interface selection memory bank byte.
    /// </summary>
    public enum InterfacesRosemont
    {
        NotSelected = 0,
        DaliSwitch = 1,
        AmpDim = 2,
        LineSwitch = 3,
        DaliWithColor = 4
    }
}
