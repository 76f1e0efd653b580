/*
 * Holds one wireless mode's settings as a dictionary of typed parameters plus a one-entry group
 * container. The constructor builds the dictionary through InitializeParameterDictionary, then
 * seeds values and bounds from ActiLumeWirelessModeViewModelDefaults; retention-time bounds apply
 * only from feature version 2. Clone, Copy and the private copy constructor carry Mode and
 * HasRetentionTime themselves and leave the parameter values to the base Copy. ApplyDeviceDefaults
 * overwrites the values with per-mode device defaults, and the two equality methods decide whether
 * another model matches this one.
 */
using System.Collections.Generic;
using System.Linq;
using FeatureActiLume.ViewModelDefaults;
using FeatureActiLume.ViewModelDefaults.DeviceSpecificDefaults;
using FeatureGenerics.ViewModel;
using FeatureGenerics;

namespace FeatureActiLume.ViewModel
{
  public class ActiLumeWirelessModeViewModelData : FeatureViewModel
  {
    #region Private Fields

    /// <summary>
    /// Count of entries placed in the group container; ApplyDeviceDefaults walks the same count, so
    /// the two must stay in step.
    /// </summary>
    private const int NUMBER_OF_GROUPS = 1;

    /// <summary>
    /// Set only by the constructors and Copy; Mode exposes it read-only, and ApplyDeviceDefaults
    /// passes it to every device-defaults lookup.
    /// </summary>
    private int _mode;

    #endregion

    #region Constructors

    public ActiLumeWirelessModeViewModelData(string featureId, string readableName, int mode, int featureVersion = 1, int? featureIdExtension = null) :
      base(featureId, readableName, featureVersion, featureIdExtension)
    {
      _mode = mode;

      HasEnabled = false;

      // The dictionary must exist before the seeding below, which casts each entry to the type
      // InitializeParameterDictionary gave its key, so a type mismatch throws
      // InvalidCastException. Most parameters start at their minimum; the prolong timer starts at
      // 0 whatever its bounds. Light status takes Value and Min from the smallest key of
      // LightStatusValues and Max from the largest, so keys 1, 2 and 3 would give value 1 in the
      // range 1 to 3, and an empty table would make Min() throw.
      InitializeParameterDictionary();

      //Hold timer
      ((Parameter<int>)Parameters[TextLookup.TextOne]).Value = ActiLumeWirelessModeViewModelDefaults.MinHoldTimer;
      ((Parameter<int>)Parameters[TextLookup.TextOne]).Min = ActiLumeWirelessModeViewModelDefaults.MinHoldTimer;
      ((Parameter<int>)Parameters[TextLookup.TextOne]).Max = ActiLumeWirelessModeViewModelDefaults.MaxHoldTimer;

      //Prolong time infinite
      ((Parameter<bool>)Parameters[TextLookup.TextThree]).Value = false;

      //Prolong timer
      ((Parameter<int>)Parameters[TextLookup.TextTwo]).Value = 0;
      ((Parameter<int>)Parameters[TextLookup.TextTwo]).Min = ActiLumeWirelessModeViewModelDefaults.MinProlongTimer;
      ((Parameter<int>)Parameters[TextLookup.TextTwo]).Max = ActiLumeWirelessModeViewModelDefaults.MaxProlongTimer;

      //Light status
      var lightStatusValues = ActiLumeWirelessModeViewModelDefaults.LightStatusValues;
      ((Parameter<int>)Parameters[TextLookup.TextFour]).Value = lightStatusValues.Keys.Min();
      ((Parameter<int>)Parameters[TextLookup.TextFour]).Min = lightStatusValues.Keys.Min();
      ((Parameter<int>)Parameters[TextLookup.TextFour]).Max = lightStatusValues.Keys.Max();

      //Prolong time background level
      ((Parameter<int>)Parameters[TextLookup.TextFive]).Value = ActiLumeWirelessModeViewModelDefaults.MinBackgroundLevel;
      ((Parameter<int>)Parameters[TextLookup.TextFive]).Min = ActiLumeWirelessModeViewModelDefaults.MinBackgroundLevel;
      ((Parameter<int>)Parameters[TextLookup.TextFive]).Max = ActiLumeWirelessModeViewModelDefaults.MaxBackgroundLevel;

      //Calibrated Setpoint level
      ((Parameter<int>)Parameters[TextLookup.TextSeven]).Value = ActiLumeWirelessModeViewModelDefaults.MinCalibratedSetpoint;
      ((Parameter<int>)Parameters[TextLookup.TextSeven]).Min = ActiLumeWirelessModeViewModelDefaults.MinCalibratedSetpoint;
      ((Parameter<int>)Parameters[TextLookup.TextSeven]).Max = ActiLumeWirelessModeViewModelDefaults.MaxCalibratedSetpoint;

      //Retention time
      HasRetentionTime = featureVersion > 1; // feature version 2 and above will have the retention time
      // With featureVersion 1 the flag is false and the retention parameter keeps the bounds its
      // constructor gave it; from version 2 its range spans the smallest to largest key of the
      // RetentionTime table. Its value is not seeded here, only by ApplyDeviceDefaults or a copy.
      if (HasRetentionTime)
      {
        ((Parameter<int>)Parameters[TextLookup.TextEight]).Min = ActiLumeWirelessModeViewModelDefaults.RetentionTime.Keys.Min();
        ((Parameter<int>)Parameters[TextLookup.TextEight]).Max = ActiLumeWirelessModeViewModelDefaults.RetentionTime.Keys.Max();
      }
    }

