/*
 * Models driver temperature protection settings as a feature view model with four byte parameters
 * (start dim, stop dim, shutdown, dim level) in the base Parameters dictionary, plus flags and
 * limits held as plain properties. Both constructors build the dictionary before filling it,
 * either with defaults or from another model, and both wire the same validator delegates. Stop dim
 * and shutdown use DynamicVisibilityParameter, which reports a fixed disabled value of 255 until
 * switched on. The device comparison relaxes its parameter check when either of those two reads as
 * disabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FeatureGenerics.ViewModel;
using FeatureGenerics.Validator;
using Utility;

namespace FeatureDriverTemperatureProtection
{
    public class DriverTemperatureProtectionViewModelData : FeatureViewModel
    {
        private const int STOP_DIM_SHUTDOWN_MINIMUM_MARGIN = 2;
        /// <summary>
        /// 255 is byte.MaxValue, and the ShutDown and StopDim ranges set in SetDefaultValues also
        /// end at 255, so the disabled value lies inside each range.
        /// </summary>
        private const byte SHUTDOWN_DISABLED_VALUE = 255;
        private const byte STOP_DIM_DISABLED_VALUE = 255;
        public DriverTemperatureProtectionViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            // Must run before SetDefaultValues, which indexes Parameters by key and would fail on
            // a missing entry.
            InitializeParameterDictionary();
            SetDefaultValues();
            ValidateModelDelegate = DriverTemperatureProtectionValidator.ValidateViewModel;
            CorrectModelDelegate = DriverTemperatureProtectionValidator.ValidateViewModelParameters;
        }

        /// <summary>
        /// Used only by Clone. It builds a fresh dictionary so the clone shares no Parameter
        /// objects with the source, and it skips SetDefaultValues because every value comes from
        /// the source.
        /// </summary>
        private DriverTemperatureProtectionViewModelData(DriverTemperatureProtectionViewModelData model) : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            ValidateModelDelegate = DriverTemperatureProtectionValidator.ValidateViewModel;
            CorrectModelDelegate = DriverTemperatureProtectionValidator.ValidateViewModelParameters;
            InitializeParameterDictionary();
            HasDtlEnable = model.HasDtlEnable;
            HasShutdown = model.HasShutdown;
            HasStopDim = model.HasStopDim;
            ShutDownMaxValue = model.ShutDownMaxValue;
            StopDimMaxValue = model.StopDimMaxValue;
            TMaxStartValue = model.TMaxStartValue;
            TMaxStopValue = model.TMaxStopValue;
            TMaxShutdownValue = model.TMaxShutdownValue;
            // Runs after the plain properties are copied. Unlike the public Copy, this path raises
            // no ViewModelChanged event.
            base.Copy(model);
        }

        public byte ShutDownDisabledValue => SHUTDOWN_DISABLED_VALUE;
        public byte StopDimDisabledValue => STOP_DIM_DISABLED_VALUE;
        public byte ShutDownMaxValue { get; set; }
        public byte StopDimMaxValue { get; set; }
        public byte TMaxStartValue { get; set; }
        public byte TMaxStopValue { get; set; }
        public byte TMaxShutdownValue { get; set; }
        public Parameter<byte> StartDim => (Parameter<byte>)Parameters[FeatureSet.DriverTemperatureProtection.StartDim];
        public DynamicVisibilityParameter<byte> StopDim => (DynamicVisibilityParameter<byte>)Parameters[FeatureSet.DriverTemperatureProtection.StopDim];
        public DynamicVisibilityParameter<byte> ShutDown => (DynamicVisibilityParameter<byte>)Parameters[FeatureSet.DriverTemperatureProtection.ShutDown];
        public Parameter<byte> DimLevel => (Parameter<byte>)Parameters[FeatureSet.DriverTemperatureProtection.DimLevel];
        /// <summary>
        /// Takes the ceiling of (ValueLookup.mm(15) - DimLevel.Min) / ValueLookup.sl(0).
        /// ValueLookup.mm(15) is the same lookup that SetDefaultValues uses for DimLevel.Max, so
        /// with the default Min of 0 this is the DimLevel span divided by sl(0), rounded up to a
        /// whole int.
        /// </summary>
        public int DimDistance {
            get {
                return (int)Math.Ceiling((ValueLookup.mm(15) - DimLevel.Min) / ValueLookup.sl(0));
            }
        }
        public bool HasDtlEnable { get; set; }
        public int StopDimShutdownMinimumMargin => STOP_DIM_SHUTDOWN_MINIMUM_MARGIN;
        public bool HasShutdown { get; set; }
        public bool HasStopDim { get; set; }
        public override object Clone()
        {
            return new DriverTemperatureProtectionViewModelData(this);
        }

        /// <summary>
        /// Throws before changing any state if the source is another model type. Base state is
        /// copied first and the change event fires last, so listeners see the complete copied
        /// state.
        /// </summary>
        public override void Copy(FeatureViewModel model)
        {
            if (!(model is DriverTemperatureProtectionViewModelData other))
            {
                throw new ArgumentException("Invalid model type copied from");
            }

            base.Copy(model);
            HasDtlEnable = other.HasDtlEnable;
            HasShutdown = other.HasShutdown;
            HasStopDim = other.HasStopDim;
            ShutDownMaxValue = other.ShutDownMaxValue;
            StopDimMaxValue = other.StopDimMaxValue;
            TMaxStartValue = other.TMaxStartValue;
            TMaxStopValue = other.TMaxStopValue;
            TMaxShutdownValue = other.TMaxShutdownValue;
            InvokeViewModelChanged(false);
        }

        /// <summary>
        /// Returns false on a type or version mismatch. It then compares HasEnabled, FeatureEnabled
        /// (only when compareEnable is set) and the visible StopDim and ShutDown values before
        /// checking any other parameter.
        /// </summary>
        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            if (!(other is DriverTemperatureProtectionViewModelData otherModel))
            {
                return false;
            }

            if (FeatureVersion != otherModel.FeatureVersion) 
            {
                return false;
            }            

            bool areEqual = base.HasEnabled == otherModel.HasEnabled;
            if (compareEnable)
            {
                areEqual &= FeatureEnabled == otherModel.FeatureEnabled;
            }

            areEqual &= StopDim.Value.Equals(otherModel.StopDim.Value);
            areEqual &= ShutDown.Value.Equals(otherModel.ShutDown.Value);
            if (!areEqual)
            {
                return false;
            }

            // Collects the readable names given to ShutDown and StopDim in
            // InitializeParameterDictionary, but only for those whose value currently reads 255.
            var differences = new List<string>();

            if (ShutDown.Value.Equals(SHUTDOWN_DISABLED_VALUE)) 
            { 
                differences.Add(Strings.LocalizedString08); 
            }

            if (StopDim.Value.Equals(STOP_DIM_DISABLED_VALUE)) 
            { 
                differences.Add(Strings.LocalizedString10); 
            }

            // The ternary binds tighter than &=. For example, if ShutDown reads 255 on both models
            // and compareConfiguration is true, the list holds one name and
            // ParametersAreEqualExcept skips ShutDown. If nothing reads as disabled, or
            // compareConfiguration is false, EqualsWithParams decides.
            areEqual &= compareConfiguration && differences.Any()
                ? ParametersAreEqualExcept(differences, otherModel)
                : EqualsWithParams(otherModel, compareEnable, compareConfiguration);

            return areEqual;
        }

        /// <summary>
        /// Sealed, so derived classes cannot replace this method even though both constructors call
        /// it.
        /// </summary>
        public sealed override void InitializeParameterDictionary()
        {
            Parameters = new Dictionary<string, Parameter>
            {
                {
                    FeatureSet.DriverTemperatureProtection.StartDim,
                    new Parameter<byte>(FeatureSet.DriverTemperatureProtection.StartDim, Strings.LocalizedString09, true, (ulong)ValueLookup.mm(16), false)
                },
                {
                    FeatureSet.DriverTemperatureProtection.StopDim,
                    new DynamicVisibilityParameter<byte>(FeatureSet.DriverTemperatureProtection.StopDim, Strings.LocalizedString10, STOP_DIM_DISABLED_VALUE)
                },
                {
                    FeatureSet.DriverTemperatureProtection.ShutDown,
                    new DynamicVisibilityParameter<byte>(FeatureSet.DriverTemperatureProtection.ShutDown, Strings.LocalizedString08, SHUTDOWN_DISABLED_VALUE)
                },
                {
                    FeatureSet.DriverTemperatureProtection.DimLevel,
                    new Parameter<byte>(FeatureSet.DriverTemperatureProtection.DimLevel, Strings.LocalizedString01, true, (ulong)ValueLookup.mm(16), false)
                }
            };
        }

        private void SetDefaultValues()
        {
            _enabled = true;
            HasShutdown = true;
            HasStopDim = true;
            ShutDownMaxValue = (byte)ValueLookup.mm(17);
            StopDimMaxValue = (byte)ValueLookup.mm(17);
            TMaxStartValue = (byte)ValueLookup.mm(17);
            // TMaxStopValue and TMaxShutdownValue start at 255, the same value as the disabled
            // markers.
            TMaxStopValue = 255;
            TMaxShutdownValue = 255;
            ((Parameter<byte>)Parameters[FeatureSet.DriverTemperatureProtection.StartDim]).Min = (byte)ValueLookup.mm(18);
            ((Parameter<byte>)Parameters[FeatureSet.DriverTemperatureProtection.StartDim]).Max = (byte)ValueLookup.mm(17);
            ((Parameter<byte>)Parameters[FeatureSet.DriverTemperatureProtection.StartDim]).Value = (byte)ValueLookup.mm(19);
            ((DynamicVisibilityParameter<byte>)Parameters[FeatureSet.DriverTemperatureProtection.StopDim]).Min = (byte)ValueLookup.mm(18);
            ((DynamicVisibilityParameter<byte>)Parameters[FeatureSet.DriverTemperatureProtection.StopDim]).Max = 255;
            ((DynamicVisibilityParameter<byte>)Parameters[FeatureSet.DriverTemperatureProtection.StopDim]).SetHasParameter(true);
            ((DynamicVisibilityParameter<byte>)Parameters[FeatureSet.DriverTemperatureProtection.StopDim]).Value = (byte)ValueLookup.mm(20);
            ((DynamicVisibilityParameter<byte>)Parameters[FeatureSet.DriverTemperatureProtection.StopDim]).SetHasParameter(false);
            ((DynamicVisibilityParameter<byte>)Parameters[FeatureSet.DriverTemperatureProtection.ShutDown]).Min = (byte)ValueLookup.mm(18);
            ((DynamicVisibilityParameter<byte>)Parameters[FeatureSet.DriverTemperatureProtection.ShutDown]).Max = 255;
            ((DynamicVisibilityParameter<byte>)Parameters[FeatureSet.DriverTemperatureProtection.ShutDown]).SetHasParameter(true);
            ((DynamicVisibilityParameter<byte>)Parameters[FeatureSet.DriverTemperatureProtection.ShutDown]).Value = (byte)ValueLookup.mm(21);
            ((DynamicVisibilityParameter<byte>)Parameters[FeatureSet.DriverTemperatureProtection.ShutDown]).SetHasParameter(false);
            ((Parameter<byte>)Parameters[FeatureSet.DriverTemperatureProtection.DimLevel]).Min = 0;
            ((Parameter<byte>)Parameters[FeatureSet.DriverTemperatureProtection.DimLevel]).Max = (byte)ValueLookup.mm(15);
            ((Parameter<byte>)Parameters[FeatureSet.DriverTemperatureProtection.DimLevel]).Value = 1;
        }

    }

    /// <summary>
    /// Dynamic visibility parameter is a special parameter used by the Driver Temperature Protection feature
    /// for values that can be switched off and are then programmed with a disabled value.
    /// 
    /// When instance of this class has _hasParameter set to false, the Value property will always return disabledValue
    /// supplied in the constructor
    /// </summary>
    public class DynamicVisibilityParameter<T> : Parameter<T> where T : IComparable, IEquatable<T>
    {
        /// <summary>
        /// Returned by the getter whenever _hasParameter is false.
        /// </summary>
        private readonly T _disabledValue;
        /// <summary>
        /// Starts false, so a new instance reports _disabledValue and ignores writes until
        /// SetHasParameter(true) is called.
        /// </summary>
        private bool _hasParameter;

        public DynamicVisibilityParameter(string valueName, string readableValueName, T disabledValue)
            : base(valueName, readableValueName)
        {
            _disabledValue = disabledValue;
        }

        public override T Value
        {
            get => _hasParameter ? base.Value : _disabledValue;
            // While hidden, writes are dropped silently rather than stored, so a value assigned in
            // that state is lost when the parameter is shown again.
            set
            {
                if (_hasParameter)
                {
                    base.Value = value;
                }
            }
        }

        /// <summary>
        /// Only toggles visibility; the base value is kept, so switching back on restores whatever
        /// was stored before.
        /// </summary>
        public void SetHasParameter(bool hasParameter)
        {
            _hasParameter = hasParameter;
        }
    }
}
