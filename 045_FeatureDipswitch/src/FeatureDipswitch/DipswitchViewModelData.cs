/*
 * Holds the state of the dipswitch feature: a count of programmable settings, AOC current limits,
 * sixteen default currents and a parameter dictionary whose single Settings entry is a container
 * of DipswitchScene, read through Schedule. Both constructors build that dictionary and attach the
 * validate and repair delegates from ModelValidators. Clone goes through a private constructor
 * that builds a fresh dictionary and then lets the base Copy fill it from the source. Copy and
 * both equality checks accept only another DipswitchViewModelData: Copy throws for anything else
 * and the equality checks return false.
 */
using FeatureGenerics.Validator;
using FeatureGenerics.ViewModel;
using System;

namespace FeatureDipswitch
{
  public class DipswitchViewModelData : FeatureViewModel
  {
    /// <summary>
    /// Only this property takes part in ExtendedEquals; the current limits and default currents are
    /// not compared there.
    /// </summary>
    public int NrOfProgDipswitchSettings { get; set; }
    public int AocMinCurrent { get; set; }
    public int AocMaxCurrent { get; set; }
    public int DefaultCurrentSetting0 { get; set; }
    public int DefaultCurrentSetting1 { get; set; }
    public int DefaultCurrentSetting2 { get; set; }
    public int DefaultCurrentSetting3 { get; set; }
    public int DefaultCurrentSetting4 { get; set; }
    public int DefaultCurrentSetting5 { get; set; }
    public int DefaultCurrentSetting6 { get; set; }
    public int DefaultCurrentSetting7 { get; set; }
    public int DefaultCurrentSetting8 { get; set; }
    public int DefaultCurrentSetting9 { get; set; }
    public int DefaultCurrentSetting10 { get; set; }
    public int DefaultCurrentSetting11 { get; set; }
    public int DefaultCurrentSetting12 { get; set; }
    public int DefaultCurrentSetting13 { get; set; }
    public int DefaultCurrentSetting14 { get; set; }
    public int DefaultCurrentSetting15 { get; set; }

    public ContainerParameter<DipswitchScene> Schedule
    {
      get
      {
        // The dictionary indexer throws KeyNotFoundException if Settings is absent, and the cast
        // throws InvalidCastException if the entry is not a ContainerParameter<DipswitchScene>;
        // InitializeParameterDictionary sets up the entry that satisfies both.
        return (ContainerParameter<DipswitchScene>)Parameters[DipswitchParameters.Settings];
      }
    }

    public DipswitchViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
      : base(featureId, readableName, featureVersion, featureIdExtension)
    {
      // Parameters must exist before anything reads Schedule; the model then starts out enabled.
      InitializeParameterDictionary();
      _enabled = true;

      ValidateModelDelegate = ModelValidators.ResetScheduleStatus;
      CorrectModelDelegate = ModelValidators.RepairInvalidParameters;
    }

    private DipswitchViewModelData(DipswitchViewModelData model)
      : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
    {
      ValidateModelDelegate = ModelValidators.ResetScheduleStatus;
      CorrectModelDelegate = ModelValidators.RepairInvalidParameters;

      InitializeParameterDictionary();
      // Runs after InitializeParameterDictionary so the clone holds its own dictionary and
      // container; calling base.Copy instead of this class's Copy raises no change event on the
      // new clone.
      base.Copy(model);
    }

    /// <summary>
    /// Generate a deep copy.  Returns the clone.
    /// </summary>
    /// <returns>Clone</returns>
    public override object Clone()
    {
      return new DipswitchViewModelData(this);
    }

    /// <summary>
    /// Determine if this view model is equal to another view model read from the device.
    /// </summary>
    /// <param name="other">Other view model.</param>
    /// <returns>True/false</returns>
    public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
    {
      var _other = other as DipswitchViewModelData;

      if (_other == null)
      {
        return false;
      }

      // The enabled state is compared only when compareEnable is true.
      var equal = (HasEnabled == _other.HasEnabled) && (FeatureVersion == _other.FeatureVersion);
      // With compareEnable false, two models that differ only in FeatureEnabled can still count as
      // equal.
      if (compareEnable)
      {
        equal &= (FeatureEnabled == _other.FeatureEnabled);
      }

      return (equal && EqualsWithParams(_other, compareEnable, compareConfiguration));
    }

    /// <summary>
    /// Copy the content from another FeatureViewModel
    /// </summary>
    /// <param name="model">The model to copy the content from</param>
    public override void Copy(FeatureViewModel model)
    {
      var _model = model as DipswitchViewModelData;

      if (_model == null)
      {
        // A null model also ends here, since the as cast yields null for it.
        throw new ArgumentException("Model is not valid for the copy operation");
      }

      base.Copy(_model);

      InvokeViewModelChanged(false);
    }

    /// <summary>
    /// Extended equals method.
    /// </summary>
    /// <param name="other">Other view model to be compared.</param>
    /// <returns>True/False</returns>
    public override bool ExtendedEquals(FeatureViewModel other)
    {
      var _other = other as DipswitchViewModelData;

      if (_other == null)
      {
        return false;
      }

      // Two models with equal counts, for example both 16, are equal here even if their defaults
      // or AOC limits differ.
      return (NrOfProgDipswitchSettings == _other.NrOfProgDipswitchSettings);
    }

    /// <summary>
    /// Initializes the parameter dictionary.
    /// </summary>
    public sealed override void InitializeParameterDictionary()
    {
      // Replaces any earlier dictionary; the method is sealed, so both constructors always run
      // this version.
      Parameters = new System.Collections.Generic.Dictionary<string, Parameter>
      {
        { DipswitchParameters.Settings, new ContainerParameter<DipswitchScene>(DipswitchParameters.Settings, "") }
      };
    }

  }
}