    /// <summary>
    /// Backs Clone: takes the identity values from the source, builds its own parameter dictionary
    /// rather than taking the source's, then lets base.Copy fill in the values. Unlike the public
    /// Copy, it raises no change notification.
    /// </summary>
    private ActiLumeWirelessModeViewModelData(ActiLumeWirelessModeViewModelData model) :
      base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
    {
      _mode = model.Mode;

      HasRetentionTime = model.HasRetentionTime;

      // Built before base.Copy so the clone has its own parameter dictionary when the copy runs.
      InitializeParameterDictionary();

      base.Copy(model);
    }

    #endregion

    #region Public Properties

    public int Mode
    {
      get { return _mode; }
    }

    /// <summary>
    /// True from feature version 2; ApplyDeviceDefaults and both equality methods depend on it, and
    /// copies carry it over explicitly.
    /// </summary>
    public bool HasRetentionTime { get; set; }

    public Parameter<int> HoldTimer
    {
      get { return (Parameter<int>)Parameters[TextLookup.TextOne]; }
    }

    public Parameter<int> ProlongTimer
    {
      get { return (Parameter<int>)Parameters[TextLookup.TextTwo]; }
    }

    public Parameter<int> LightStatus
    {
      get { return (Parameter<int>)Parameters[TextLookup.TextFour]; }
    }

    public Parameter<int> ProlongTimeBackgroundLevel
    {
      get { return (Parameter<int>)Parameters[TextLookup.TextFive]; }
    }

    public Parameter<bool> ProlongTimeInfinite
    {
      get { return (Parameter<bool>)Parameters[TextLookup.TextThree]; }
    }

    public Parameter<int> CalibratedSetpoint
    {
      get { return (Parameter<int>)Parameters[TextLookup.TextSeven]; }
    }

    public Parameter<int> RetentionTime
    {
      get { return (Parameter<int>)Parameters[TextLookup.TextEight]; }
    }

    public ContainerParameter<ActiLumeWirelessModeGroupData> GroupData
    {
      get { return (ContainerParameter<ActiLumeWirelessModeGroupData>)Parameters[TextLookup.TextSix]; }
    }
    #endregion

    #region Function overloads

    public override object Clone()
    {
      return new ActiLumeWirelessModeViewModelData(this);
    }

    /// <summary>
    /// Compares against a model read from a device. Type, HasEnabled, version, mode and
    /// HasRetentionTime always count, and the enabled flag counts only when compareEnable is set.
    /// With compareConfiguration, every parameter except the prolong timer is compared, and the
    /// timer is checked only when this model's infinite flag is false. For example, two infinite
    /// models with timers 0 and 5 are still equal.
    /// </summary>
    public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
    {
      var compareObject = other as ActiLumeWirelessModeViewModelData;

      // Any other type, including null, is never equal.
      if (compareObject == null)
      {
        return false;
      }

      var equals = HasEnabled == compareObject.HasEnabled &&
        FeatureVersion == compareObject.FeatureVersion &&
        Mode == compareObject.Mode &&
        (!compareEnable || FeatureEnabled == compareObject.FeatureEnabled) &&
        HasRetentionTime.Equals(compareObject.HasRetentionTime);
      if (compareConfiguration)
      {
        equals &= ParametersAreEqualExcept(new List<string> {TextLookup.TextTwo}, compareObject);

        if (!ProlongTimeInfinite.Value)
        {
          equals &= ProlongTimer.Equals(compareObject.ProlongTimer);
        }
      }

      return equals;
    }

    /// <summary>
    /// Mode and HasRetentionTime are not parameters, so they are copied here before base.Copy
    /// handles the rest, and the change notification follows once all values are in place.
    /// </summary>
    public override void Copy(FeatureViewModel model)
    {
      var objectToCopy = model as ActiLumeWirelessModeViewModelData;

      // A model of another type cannot supply these fields, so it is rejected with an
      // ArgumentException naming the expected type.
      if (objectToCopy == null)
      {
        throw new System.ArgumentException(string.Format(
          FeatureGenerics.FeatureGenericStrings.Validator_ViewModelTypeIncorrect,
          typeof(ActiLumeWirelessModeViewModelData)));
      }

      _mode = objectToCopy.Mode;

      HasRetentionTime = objectToCopy.HasRetentionTime;

      base.Copy(objectToCopy);

      InvokeViewModelChanged(false);
    }

