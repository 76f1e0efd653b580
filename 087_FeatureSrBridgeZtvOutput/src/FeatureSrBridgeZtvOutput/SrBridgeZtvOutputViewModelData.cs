/*
 * Holds one feature's settings as two parameters, a byte curve selection and a container of
 * user-specified curves, and installs curve validators to correct and check the model. The main
 * constructor builds the parameter dictionary and then fills in defaults. The copy constructor,
 * used by Clone, builds the dictionary and copies another instance into it. Copy and the device
 * comparison throw ArgumentException for any other model type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FeatureGenerics.ViewModel;
using FeatureGenerics.Validator;
using Utility;

namespace FeatureSrBridgeZtvOutput
{
  public class SrBridgeZtvOutputViewModelData : FeatureViewModel
  {
    #region Constants Definition
    private const byte USER_SPECIFIED_CURVE = 255;
    private const int MAX_NR_OF_USER_SPECIFIED_CURVES = 19;

    #endregion Constants Definition

    public SrBridgeZtvOutputViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
    : base(featureId, readableName, featureVersion, featureIdExtension)
    {
      // This must run before InitializeDefaults, which reads both dictionary entries by key.
      InitializeParameterDictionary();
      base.CorrectModelDelegate = new ViewModelValidator.CorrectModel(CurveViewModelValidator.ValidateModel);
      base.ValidateModelDelegate = new ViewModelValidator.ValidateModel(CurveViewModelValidator.ValidateViewModel);
      InitializeDefaults();
    }

    public SrBridgeZtvOutputViewModelData(SrBridgeZtvOutputViewModelData model)
    : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
    {
      base.ValidateModelDelegate = new ViewModelValidator.ValidateModel(CurveViewModelValidator.ValidateViewModel);
      InitializeParameterDictionary();
      // The dictionary is built first so that base.Copy has entries of the right types to fill,
      // and no defaults are applied on this path.
      base.Copy(model);
      base.CorrectModelDelegate = new ViewModelValidator.CorrectModel(CurveViewModelValidator.ValidateModel);
    }

    public Parameter<byte> ZtvCurveSelection
      => (Parameter<byte>)Parameters[Utility.FeatureSet.SrBridgeZtvOutput.ZtvCurveSelection];

    public int MaxNumberOfUserSpecifiedCurves
      => FeatureConstants.lx(8);

    public ContainerParameter<UserSpecifiedCurve> UserSpecifiedCurves
      => (ContainerParameter<UserSpecifiedCurve>)Parameters[Utility.FeatureSet.SrBridgeZtvOutput.UserSpecifiedCurves];

    public override object Clone()
      => new SrBridgeZtvOutputViewModelData(this);

    public override void Copy(FeatureViewModel model)
    {
      // A null model also fails this check, because the as cast yields null.
      var data = model as SrBridgeZtvOutputViewModelData;
      if (data == null)
        throw new ArgumentException(ErrorMessages.lu(6205));

      base.Copy(model);
      base.InvokeViewModelChanged(FeatureConstants.lx(0) != 0);
    }

    public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
    {
      var otherData = other as SrBridgeZtvOutputViewModelData;
      if (otherData == null)
        throw new ArgumentException(ErrorMessages.lu(6262));

      // The branch depends only on this instance's selection, not on the selection held by
      // otherData.
      byte selection = ZtvCurveSelection.Value;
      if (selection.Equals((byte)FeatureConstants.lx(2)))
        return base.EqualsWithParams(otherData, compareEnable, compareConfiguration);

      // Otherwise the comparison is built by hand so the user curve container can be left out,
      // while HasEnabled and FeatureVersion always count.
      bool result = base.HasEnabled == otherData.HasEnabled;
      result &= base.FeatureVersion == otherData.FeatureVersion;

      if (compareEnable)
        result &= FeatureEnabled == otherData.FeatureEnabled;

      if (compareConfiguration)
        result &= base.ParametersAreEqualExcept(new List<string> { Utility.FeatureSet.SrBridgeZtvOutput.UserSpecifiedCurves }, otherData);

      return result;
    }

    public sealed override void InitializeParameterDictionary()
    {
      // This replaces any existing dictionary, and the typed properties cast these entries back,
      // so each key must stay paired with its Parameter type.
      base.Parameters = new Dictionary<string, Parameter>
      {
        {
          Utility.FeatureSet.SrBridgeZtvOutput.ZtvCurveSelection,
          new Parameter<byte>(Utility.FeatureSet.SrBridgeZtvOutput.ZtvCurveSelection, Strings.ResourceText10, FeatureConstants.lx(1) != 0, (ulong)FeatureConstants.lx(9), FeatureConstants.lx(0) != 0)
        },
        {
          Utility.FeatureSet.SrBridgeZtvOutput.UserSpecifiedCurves,
          new ContainerParameter<UserSpecifiedCurve>(Utility.FeatureSet.SrBridgeZtvOutput.UserSpecifiedCurves, string.Empty)
        }
      };
    }

    private void InitializeDefaults()
    {
      base.HasEnabled = FeatureConstants.lx(0) != 0;

      var curveSelection = (Parameter<byte>)Parameters[Utility.FeatureSet.SrBridgeZtvOutput.ZtvCurveSelection];
      // Value is the first key as enumerated, and Min and Max span all keys: keys 3, 1, 7 give
      // Value 3, Min 1 and Max 7. An empty ZtvCurves makes First throw InvalidOperationException.
      curveSelection.Value = SrBridgeZtvOutputViewModelDefaults.ZtvCurves.Keys.First();
      curveSelection.Max = SrBridgeZtvOutputViewModelDefaults.ZtvCurves.Keys.Max();
      curveSelection.Min = SrBridgeZtvOutputViewModelDefaults.ZtvCurves.Keys.Min();

      foreach (Tuple<byte, double> curve in SrBridgeZtvOutputViewModelDefaults.DefaultUserSelectedCurve)
      {
        // Each tuple becomes one curve, with Item1 and Item2 passed in that order, appended in the
        // sequence the defaults yield.
        UserSpecifiedCurves.Parameters.Add(new UserSpecifiedCurve(curve.Item1, curve.Item2));
      }
    }
  }
}
