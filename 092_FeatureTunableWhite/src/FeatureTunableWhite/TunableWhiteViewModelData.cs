using FeatureGenerics.ViewModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using static Utility.FeatureSet;

namespace FeatureTunableWhite
{
    public class TunableWhiteViewModelData : FeatureViewModel
    {
        #region Constants

        /// <summary>
        /// This const defines the cool most physically possible tunable white (the bluest color)
        /// </summary>
        private const int TC_PHYSICAL_COOLEST_MAX = 10000;

        /// <summary>
        /// This const defines the cool least physically possible tunable white (the reddest color)
        /// </summary>
        private const int TC_PHYSICAL_COOLEST_MIN = 1000;

        /// <summary>
        /// This const defines the warmest physically possible tunable white (the reddest color)
        /// </summary>
        private const int TC_PHYSICAL_WARMEST_MAX = 10000;

        /// <summary>
        /// This const defines the warmest least physically possible tunable white (the bluest color)
        /// </summary>
        private const int TC_PHYSICAL_WARMEST_MIN = 1000;

        #endregion

        #region Properties

        /// <summary>
        /// This property defines a list of light output over tc values and associated description strings 
        /// for display on the GUI.
        /// </summary>
        public Dictionary<int, string> LightOutputOverTcList { get; set; } = new Dictionary<int, string>();

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor for an application TunableWhite viewmodel. Initializes Enabled and all production values
        /// to their defaults. When the actual object is created by the device, its values will be set by reading the
        /// values from the device.
        /// </summary>
        /// <param name="featureId">unique identifier for the TunableWhite feature</param>
        /// <param name="readableName">readable name for the TunableWhite feature</param>
        internal TunableWhiteViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null) 
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            HasEnabled = CalibrationConstants.qu(0) != 0;

            XYMultiplyFactor = CalibrationConstants.qu(9);

            // Parameters must be created before InitializeDefaults, because every typed property
            // casts an entry looked up in Parameters. A missing key throws KeyNotFoundException.
            InitializeParameterDictionary();
            InitializeDefaults();

            ValidateModelDelegate = TunableWhiteValidator.Validate;
            CorrectModelDelegate = TunableWhiteValidator.ValidateModelType;
        }

        /// <summary>
        /// copy constructor
        /// </summary>
        private TunableWhiteViewModelData(TunableWhiteViewModelData model)
            : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            ValidateModelDelegate = TunableWhiteValidator.Validate;
            CorrectModelDelegate = TunableWhiteValidator.ValidateModelType;

            // XYMultiplyFactor is copied before anything converts chromaticity, because all x/y
            // conversions divide or multiply by it.
            XYMultiplyFactor = model.XYMultiplyFactor;

            InitializeParameterDictionary();

            CctLightOutputControlOptions = model.CctLightOutputControlOptions;

            CctMinimumAoc = model.CctMinimumAoc;
            CctMaximumAoc = model.CctMaximumAoc;

            // The parameter dictionary must exist before base.Copy, which fills parameters that
            // InitializeParameterDictionary has just replaced. The CCT AOC bounds are copied
            // first, because UpdateAocLimits below reads them.
            base.Copy(model);

            // The AOC limits are recalculated from the copied values rather than taken from the
            // dictionary just created.
            UpdateAocLimits();
        }

        #endregion

        #region FeatureViewModel methods

        public byte CctLightOutputControlOptions { get; set; }

#pragma warning disable CA1721 // Property names should not match get methods: Base class already defines '
        public Parameter<byte> ConfigurationMethod => (Parameter<byte>)Parameters[TunableWhite.ConfigurationMethod];