    /// <summary>
    /// Checks only the two non-parameter fields this class adds, Mode and HasRetentionTime;
    /// parameter values play no part.
    /// </summary>
    public override bool ExtendedEquals(FeatureViewModel other)
    {
      var compareObject = other as ActiLumeWirelessModeViewModelData;

      if (compareObject == null)
      {
        return false;
      }

      if (Mode != compareObject.Mode)
      {
        return false;
      }

      return HasRetentionTime == compareObject.HasRetentionTime;
    }
    #endregion

    #region Private Methods

    /// <summary>
    /// Replaces Parameters with a new dictionary, discarding any earlier entries and values, so
    /// callers seed or copy values only after calling it. Sealed so the constructors can call it
    /// without running a derived override.
    /// </summary>
    public sealed override void InitializeParameterDictionary()
    {
      // Filled with NUMBER_OF_GROUPS new default entries before being stored under its key.
      var parameterContainerList = new ContainerParameter<ActiLumeWirelessModeGroupData>(TextLookup.TextSix, "");

      for (var i = 0; i < NUMBER_OF_GROUPS; ++i)
      {
        parameterContainerList.Parameters.Add(new ActiLumeWirelessModeGroupData());
      }

      Parameters = new Dictionary<string, Parameter>()
      {
        { // The ui field name.
          TextLookup.TextOne,
          // Define the parameter.
          new Parameter<int>(TextLookup.TextOne, // field name
                              Strings.LocalizedText089, // readable name
                              true,
                              Feature.ID_MASK_SW_GROUP,
                              false)
          {
            Unit = FeatureGenericStrings.ViewModel_Minutes, //The unit shown just behind the value.
          }
        },
        {
          TextLookup.TextTwo,
          new Parameter<int>(TextLookup.TextTwo,
                              Strings.LocalizedText094,
                              true,
                              Feature.ID_MASK_SW_GROUP,
                              false)
          {
            Unit = FeatureGenericStrings.ViewModel_Minutes,
          }
        },
        {
          TextLookup.TextFour,
          new Parameter<int>(TextLookup.TextFour,
                              Strings.LocalizedText090,
                              true,
                              Feature.ID_MASK_SW_GROUP,
                              false)
        },
        {
          TextLookup.TextFive,
          new Parameter<int>(TextLookup.TextFive,
                              Strings.LocalizedText092,
                              true,
                              Feature.ID_MASK_SW_GROUP,
                              false) 
          {
            Unit = FeatureGenericStrings.ViewModel_Percentage,
          }
        },
        { // Container parameter for Feature Group
          TextLookup.TextSix, parameterContainerList
        },
        {
          TextLookup.TextThree,
          new Parameter<bool>(TextLookup.TextThree,
                              Strings.LocalizedText093,
                              true,
                              Feature.ID_MASK_SW_GROUP,
                              false)
        },
        {
          TextLookup.TextSeven,
          new Parameter<int>(TextLookup.TextSeven,
                              Strings.LocalizedText087,
                              true,
                              Feature.ID_MASK_SW_GROUP,
                              false) 
        },
        {
          TextLookup.TextEight,
          new Parameter<int>(TextLookup.TextEight,
                              Strings.LocalizedText032,
                              true,
                              Feature.ID_MASK_SW_GROUP,
                              false)
        }
      };

    }

    #endregion

    #region Device specific defaults

    /// <summary>
    /// Overwrites the current values with the device's defaults for this model's mode; group
    /// settings are fetched per group index, from 0 to NUMBER_OF_GROUPS minus 1.
    /// </summary>
    internal void ApplyDeviceDefaults(IActiLumeWirelessModeDeviceSpecificDefaults deviceDefaults)
    {
      HoldTimer.Value = deviceDefaults.GetHoldTimer(_mode);

      var prolongTimer = deviceDefaults.GetProlongTimer(_mode);

      // The ProlongTimerDefault value marks an infinite prolong time rather than a real duration,
      // so the timer is zeroed and the infinite flag is set. Any other value is stored as the
      // timer with the flag cleared.
      if (prolongTimer == Defaults.ActiLumeDefaults.ProlongTimerDefault)
      {
        ProlongTimer.Value = 0;
        ProlongTimeInfinite.Value = true;
      }
      else
      {
        ProlongTimeInfinite.Value = false;
        ProlongTimer.Value = prolongTimer;
      }

      LightStatus.Value = deviceDefaults.GetLightStatus(_mode);

      ProlongTimeBackgroundLevel.Value = deviceDefaults.GetBackgroundLevel(_mode);

      CalibratedSetpoint.Value = deviceDefaults.GetCalibratedSetpoint(_mode);

      // Versions without retention time leave that parameter untouched.
      if (HasRetentionTime)
      {
        RetentionTime.Value = deviceDefaults.GetRetentionTime(_mode);
      }

      for (var i = 0; i < NUMBER_OF_GROUPS; i += 1)
      {
        // Index i is both the container position and the group argument, so the container needs an
        // entry for every index below NUMBER_OF_GROUPS.
        GroupData.Parameters[i].OccupancyMode.Value = deviceDefaults.GetOccupancyMode(_mode, i);
      }
    }

    #endregion
  }
}