#pragma warning restore CA1721 // Property names should not match get methods: Base class already defines '

        public Parameter<ushort> CoolX => (Parameter<ushort>)Parameters[TunableWhite.CoolX];
        public Parameter<ushort> CoolY => (Parameter<ushort>)Parameters[TunableWhite.CoolY];
        public Parameter<int> TcPhysicalCoolest => (Parameter<int>)Parameters[TunableWhite.TcPhysicalCoolest];
        public Parameter<int> CoolRatedLm => (Parameter<int>)Parameters[TunableWhite.CoolRatedLm];
        public Parameter<int> CoolRatedCurrent => (Parameter<int>)Parameters[TunableWhite.CoolRatedCurrent];
        public Parameter<ushort> WarmX => (Parameter<ushort>)Parameters[TunableWhite.WarmX];
        public Parameter<ushort> WarmY => (Parameter<ushort>)Parameters[TunableWhite.WarmY];
        public Parameter<int> TcPhysicalWarmest => (Parameter<int>)Parameters[TunableWhite.TcPhysicalWarmest];
        public Parameter<int> WarmRatedLm => (Parameter<int>)Parameters[TunableWhite.WarmRatedLm];
        public Parameter<int> WarmRatedCurrent => (Parameter<int>)Parameters[TunableWhite.WarmRatedCurrent];
        public Parameter<byte> LightOutputOverTc => (Parameter<byte>)Parameters[TunableWhite.LightOutputOverTc];

        public Parameter<ushort> PowerOnTc => (Parameter<ushort>)Parameters[TunableWhite.PowerOnTc];
        public Parameter<ushort> CoolAOC => (Parameter<ushort>)Parameters[TunableWhite.CoolAOC];
        public Parameter<ushort> WarmAOC => (Parameter<ushort>)Parameters[TunableWhite.WarmAOC];
        public ContainerParameter<DutyCyclesParameter> DutyCycles => (ContainerParameter<DutyCyclesParameter>)Parameters[TunableWhite.DutyCycles];
        public Parameter<ushort> TcCoolest => (Parameter<ushort>)Parameters[TunableWhite.TcCoolest];
        public Parameter<ushort> TcWarmest => (Parameter<ushort>)Parameters[TunableWhite.TcWarmest];
        public Parameter<ushort> SystemFailureTc => (Parameter<ushort>)Parameters[TunableWhite.SystemFailureTc];

        public Parameter<ushort> CoolLedLm => (Parameter<ushort>)Parameters[TunableWhite.CoolLedLm];
        public Parameter<ushort> WarmLedLm => (Parameter<ushort>)Parameters[TunableWhite.WarmLedLm];
        public Parameter<short> TcOffset => (Parameter<short>)Parameters[TunableWhite.TcOffset];

        public Dictionary<int, string> ConfigurationMethodList => TunableWhiteDefaults.ConfigurationMethodList;

        public Parameter<int> FlexTuneProperties => (Parameter<int>)Parameters[TunableWhite.FlexTuneProperties];

        /// <summary>
        /// This property defines the multiplication factor to apply for converting a color coordinate into an integer
        /// to avoid a floating point representation of the coordinates.
        /// </summary>
        public int XYMultiplyFactor { get; set; }

        /// <summary>
        /// This property defines the minimum aoc allowed when the AOC's are derived from the CCT limits rather than
        /// from the efficacy of the LEDs.
        /// </summary>
        public ushort CctMinimumAoc { get; set; }

        /// <summary>
        /// This property defines the maximum aoc allowed when the AOC's are derived from the CCT limits rather than
        /// from the efficacy of the LEDs.
        /// </summary>
        public ushort CctMaximumAoc { get; set; }

        /// <summary>
        /// Subscribe to event handlers
        /// </summary>
        public override void SubscribeEvents()
        {
            base.SubscribeEvents();
            // PropertyChanged drives all dependent recalculation. It has to be unsubscribed
            // symmetrically, or handlers run twice after a resubscribe.
            ViewModelReplaced += ViewModel_Replaced;
            PropertyChanged += ViewModel_PropertyChanged;
        }

        /// <summary>
        /// Unsubscribe from event handlers
        /// </summary>
        public override void UnsubscribeEvents()
        {
            base.UnsubscribeEvents();
            ViewModelReplaced -= ViewModel_Replaced;
            PropertyChanged -= ViewModel_PropertyChanged;
        }

        /// <summary>
        /// This method returns a clone of the view model object
        /// </summary>
        /// <returns>cloned copy of view model object (can be cast to type Object)</returns>
        public override object Clone()
        {
            // Cloning goes through the copy constructor, so the clone gets its own parameter
            // dictionary and recalculated AOC limits.
            return new TunableWhiteViewModelData(this);
        }

        /// <summary>
        /// This method copies the specified object
        /// </summary>
        /// <param name="model">model to be copied</param>
        public override void Copy(FeatureViewModel model)
        {
            // Only this type can be copied. Any other model throws before base.Copy runs, leaving
            // this object unchanged.
            if (!(model is TunableWhiteViewModelData))
                throw new ArgumentException("input model must be a TunableWhiteViewModelData");

            base.Copy(model);
            // Listeners are notified after the copy so that they see the new values.
            InvokeViewModelChanged(CalibrationConstants.qu(0) != 0);
        }

        /// <summary>
        /// Determines equality between this view model object and one passed in. This
        /// version performs this operation assuming that the view model changes only after
        /// applying data from the device, and not when a user makes a change to the configuration
        /// of the device itself.
        /// </summary>
        /// <param name="other">other view model</param>
        /// <returns>true if equal, false if not</returns>
        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            // A model of another type is never compared field by field and yields a fixed result.
            if (!(other is TunableWhiteViewModelData otherTWFeature))
                return CalibrationConstants.qu(0) != 0;

            return EqualsWithParams(otherTWFeature, compareEnable, compareConfiguration);
        }

        /// <summary>
        /// This method initializes the ordered parameter dictionary for serialization
        /// </summary>
        public sealed override void InitializeParameterDictionary()
        {
            // All scalar parameters share the same read-only flag, bit mask and option flag.
            // DutyCycles is a container and takes none of them.
            bool enableReadonly = CalibrationConstants.qu(4) != 0;
            ulong readonlyBitMask = (ulong)CalibrationConstants.qu(5);
            bool optionFlag = CalibrationConstants.qu(0) != 0;

            // ----------------------------------------------
            // Initialize list of Parameters in serial order:
            // ----------------------------------------------
            Parameters = new Dictionary<string, Parameter>
            {
                { TunableWhite.ConfigurationMethod, new Parameter<byte>(TunableWhite.ConfigurationMethod, Strings.LocalizedText03, enableReadonly, readonlyBitMask, optionFlag) },
                { TunableWhite.CoolX, new Parameter<ushort>(TunableWhite.CoolX, Strings.LocalizedText07, enableReadonly, readonlyBitMask, optionFlag) },
                { TunableWhite.CoolY, new Parameter<ushort>(TunableWhite.CoolY, Strings.LocalizedText08, enableReadonly, readonlyBitMask, optionFlag) },
                { TunableWhite.TcPhysicalCoolest, new Parameter<int>(TunableWhite.TcPhysicalCoolest, Strings.LocalizedText21, enableReadonly, readonlyBitMask, optionFlag) },
                { TunableWhite.CoolRatedLm, new Parameter<int>(TunableWhite.CoolRatedLm, Strings.LocalizedText06, enableReadonly, readonlyBitMask, optionFlag) },
                { TunableWhite.CoolRatedCurrent, new Parameter<int>(TunableWhite.CoolRatedCurrent, Strings.LocalizedText05, enableReadonly, readonlyBitMask, optionFlag) },
                { TunableWhite.WarmX, new Parameter<ushort>(TunableWhite.WarmX, Strings.LocalizedText31, enableReadonly, readonlyBitMask, optionFlag) },
                { TunableWhite.WarmY, new Parameter<ushort>(TunableWhite.WarmY, Strings.LocalizedText32, enableReadonly, readonlyBitMask, optionFlag) },
                { TunableWhite.TcPhysicalWarmest, new Parameter<int>(TunableWhite.TcPhysicalWarmest, Strings.LocalizedText22, enableReadonly, readonlyBitMask, optionFlag) },
                { TunableWhite.WarmRatedLm, new Parameter<int>(TunableWhite.WarmRatedLm, Strings.LocalizedText29, enableReadonly, readonlyBitMask, optionFlag) },
                { TunableWhite.WarmRatedCurrent, new Parameter<int>(TunableWhite.WarmRatedCurrent, Strings.LocalizedText28, enableReadonly, readonlyBitMask, optionFlag) },
                { TunableWhite.LightOutputOverTc, new Parameter<byte>(TunableWhite.LightOutputOverTc, Strings.LocalizedText14, enableReadonly, readonlyBitMask, optionFlag) },
                { TunableWhite.CoolAOC, new Parameter<ushort>(TunableWhite.CoolAOC, Strings.LocalizedText04, enableReadonly, readonlyBitMask, optionFlag) },
                { TunableWhite.WarmAOC, new Parameter<ushort>(TunableWhite.WarmAOC, Strings.LocalizedText27, enableReadonly, readonlyBitMask, optionFlag) },
                { TunableWhite.DutyCycles, new ContainerParameter<DutyCyclesParameter>(TunableWhite.DutyCycles, Strings.LocalizedText10) },
                { TunableWhite.CoolLedLm, new Parameter<ushort>(TunableWhite.CoolLedLm, Strings.LocalizedText19, enableReadonly, readonlyBitMask, optionFlag) },
                { TunableWhite.WarmLedLm, new Parameter<ushort>(TunableWhite.WarmLedLm, Strings.LocalizedText25, enableReadonly, readonlyBitMask, optionFlag) },
                { TunableWhite.PowerOnTc, new Parameter<ushort>(TunableWhite.PowerOnTc, Strings.LocalizedText17, enableReadonly, readonlyBitMask, optionFlag) },
                { TunableWhite.TcCoolest, new Parameter<ushort>(TunableWhite.TcCoolest, Strings.LocalizedText19, enableReadonly, readonlyBitMask, optionFlag) },
                { TunableWhite.TcWarmest, new Parameter<ushort>(TunableWhite.TcWarmest, Strings.LocalizedText25, enableReadonly, readonlyBitMask, optionFlag) },
                { TunableWhite.SystemFailureTc, new Parameter<ushort>(TunableWhite.SystemFailureTc, Strings.LocalizedText18, enableReadonly, readonlyBitMask, optionFlag) },
                { TunableWhite.TcOffset, new Parameter<short>(TunableWhite.TcOffset, Strings.LocalizedText20, enableReadonly, readonlyBitMask, optionFlag) },
                { TunableWhite.FlexTuneProperties, new Parameter<int>(TunableWhite.FlexTuneProperties, Strings.LocalizedText12, enableReadonly, readonlyBitMask, optionFlag) },
            };
        }

        /// <summary>
        /// This method initializes the limits and values of all parameters to their defaults
        /// </summary>
        public void InitializeDefaults()
        {
            // Limits are set before values throughout, so each default is checked against its own
            // range.
            ConfigurationMethod.Max = (byte)CalibrationConstants.qu(4);
            ConfigurationMethod.Min = (byte)CalibrationConstants.qu(0);
            ConfigurationMethod.Value = (byte)CalibrationConstants.qu(0);

            CctLightOutputControlOptions = (byte)CalibrationConstants.qu(11);

            CoolX.Max = (ushort)CalibrationConstants.qu(139);
            CoolX.Min = (ushort)CalibrationConstants.qu(140);
            CoolX.Value = (ushort)CalibrationConstants.qu(140);

            CoolY.Max = (ushort)CalibrationConstants.qu(141);
            CoolY.Min = (ushort)CalibrationConstants.qu(140);
            CoolY.Value = (ushort)CalibrationConstants.qu(140);

            TcPhysicalCoolest.Max = CalibrationConstants.qu(142);
            TcPhysicalCoolest.Min = CalibrationConstants.qu(0);
            TcPhysicalCoolest.Value = CalibrationConstants.qu(143);

            CoolRatedLm.Max = CalibrationConstants.qu(5);
            CoolRatedLm.Min = CalibrationConstants.qu(0);
            CoolRatedLm.Value = CalibrationConstants.qu(0);

            CoolRatedCurrent.Max = CalibrationConstants.qu(9);
            CoolRatedCurrent.Min = CalibrationConstants.qu(0);
            CoolRatedCurrent.Value = CalibrationConstants.qu(0);

            WarmX.Max = (ushort)CalibrationConstants.qu(139);
            WarmX.Min = (ushort)CalibrationConstants.qu(140);
            WarmX.Value = (ushort)CalibrationConstants.qu(140);

            WarmY.Max = (ushort)CalibrationConstants.qu(141);
            WarmY.Min = (ushort)CalibrationConstants.qu(140);
            WarmY.Value = (ushort)CalibrationConstants.qu(140);

            TcPhysicalWarmest.Max = CalibrationConstants.qu(142);
            TcPhysicalWarmest.Min = CalibrationConstants.qu(0);
            TcPhysicalWarmest.Value = CalibrationConstants.qu(6);

            WarmRatedLm.Max = CalibrationConstants.qu(5);
            WarmRatedLm.Min = CalibrationConstants.qu(0);
            WarmRatedLm.Value = CalibrationConstants.qu(0);

            WarmRatedCurrent.Max = CalibrationConstants.qu(9);
            WarmRatedCurrent.Min = CalibrationConstants.qu(0);
            WarmRatedCurrent.Value = CalibrationConstants.qu(0);

            LightOutputOverTc.Max = (byte)CalibrationConstants.qu(4);
            LightOutputOverTc.Min = (byte)CalibrationConstants.qu(0);
            LightOutputOverTc.Value = (byte)CalibrationConstants.qu(0);

            CoolAOC.Max = (ushort)CalibrationConstants.qu(143);
            CoolAOC.Min = (ushort)CalibrationConstants.qu(144);
            CoolAOC.Value = (ushort)CalibrationConstants.qu(144);

            WarmAOC.Max = (ushort)CalibrationConstants.qu(143);
            WarmAOC.Min = (ushort)CalibrationConstants.qu(144);
            WarmAOC.Value = (ushort)CalibrationConstants.qu(144);

            CoolLedLm.Max = (ushort)CalibrationConstants.qu(9);
            CoolLedLm.Min = (ushort)CalibrationConstants.qu(0);
            CoolLedLm.Value = (ushort)CalibrationConstants.qu(0);

            WarmLedLm.Max = (ushort)CalibrationConstants.qu(9);
            WarmLedLm.Min = (ushort)CalibrationConstants.qu(0);
            WarmLedLm.Value = (ushort)CalibrationConstants.qu(0);

            FlexTuneProperties.Max = CalibrationConstants.qu(4);
            FlexTuneProperties.Min = CalibrationConstants.qu(0);
            FlexTuneProperties.Value = CalibrationConstants.qu(0);

            // One default duty-cycle entry is added per loop step, using the FlexTuneProperties
            // value set just above. FlexTuneProperties must therefore be defaulted before this
            // loop. Calling this method again appends entries rather than replacing them.
            for (int i = CalibrationConstants.qu(0); i < CalibrationConstants.qu(29); i += CalibrationConstants.qu(4))
                DutyCycles.Parameters.Add(new DutyCyclesParameter(DutyCyclesParameter.DefaultDutyCycle, DutyCyclesParameter.DefaultMirek, FlexTuneProperties.Value));

            PowerOnTc.Max = (ushort)CalibrationConstants.qu(9);
            PowerOnTc.Min = (ushort)CalibrationConstants.qu(6);
            PowerOnTc.Value = (ushort)CalibrationConstants.qu(143);

            TcCoolest.Max = (ushort)CalibrationConstants.qu(9);
            TcCoolest.Min = (ushort)CalibrationConstants.qu(6);
            TcCoolest.Value = (ushort)CalibrationConstants.qu(143);

            TcWarmest.Max = (ushort)CalibrationConstants.qu(9);
            TcWarmest.Min = (ushort)CalibrationConstants.qu(6);
            TcWarmest.Value = (ushort)CalibrationConstants.qu(143);

            SystemFailureTc.Max = (ushort)CalibrationConstants.qu(9);
            SystemFailureTc.Min = (ushort)CalibrationConstants.qu(6);
            SystemFailureTc.Value = (ushort)CalibrationConstants.qu(143);

            // TcOffset is signed and is the only parameter whose default range can extend below
            // zero.
            TcOffset.Max = (short)CalibrationConstants.qu(109);
            TcOffset.Min = (short)CalibrationConstants.qu(145);
            TcOffset.Value = (short)CalibrationConstants.qu(0);
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// This method contains all initialization and events that are caused by
        /// a new FeatureViewModel wrapping the current FeatureModelData. This 
        /// happens when the view model is created initially and when the view model
        /// is updated from a background thread.
        /// </summary>
        /// <param name="sender">The sent sender object (no used)</param>
        /// <param name="e">The sent event arguments (no used)</param>
        private void ViewModel_Replaced(object sender, EventArgs e)
        {
            // Events are suspended during the rebuild so that each dependent update does not fire
            // ViewModel_PropertyChanged and cascade. The order matters: tc limits before lumens,
            // lumens and AOC limits next, then the tc min/max from the physical points, clamping
            // after the limits are set, and the table last.
            SuspendEvents();
            {
                // initialize the physical tc limits based on the configuration method
                UpdateTcPhysicalLimits();

                // initialize the led lumens and aocs based on the light output over tc
                UpdateLedLumens();

                // initialize the aoc limits based on the light output over tc
                UpdateAocLimits();

                // initialize the tc limits based on the physical tc points
                UpdateTcMinimums();
                UpdateTcMaximums();
                // Clamping runs after both limit updates, so values are checked against the final
                // bounds.
                ClampTcValues();

                // recalculate the duty cycle to tc table
                UpdateDutyCycleTable();
            }
            // Events are resumed only after every dependent value is consistent.
            ResumeEvents();
        }

        /// <summary>
        /// Called when one of the properties changes
        /// </summary>
        /// <param name="sender">The object whos property sent the event</param>
        /// <param name="e">Contains information on the property that fired</param>
        [SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = "Per send event signature")]
        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // While events are suspended, changes raised by the batched updates are ignored here.
            if (!FireEvents)
                return;

            // the configuration method decides whether the chromaticity or the physical tc is the input
            if (ConfigurationMethod.Value == 0)
                ApplyChromaticityChange(e);
            else if (ConfigurationMethod.Value == CalibrationConstants.qu(4))
                ApplyTcPhysicalChange(e);

            // the light output over tc decides how the led lumens and aocs depend on each other
            if (LightOutputOverTc.Value == 0)
                ApplyMatchedLightOutputChange(e);
            else if (LightOutputOverTc.Value == CalibrationConstants.qu(4))
                ApplyIndependentLightOutputChange(e);

            // the physical tc points limit the tc properties
            if (e.PropertyName == TunableWhite.TcPhysicalCoolest)
            {
                UpdateTcMaximums();
                ClampTcValues();
            }
            else if (e.PropertyName == TunableWhite.TcPhysicalWarmest)
            {
                UpdateTcMinimums();
                ClampTcValues();
            }

            // This runs for every change after the other handlers, so a recalculated physical tc
            // or coordinate is already in place.
            ApplyDutyCycleInputChange(e);
        }

        /// <summary>
        /// This method recalculates the duty cycle to tc table when one of its inputs changes
        /// </summary>
        /// <param name="e">event arguments</param>
        private void ApplyDutyCycleInputChange(PropertyChangedEventArgs e)
        {
            // The table depends only on the chromaticity and the rated lumen and current of both
            // LEDs. Changes to AOCs, output levels or tc limits do not rebuild it here.
            if (new List<string>() { TunableWhite.CoolX, TunableWhite.CoolY, TunableWhite.WarmX, TunableWhite.WarmY,
                TunableWhite.CoolRatedLm, TunableWhite.CoolRatedCurrent, TunableWhite.WarmRatedLm, TunableWhite.WarmRatedCurrent }.Contains(e.PropertyName))
            {
                UpdateDutyCycleTable();
            }
        }

        /// <summary>
        /// This method handles the property change event when the chromaticity is the input of the configuration
        /// </summary>
        /// <param name="e">event arguments</param>
        private void ApplyChromaticityChange(PropertyChangedEventArgs e)
        {
            // On a switch of configuration method, the limits are reset and the chromaticity is
            // rebuilt from the current physical points. Nothing else is processed for this event.
            if (e.PropertyName == TunableWhite.ConfigurationMethod)
            {
                UpdateTcPhysicalLimits();
                UpdateChromaticityFromTcPhysical();
                return;
            }

            // recalculate the cool physical tc given that the cool chromaticity changed
            if (new List<string>() { TunableWhite.CoolX, TunableWhite.CoolY }.Contains(e.PropertyName))
            {
                // The cool X is scaled back by XYMultiplyFactor in double arithmetic, and Y by a
                // separate divisor. The approximated temperature is rounded, cast to ushort and
                // stored in an int parameter.
                TcPhysicalCoolest.Value = (ushort)(Math.Round(TunableWhiteUtility.ColorTemperatureApproximation(
                    CoolX.Value / (double)XYMultiplyFactor,
                    CoolY.Value / CalibrationConstants.yb(71))));
                return;
            }

            // recalculate the warm physical tc given that the warm chromaticity changed
            if (new List<string>() { TunableWhite.WarmX, TunableWhite.WarmY }.Contains(e.PropertyName))
            {
                // Same conversion as for the cool point. This returns no value, but it is the last
                // branch.
                TcPhysicalWarmest.Value = (ushort)(Math.Round(TunableWhiteUtility.ColorTemperatureApproximation(
                    WarmX.Value / (double)XYMultiplyFactor,
                    WarmY.Value / CalibrationConstants.yb(71))));
            }
        }

        /// <summary>
        /// This method handles the property change event when the physical tc is the input of the configuration
        /// </summary>
        /// <param name="e">event arguments</param>
        private void ApplyTcPhysicalChange(PropertyChangedEventArgs e)
        {
            if (e.PropertyName == TunableWhite.ConfigurationMethod)
            {
                UpdateTcPhysicalLimits();
                return;
            }

            // tune for x and y when the cool physical tc is set
            if (e.PropertyName == TunableWhite.TcPhysicalCoolest)
            {
                // Only a tc within its limits is converted to x/y. Otherwise the coordinates keep
                // their previous values.
                if (TcPhysicalCoolest.IsValid)
                {
                    CoolX.Value = (ushort)Math.Round(TunableWhiteUtility.ApproximateX(TcPhysicalCoolest.Value) * XYMultiplyFactor);
                    CoolY.Value = (ushort)Math.Round(TunableWhiteUtility.ApproximateY(TcPhysicalCoolest.Value) * XYMultiplyFactor);
                }
                return;
            }

            // tune for x and y when the warm physical tc is set
            if (e.PropertyName == TunableWhite.TcPhysicalWarmest)
            {
                if (TcPhysicalWarmest.IsValid)
                {
                    WarmX.Value = (ushort)Math.Round(TunableWhiteUtility.ApproximateX(TcPhysicalWarmest.Value) * XYMultiplyFactor);
                    WarmY.Value = (ushort)Math.Round(TunableWhiteUtility.ApproximateY(TcPhysicalWarmest.Value) * XYMultiplyFactor);
                }
            }
        }

        /// <summary>
        /// This method handles the property changes of the led light output when the warm led follows the
        /// light output of the cool led.
        /// </summary>
        /// <param name="e">event arguments</param>
        private void ApplyMatchedLightOutputChange(PropertyChangedEventArgs e)
        {
            // WarmAOC is not a trigger in matched mode because UpdateLedLumens derives it.
            // Including it would only recalculate from its own output.
            if (new List<string> { TunableWhite.CoolAOC, TunableWhite.CoolRatedLm, TunableWhite.CoolRatedCurrent, TunableWhite.WarmLedLm,
                TunableWhite.WarmRatedLm, TunableWhite.WarmRatedCurrent}.Contains(e.PropertyName))
            {
                UpdateLedLumens();
            }
            // The AOC limits depend on the rated efficacies, so they are rebuilt when a rated
            // value changes or when the mode switches.
            if (new List<string> { TunableWhite.LightOutputOverTc, TunableWhite.CoolRatedLm, TunableWhite.CoolRatedCurrent, TunableWhite.WarmRatedLm, TunableWhite.WarmRatedCurrent }.Contains(e.PropertyName))
            {
                UpdateAocLimits();
            }
        }

        /// <summary>
        /// This method handles the property changes of the led light output when the cool and warm leds are
        /// configured independently.
        /// </summary>
        /// <param name="e">event arguments</param>
        private void ApplyIndependentLightOutputChange(PropertyChangedEventArgs e)
        {
            if (new List<string> { TunableWhite.CoolAOC, TunableWhite.CoolRatedLm, TunableWhite.CoolRatedCurrent, TunableWhite.WarmAOC, TunableWhite.WarmRatedLm, TunableWhite.WarmRatedCurrent }.Contains(e.PropertyName))
            {
                UpdateLedLumens();
            }
            // In independent mode the limits come only from CctMinimumAoc and CctMaximumAoc. Rated
            // values do not affect them, so only a mode switch rebuilds them.
            if (e.PropertyName == TunableWhite.LightOutputOverTc)
            {
                UpdateAocLimits();
            }
        }

        /// <summary>
        /// This method limits the tc properties from below by the warmest physical tc
        /// </summary>
        private void UpdateTcMinimums()
        {
            // The casts to ushort truncate a negative or larger int physical tc rather than
            // rejecting it.
            PowerOnTc.Min = (ushort)TcPhysicalWarmest.Value;
            TcCoolest.Min = (ushort)TcPhysicalWarmest.Value;
            TcWarmest.Min = (ushort)TcPhysicalWarmest.Value;
            SystemFailureTc.Min = (ushort)TcPhysicalWarmest.Value;
        }

        /// <summary>
        /// This method limits the tc properties from above by the coolest physical tc
        /// </summary>
        private void UpdateTcMaximums()
        {
            PowerOnTc.Max = (ushort)TcPhysicalCoolest.Value;
            TcCoolest.Max = (ushort)TcPhysicalCoolest.Value;
            TcWarmest.Max = (ushort)TcPhysicalCoolest.Value;
            SystemFailureTc.Max = (ushort)TcPhysicalCoolest.Value;
        }

        /// <summary>
        /// This method keeps the power on tc and the system failure tc between the warmest and the coolest tc
        /// </summary>
        private void ClampTcValues()
        {
            // The lower bound is applied before the upper bound. If TcWarmest exceeds TcCoolest,
            // the values end at TcCoolest.
            if (PowerOnTc.Value < TcWarmest.Value)
                PowerOnTc.Value = TcWarmest.Value;

            if (SystemFailureTc.Value < TcWarmest.Value)
                SystemFailureTc.Value = TcWarmest.Value;

            if (PowerOnTc.Value > TcCoolest.Value)
                PowerOnTc.Value = TcCoolest.Value;

            if (SystemFailureTc.Value > TcCoolest.Value)
                SystemFailureTc.Value = TcCoolest.Value;
        }

        /// <summary>
        /// This method recalculates the cool and warm chromaticity from the physical tc points
        /// </summary>
        private void UpdateChromaticityFromTcPhysical()
        {
            // Events are suspended so that writing x and y does not re-enter
            // ApplyChromaticityChange. That would recompute the physical tc from the rounded
            // coordinates and overwrite the value it was derived from.
            SuspendEvents();
            {
                CoolX.Value = (ushort)Math.Round(TunableWhiteUtility.ApproximateX(TcPhysicalCoolest.Value) * XYMultiplyFactor);
                CoolY.Value = (ushort)Math.Round(TunableWhiteUtility.ApproximateY(TcPhysicalCoolest.Value) * XYMultiplyFactor);

                WarmX.Value = (ushort)Math.Round(TunableWhiteUtility.ApproximateX(TcPhysicalWarmest.Value) * XYMultiplyFactor);
                WarmY.Value = (ushort)Math.Round(TunableWhiteUtility.ApproximateY(TcPhysicalWarmest.Value) * XYMultiplyFactor);
            }
            // Events resume only after all four coordinates are written, so listeners see the pair
            // sets in a consistent state.
            ResumeEvents();
        }

        /// <summary>
        /// This method handles the change of the configuration method, and is responsible for setting up the limits
        /// of the physical tc points that belong to the selected configuration method.
        /// </summary>
        private void UpdateTcPhysicalLimits()
        {
            // The first method allows the wide physical range. The second picks one of two ranges
            // depending on FlexTuneProperties. Any other method leaves the limits unchanged.
            if (ConfigurationMethod.Value == 0)
            {
                TcPhysicalCoolest.Min = CalibrationConstants.qu(0);
                TcPhysicalCoolest.Max = CalibrationConstants.qu(142);
                TcPhysicalWarmest.Min = CalibrationConstants.qu(0);
                TcPhysicalWarmest.Max = CalibrationConstants.qu(142);
                return;
            }

            // An unrecognized configuration method keeps whatever limits were set before.
            if (ConfigurationMethod.Value != CalibrationConstants.qu(4))
                return;

            if (FlexTuneProperties.Value == CalibrationConstants.qu(4))
            {
                TcPhysicalCoolest.Min = CalibrationConstants.qu(105);
                TcPhysicalWarmest.Min = CalibrationConstants.qu(105);
                TcPhysicalCoolest.Max = CalibrationConstants.qu(106);
                TcPhysicalWarmest.Max = CalibrationConstants.qu(106);
            }
            else
            {
                TcPhysicalCoolest.Min = CalibrationConstants.qu(107);
                TcPhysicalWarmest.Min = CalibrationConstants.qu(107);
                TcPhysicalCoolest.Max = CalibrationConstants.qu(108);
                TcPhysicalWarmest.Max = CalibrationConstants.qu(108);
            }
        }

        /// <summary>
        /// This method recalculates the estimated lumens and the aocs of the leds based on the light output over tc
        /// </summary>
        private void UpdateLedLumens()
        {
            // Values of LightOutputOverTc other than the two handled ones leave the lumens and
            // AOCs unchanged.
            if (LightOutputOverTc.Value == 0)
            {
                // the warm led follows the light output of the cool led
                CoolLedLm.Value = (ushort)Math.Round(TunableWhiteUtility.CoolLedLm(CoolAOC.Value, (ushort)CoolRatedLm.Value, (ushort)CoolRatedCurrent.Value));
                // In matched mode both LEDs report the same lumen output, so the warm value is
                // copied and never calculated.
                WarmLedLm.Value = CoolLedLm.Value;

                // When the cool AOC range is non-empty, the warm AOC is mapped linearly from the
                // cool AOC's position in its range. For example, with cool 200..400 at 300 and
                // warm 100..300, the result is 100 + (200 / 200) * (300 - 200) = 200. The guard
                // avoids dividing by a zero-width range, and the cast truncates rather than
                // rounds.
                if (CoolAOC.Max - CoolAOC.Min > CalibrationConstants.qu(0))
                    WarmAOC.Value = (ushort)((WarmAOC.Max - WarmAOC.Min) / (double)(CoolAOC.Max - CoolAOC.Min) * (CoolAOC.Value - CoolAOC.Min) + WarmAOC.Min);
                else
                    WarmAOC.Value = (ushort)Math.Round(TunableWhiteUtility.WarmLedAoc(WarmLedLm.Value, (ushort)WarmRatedLm.Value, (ushort)WarmRatedCurrent.Value));
            }
            else if (LightOutputOverTc.Value == CalibrationConstants.qu(4))
            {
                CoolLedLm.Value = (ushort)Math.Round(TunableWhiteUtility.CoolLedLm(CoolAOC.Value, (ushort)CoolRatedLm.Value, (ushort)CoolRatedCurrent.Value));
                WarmLedLm.Value = (ushort)Math.Round(TunableWhiteUtility.WarmLedLm(WarmAOC.Value, (ushort)WarmRatedLm.Value, (ushort)WarmRatedCurrent.Value));
            }
        }

        /// <summary>
        /// This method handles the change of datum for the light output over tc - the AOC limits are either
        /// derived from the efficacy of the leds or taken from the CctMaximumAoc and CctMinimumAoc values.
        /// </summary>
        private void UpdateAocLimits()
        {
            double warmEfficacy;
            double coolEfficacy;

            // In matched mode both AOC ranges are scaled from the CCT bounds using the two rated
            // efficacies, so equal lumen output stays reachable for both LEDs.
            if (LightOutputOverTc.Value == 0)
            {
                // calculate the efficacy of the cool led at rated lumens and current
                coolEfficacy = TunableWhiteUtility.Efficacy(CoolRatedLm.Value, CoolRatedCurrent.Value);

                // calculate the efficacy of the warm led at rated lumens and current
                warmEfficacy = TunableWhiteUtility.Efficacy(WarmRatedLm.Value, WarmRatedCurrent.Value);

                CoolAOC.Max = TunableWhiteUtility.CoolAocMax(CctMaximumAoc, coolEfficacy, warmEfficacy);
                WarmAOC.Max = TunableWhiteUtility.WarmAocMax(CctMaximumAoc, coolEfficacy, warmEfficacy);

                CoolAOC.Min = TunableWhiteUtility.CoolAocMin(CctMinimumAoc, coolEfficacy, warmEfficacy);
                WarmAOC.Min = TunableWhiteUtility.WarmAocMin(CctMinimumAoc, coolEfficacy, warmEfficacy);
            }
            else if (LightOutputOverTc.Value == CalibrationConstants.qu(4))
            {
                CoolAOC.Max = CctMaximumAoc;
                WarmAOC.Max = CctMaximumAoc;

                CoolAOC.Min = CctMinimumAoc;
                WarmAOC.Min = CctMinimumAoc;
            }
        }

        /// <summary>
        /// This method recalculates the duty cycle to tc table
        /// </summary>
        private void UpdateDutyCycleTable()
        {
            List<TunableWhiteUtility.DutyCycleTc> newDutyCycleTcs = TunableWhiteUtility.CalculateDutyCycleTcTable(this);

            // use the newly calculated table to update the internal duty cycle to tc parameter table
            for (int i = CalibrationConstants.qu(0); i < CalibrationConstants.qu(29); i += CalibrationConstants.qu(4))
            {
                // Indices come from the same loop bounds as the one in InitializeDefaults that
                // filled DutyCycles. Both loops must stay identical, or this indexes past the
                // list. The calculated list must also hold an entry at every visited index.
                DutyCycles.Parameters[i].DutyCycle.Value = newDutyCycleTcs[i].DutyCycle;
                // The calculated DeciMirek value is stored as is in the Mirek parameter, with no
                // unit conversion.
                DutyCycles.Parameters[i].Mirek.Value = newDutyCycleTcs[i].DeciMirek;
            }
        }

        #endregion

    }
}
