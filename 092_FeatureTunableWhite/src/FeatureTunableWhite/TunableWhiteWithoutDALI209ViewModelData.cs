/*
 * Holds the parameter set of one tunable-white feature and keeps its derived values in step when
 * inputs change. Every parameter sits in the shared Parameters dictionary, which
 * InitializeParameterDictionary must build before any typed accessor or InitializeDefaults reads
 * it. After SubscribeEvents, each property change is routed by ConfigurationMethod (x/y
 * coordinates against TcPhysicalCoolest/TcPhysicalWarmest) and by LightOutputOverTc (LED lumen
 * values, AOC values and AOC ranges). The duty-cycle table is also rebuilt when a relevant input
 * changes. A whole-model replacement reruns every derivation in one pass with events suspended.
 */
using FeatureGenerics.Validator;
using FeatureGenerics.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using Utility;
using static Utility.FeatureSet;

namespace FeatureTunableWhite
{
    public class TunableWhiteWithoutDALI209ViewModelData : FeatureViewModel
    {
        /// <summary>
        /// Starts empty; nothing in this class adds entries, so whatever fills it does so from
        /// outside.
        /// </summary>
        public Dictionary<int, string> LightOutputOverTcList { get; set; } = new Dictionary<int, string>();

        private const int TC_PHYSICAL_WARMEST_MIN = 1000;
        private const int TC_PHYSICAL_COOLEST_MIN = 1000;
        private const int TC_PHYSICAL_WARMEST_MAX = 10000;
        private const int TC_PHYSICAL_COOLEST_MAX = 10000;

        /// <summary>
        /// Order matters here: HasEnabled is cleared before the dictionary is built, because every
        /// parameter takes the HasEnabled value it sees at creation. InitializeDefaults runs last
        /// because it indexes Parameters and reads FlexTuneProperties.Value for the duty-cycle
        /// entries.
        /// </summary>
        internal TunableWhiteWithoutDALI209ViewModelData(string featureId,
                                                         string readableName,
                                                         int featureVersion = 1,
                                                         int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            HasEnabled = false;
            InitializeParameterDictionary();
            CorrectModelDelegate = new FeatureGenerics.Validator.ViewModelValidator.CorrectModel(ViewModelValidator.ValidateModelData);
            // Scale between the stored integer coordinates and the fractional values the
            // TunableWhiteUtility approximations take and return, e.g. with a factor of 1000 a
            // stored CoolX of 313 is passed on as 0.313.
            XYMultiplyFactor = TunableWhiteDefaults.K_FACTOR;
            ValidateModelDelegate = new FeatureGenerics.Validator.ViewModelValidator.ValidateModel(ViewModelValidator.ValidateViewModel);
            InitializeDefaults();
        }

        /// <summary>
        /// Used only by Clone. It builds a fresh dictionary and takes the Cct values and
        /// XYMultiplyFactor straight from the source before base.Copy copies the rest. It does not
        /// run InitializeDefaults.
        /// </summary>
        private TunableWhiteWithoutDALI209ViewModelData(TunableWhiteWithoutDALI209ViewModelData model)
            : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            ValidateModelDelegate = new FeatureGenerics.Validator.ViewModelValidator.ValidateModel(ViewModelValidator.ValidateViewModel);
            CorrectModelDelegate = new FeatureGenerics.Validator.ViewModelValidator.CorrectModel(ViewModelValidator.ValidateModelData);
            XYMultiplyFactor = model.XYMultiplyFactor;
            InitializeParameterDictionary();
            CctLightOutputControlOptions = model.CctLightOutputControlOptions;
            CctMinimumAoc = model.CctMinimumAoc;
            CctMaximumAoc = model.CctMaximumAoc;
            // The AOC range refresh comes after the copy, so it reads the copied
            // LightOutputOverTc, rated lumen/current values and the Cct bounds set just above.
            base.Copy(model);
            RefreshAOCMinMaxValues();
        }

        #region Parameters

        /// <summary>
        /// Plain auto-property with no change notification; set to its minimum by
        /// InitializeDefaults and carried across by the copy constructor.
        /// </summary>
        public byte CctLightOutputControlOptions { get; set; }

        public Parameter<byte> ConfigurationMethod
        {
            get
            {
                return (Parameter<byte>)Parameters[TunableWhite.ConfigurationMethod];
            }
        }

        public Parameter<ushort> CoolX
        {
            get
            {
                return (Parameter<ushort>)Parameters[TunableWhite.CoolX];
            }
        }

        public Parameter<ushort> CoolY
        {
            get
            {
                return (Parameter<ushort>)Parameters[TunableWhite.CoolY];
            }
        }

        public Parameter<int> TcPhysicalCoolest
        {
            get
            {
                return (Parameter<int>)Parameters[TunableWhite.TcPhysicalCoolest];
            }
        }

        public Parameter<int> CoolRatedLm
        {
            get
            {
                return (Parameter<int>)Parameters[TunableWhite.CoolRatedLm];
            }
        }

        public Parameter<int> CoolRatedCurrent
        {
            get
            {
                return (Parameter<int>)Parameters[TunableWhite.CoolRatedCurrent];
            }
        }

        public Parameter<ushort> WarmX
        {
            get
            {
                return (Parameter<ushort>)Parameters[TunableWhite.WarmX];
            }
        }

        public Parameter<ushort> WarmY
        {
            get
            {
                return (Parameter<ushort>)Parameters[TunableWhite.WarmY];
            }
        }

        public Parameter<int> TcPhysicalWarmest
        {
            get
            {
                return (Parameter<int>)Parameters[TunableWhite.TcPhysicalWarmest];
            }
        }

        public Parameter<int> WarmRatedLm
        {
            get
            {
                return (Parameter<int>)Parameters[TunableWhite.WarmRatedLm];
            }
        }

        public Parameter<int> WarmRatedCurrent
        {
            get
            {
                return (Parameter<int>)Parameters[TunableWhite.WarmRatedCurrent];
            }
        }

        public Parameter<byte> LightOutputOverTc
        {
            get
            {
                return (Parameter<byte>)Parameters[TunableWhite.LightOutputOverTc];
            }
        }

        public Parameter<ushort> PowerOnTc
        {
            get
            {
                return (Parameter<ushort>)Parameters[TunableWhite.PowerOnTc];
            }
        }

        public Parameter<ushort> CoolAOC
        {
            get
            {
                return (Parameter<ushort>)Parameters[TunableWhite.CoolAOC];
            }
        }

        public Parameter<ushort> WarmAOC
        {
            get
            {
                return (Parameter<ushort>)Parameters[TunableWhite.WarmAOC];
            }
        }


        public ContainerParameter<DutyCyclesParameter> DutyCycles
        {
            get
            {
                return (ContainerParameter<DutyCyclesParameter>)Parameters[TunableWhite.DutyCycles];
            }
        }

        public Parameter<ushort> TcCoolest
        {
            get
            {
                return (Parameter<ushort>)Parameters[TunableWhite.TcCoolest];
            }
        }

        public Parameter<ushort> TcWarmest
        {
            get
            {
                return (Parameter<ushort>)Parameters[TunableWhite.TcWarmest];
            }
        }

        public Parameter<ushort> SystemFailureTc
        {
            get
            {
                return (Parameter<ushort>)Parameters[TunableWhite.SystemFailureTc];
            }
        }

        public Parameter<ushort> CoolLedLm
        {
            get
            {
                return (Parameter<ushort>)Parameters[TunableWhite.CoolLedLm];
            }
        }

        public Parameter<ushort> WarmLedLm
        {
            get
            {
                return (Parameter<ushort>)Parameters[TunableWhite.WarmLedLm];
            }
        }

        public Parameter<short> TcOffset
        {
            get
            {
                return (Parameter<short>)Parameters[TunableWhite.TcOffset];
            }
        }

        /// <summary>
        /// Shared from TunableWhiteDefaults, not copied per instance, so changes to it are seen by
        /// every model.
        /// </summary>
        public Dictionary<int, string> ConfigurationMethodList => TunableWhiteDefaults.ConfigurationMethodList;

        /// <summary>
        /// Every x/y conversion in this class multiplies or divides by this value, so changing it
        /// rescales all derived coordinates the next time they are recomputed.
        /// </summary>
        public int XYMultiplyFactor { get; set; }

        // The clipping flag and mask every parameter takes, as TunableWhiteViewModelData gives them.
        private static bool IsReadable => CalibrationConstants.qu(4) != 0;

        /// <summary>
        /// Evaluated on every access, so each parameter created by InitializeParameterDictionary
        /// reads the current value at that moment.
        /// </summary>
        private static ulong RefreshRateMs => (ulong)CalibrationConstants.qu(5);

        /// <summary>
        /// Lower bound fed to RefreshAOCMinMaxValues; setting it alone does not update the AOC
        /// ranges, which change only when that method next runs.
        /// </summary>
        public ushort CctMinimumAoc { get; set; }

        public ushort CctMaximumAoc { get; set; }

        public Parameter<int> FlexTuneProperties
        {
            get
            {
                return (Parameter<int>)Parameters[TunableWhite.FlexTuneProperties];
            }
        }
        #endregion Parameters


        #region public
        /// <summary>
        /// Until this runs, neither OnViewModelReplaced nor OnViewModelChanged is attached, so
        /// parameter changes go without any derived recalculation.
        /// </summary>
        public override void SubscribeEvents()
        {
            base.SubscribeEvents();
            ViewModelReplaced += OnViewModelReplaced;
            PropertyChanged += OnViewModelChanged;
        }

        /// <summary>
        /// Detaches the same two handlers SubscribeEvents attached, after the base detaches its
        /// own.
        /// </summary>
        public override void UnsubscribeEvents()
        {
            base.UnsubscribeEvents();
            ViewModelReplaced -= OnViewModelReplaced;
            PropertyChanged -= OnViewModelChanged;
        }

        /// <summary>
        /// Goes through the private copy constructor, so the clone has its own parameter dictionary
        /// plus the source's Cct values and XYMultiplyFactor.
        /// </summary>
        public override object Clone()
        {
            return new TunableWhiteWithoutDALI209ViewModelData(this);
        }

        /// <summary>
        /// Any model that is not this exact type, including null, throws ArgumentException before
        /// anything is copied. Only base.Copy runs, so CctLightOutputControlOptions, CctMinimumAoc,
        /// CctMaximumAoc and XYMultiplyFactor keep this instance's values, unlike Clone.
        /// </summary>
        public override void Copy(FeatureViewModel model)
        {
            TunableWhiteWithoutDALI209ViewModelData copyModel = model as TunableWhiteWithoutDALI209ViewModelData;

            if (copyModel == null)
            {
                throw new ArgumentException(ViewModelStrings.GenericMessageKt509iiForCorrectCasting);
            }
            else
            {
                base.Copy(model);
            }

            // Raised only after a successful copy, because the cast failure above throws first.
            InvokeViewModelChanged(false);
        }

        /// <summary>
        /// A null argument or a model of another type gives false without comparing anything;
        /// otherwise the base parameter comparison decides, using the two flags as given.
        /// </summary>
        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            TunableWhiteWithoutDALI209ViewModelData lightOutVM = other as TunableWhiteWithoutDALI209ViewModelData;

            if (lightOutVM != null)
            {
                return base.EqualsWithParams(lightOutVM, compareEnable, compareConfiguration);
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Replaces the whole dictionary, so any earlier Parameter objects are dropped. DutyCycles
        /// is the only entry built without the readable flag, refresh rate and HasEnabled
        /// arguments.
        /// </summary>
        public sealed override void InitializeParameterDictionary()
        {
            Parameters = new Dictionary<string, Parameter>
            {
                { TunableWhite.ConfigurationMethod, new Parameter<byte>(TunableWhite.ConfigurationMethod, Strings.LocalizedText03, IsReadable, RefreshRateMs, HasEnabled) },
                { TunableWhite.CoolX, new Parameter<ushort>(TunableWhite.CoolX, Strings.LocalizedText07, IsReadable, RefreshRateMs, HasEnabled) },
                { TunableWhite.CoolY, new Parameter<ushort>(TunableWhite.CoolY, Strings.LocalizedText08, IsReadable, RefreshRateMs, HasEnabled) },
                { TunableWhite.TcPhysicalCoolest, new Parameter<int>(TunableWhite.TcPhysicalCoolest, Strings.LocalizedText21, IsReadable, RefreshRateMs, HasEnabled) },
                { TunableWhite.CoolRatedLm, new Parameter<int>(TunableWhite.CoolRatedLm, Strings.LocalizedText06, IsReadable, RefreshRateMs, HasEnabled) },
                { TunableWhite.CoolRatedCurrent, new Parameter<int>(TunableWhite.CoolRatedCurrent, Strings.LocalizedText05, IsReadable, RefreshRateMs, HasEnabled) },
                { TunableWhite.WarmX, new Parameter<ushort>(TunableWhite.WarmX, Strings.LocalizedText31, IsReadable, RefreshRateMs, HasEnabled) },
                { TunableWhite.WarmY, new Parameter<ushort>(TunableWhite.WarmY, Strings.LocalizedText32, IsReadable, RefreshRateMs, HasEnabled) },
                { TunableWhite.TcPhysicalWarmest, new Parameter<int>(TunableWhite.TcPhysicalWarmest, Strings.LocalizedText22, IsReadable, RefreshRateMs, HasEnabled) },
                { TunableWhite.WarmRatedLm, new Parameter<int>(TunableWhite.WarmRatedLm, Strings.LocalizedText29, IsReadable, RefreshRateMs, HasEnabled) },
                { TunableWhite.WarmRatedCurrent, new Parameter<int>(TunableWhite.WarmRatedCurrent, Strings.LocalizedText28, IsReadable, RefreshRateMs, HasEnabled) },
                { TunableWhite.LightOutputOverTc, new Parameter<byte>(TunableWhite.LightOutputOverTc, Strings.LocalizedText14, IsReadable, RefreshRateMs, HasEnabled) },
                { TunableWhite.CoolAOC, new Parameter<ushort>(TunableWhite.CoolAOC, Strings.LocalizedText04, IsReadable, RefreshRateMs, HasEnabled) },
                { TunableWhite.WarmAOC, new Parameter<ushort>(TunableWhite.WarmAOC, Strings.LocalizedText27, IsReadable, RefreshRateMs, HasEnabled) },
                { TunableWhite.DutyCycles, new ContainerParameter<DutyCyclesParameter>(TunableWhite.DutyCycles, Strings.LocalizedText10) },
                { TunableWhite.CoolLedLm, new Parameter<ushort>(TunableWhite.CoolLedLm, Strings.LocalizedText19, IsReadable, RefreshRateMs, HasEnabled) },
                { TunableWhite.WarmLedLm, new Parameter<ushort>(TunableWhite.WarmLedLm, Strings.LocalizedText25, IsReadable, RefreshRateMs, HasEnabled) },
                { TunableWhite.TcOffset, new Parameter<short>(TunableWhite.TcOffset, Strings.LocalizedText20, IsReadable, RefreshRateMs, HasEnabled) },
                { TunableWhite.FlexTuneProperties, new Parameter<int>(TunableWhite.FlexTuneProperties, Strings.LocalizedText12, IsReadable, RefreshRateMs, HasEnabled) }
            };
        }

        /// <summary>
        /// Most parameters get Max, then Min, then Value set to that Min. TcPhysicalWarmest and
        /// TcPhysicalCoolest take separate default values inside their ranges. TcOffset's range and
        /// default are narrowed from their constants to short.
        /// </summary>
        public void InitializeDefaults()
        {
            ((Parameter<byte>)Parameters[TunableWhite.ConfigurationMethod]).Max = TunableWhiteDefaults.CONFIGURATION_METHOD_MAX;

            ((Parameter<ushort>)Parameters[TunableWhite.WarmY]).Max = TunableWhiteDefaults.DEFAULT_WARM_Y_MAX;
            ((Parameter<ushort>)Parameters[TunableWhite.WarmY]).Min = TunableWhiteDefaults.DEFAULT_WARM_Y_MIN;
            ((Parameter<ushort>)Parameters[TunableWhite.WarmY]).Value = TunableWhiteDefaults.DEFAULT_WARM_Y_MIN;

            ((Parameter<int>)Parameters[TunableWhite.WarmRatedLm]).Max = TunableWhiteDefaults.DEFAULT_RATED_LM_MAX;
            ((Parameter<int>)Parameters[TunableWhite.WarmRatedLm]).Min = TunableWhiteDefaults.DEFAULT_RATED_LM_MIN;
            ((Parameter<int>)Parameters[TunableWhite.WarmRatedLm]).Value = TunableWhiteDefaults.DEFAULT_RATED_LM_MIN;

            ((Parameter<int>)Parameters[TunableWhite.FlexTuneProperties]).Max = TunableWhiteDefaults.CONFIGURATION_METHOD_MAX;
            ((Parameter<int>)Parameters[TunableWhite.FlexTuneProperties]).Min = TunableWhiteDefaults.DEFAULT_RATED_LM_MIN;
            ((Parameter<int>)Parameters[TunableWhite.FlexTuneProperties]).Value = TunableWhiteDefaults.DEFAULT_RATED_LM_MIN;

            ((Parameter<ushort>)Parameters[TunableWhite.WarmLedLm]).Max = TunableWhiteDefaults.DEFAULT_MIN_LM_MAX;
            ((Parameter<ushort>)Parameters[TunableWhite.WarmLedLm]).Min = TunableWhiteDefaults.DEFAULT_MIN_LM_MIN;
            ((Parameter<ushort>)Parameters[TunableWhite.WarmLedLm]).Value = TunableWhiteDefaults.DEFAULT_MIN_LM_MIN;

            ((Parameter<ushort>)Parameters[TunableWhite.CoolAOC]).Max = TunableWhiteDefaults.DEFAULT_AOC_MAX;
            ((Parameter<ushort>)Parameters[TunableWhite.CoolAOC]).Min = TunableWhiteDefaults.DEFAULT_AOC_MIN;
            ((Parameter<ushort>)Parameters[TunableWhite.CoolAOC]).Value = TunableWhiteDefaults.DEFAULT_AOC_MIN;

            ((Parameter<byte>)Parameters[TunableWhite.ConfigurationMethod]).Min = TunableWhiteDefaults.CONFIGURATION_METHOD_MIN;
            ((Parameter<byte>)Parameters[TunableWhite.ConfigurationMethod]).Value = TunableWhiteDefaults.CONFIGURATION_METHOD_MIN;

            // A plain property outside the dictionary, so it gets no range, only this starting
            // value.
            CctLightOutputControlOptions = TunableWhiteDefaults.CCT_LIGHT_OUTPUT_CONTROL_OPTIONS_MIN;

            ((Parameter<int>)Parameters[TunableWhite.CoolRatedLm]).Max = TunableWhiteDefaults.DEFAULT_RATED_LM_MAX;
            ((Parameter<int>)Parameters[TunableWhite.CoolRatedLm]).Min = TunableWhiteDefaults.DEFAULT_RATED_LM_MIN;
            ((Parameter<int>)Parameters[TunableWhite.CoolRatedLm]).Value = TunableWhiteDefaults.DEFAULT_RATED_LM_MIN;

            ((Parameter<ushort>)Parameters[TunableWhite.WarmX]).Max = TunableWhiteDefaults.DEFAULT_WARM_X_MAX;
            ((Parameter<ushort>)Parameters[TunableWhite.WarmX]).Min = TunableWhiteDefaults.DEFAULT_WARM_X_MIN;
            ((Parameter<ushort>)Parameters[TunableWhite.WarmX]).Value = TunableWhiteDefaults.DEFAULT_WARM_X_MIN;

            ((Parameter<ushort>)Parameters[TunableWhite.CoolX]).Max = TunableWhiteDefaults.DEFAULT_COOL_X_MAX;
            ((Parameter<ushort>)Parameters[TunableWhite.CoolX]).Min = TunableWhiteDefaults.DEFAULT_COOL_X_MIN;
            ((Parameter<ushort>)Parameters[TunableWhite.CoolX]).Value = TunableWhiteDefaults.DEFAULT_COOL_X_MIN;

            ((Parameter<short>)Parameters[TunableWhite.TcOffset]).Max = (short)TunableWhiteDefaults.MAX_COLOR_TEMP_OFFSET_MIREK;
            ((Parameter<short>)Parameters[TunableWhite.TcOffset]).Min = (short)TunableWhiteDefaults.MIN_COLOR_TEMP_OFFSET_MIREK;
            ((Parameter<short>)Parameters[TunableWhite.TcOffset]).Value = (short)TunableWhiteDefaults.CCT_MIREK_OFFSET_MIN;

            ((Parameter<int>)Parameters[TunableWhite.TcPhysicalWarmest]).Max = TunableWhiteDefaults.DEFAULT_TC_PHYSICAL_WARMEST_MAX;
            ((Parameter<int>)Parameters[TunableWhite.TcPhysicalWarmest]).Min = TunableWhiteDefaults.DEFAULT_TC_PHYSICAL_WARMEST_MIN;
            ((Parameter<int>)Parameters[TunableWhite.TcPhysicalWarmest]).Value = TunableWhiteDefaults.DEFAULT_TC_PHYSICAL_WARMEST_VALUE;


            ((Parameter<ushort>)Parameters[TunableWhite.CoolLedLm]).Max = TunableWhiteDefaults.DEFAULT_MIN_LM_MAX;
            ((Parameter<ushort>)Parameters[TunableWhite.CoolLedLm]).Min = TunableWhiteDefaults.DEFAULT_MIN_LM_MIN;
            ((Parameter<ushort>)Parameters[TunableWhite.CoolLedLm]).Value = TunableWhiteDefaults.DEFAULT_MIN_LM_MIN;

            ((Parameter<int>)Parameters[TunableWhite.WarmRatedCurrent]).Max = TunableWhiteDefaults.DEFAULT_MIN_LM_MAX;
            ((Parameter<int>)Parameters[TunableWhite.WarmRatedCurrent]).Min = TunableWhiteDefaults.DEFAULT_RATED_LM_MIN;
            ((Parameter<int>)Parameters[TunableWhite.WarmRatedCurrent]).Value = TunableWhiteDefaults.DEFAULT_RATED_LM_MIN;

            ((Parameter<int>)Parameters[TunableWhite.TcPhysicalCoolest]).Max = TunableWhiteDefaults.DEFAULT_TC_PHYSICAL_COOLEST_MAX;
            ((Parameter<int>)Parameters[TunableWhite.TcPhysicalCoolest]).Min = TunableWhiteDefaults.DEFAULT_TC_PHYSICAL_COOLEST_MIN;
            ((Parameter<int>)Parameters[TunableWhite.TcPhysicalCoolest]).Value = TunableWhiteDefaults.DEFAULT_TC_PHYSICAL_COOLEST_VALUE;

            ((Parameter<ushort>)Parameters[TunableWhite.WarmAOC]).Max = TunableWhiteDefaults.DEFAULT_AOC_MAX;
            ((Parameter<ushort>)Parameters[TunableWhite.WarmAOC]).Min = TunableWhiteDefaults.DEFAULT_AOC_MIN;
            ((Parameter<ushort>)Parameters[TunableWhite.WarmAOC]).Value = TunableWhiteDefaults.DEFAULT_AOC_MIN;

            ((Parameter<byte>)Parameters[TunableWhite.LightOutputOverTc]).Max = TunableWhiteDefaults.LIGHT_OUTPUT_OVER_TC_MAX;
            ((Parameter<byte>)Parameters[TunableWhite.LightOutputOverTc]).Min = TunableWhiteDefaults.LIGHT_OUTPUT_OVER_TC_MIN;
            ((Parameter<byte>)Parameters[TunableWhite.LightOutputOverTc]).Value = TunableWhiteDefaults.LIGHT_OUTPUT_OVER_TC_MIN;

            ((Parameter<ushort>)Parameters[TunableWhite.CoolY]).Max = TunableWhiteDefaults.DEFAULT_COOL_Y_MAX;
            ((Parameter<ushort>)Parameters[TunableWhite.CoolY]).Min = TunableWhiteDefaults.DEFAULT_COOL_Y_MIN;
            ((Parameter<ushort>)Parameters[TunableWhite.CoolY]).Value = TunableWhiteDefaults.DEFAULT_COOL_Y_MIN;

            ((Parameter<int>)Parameters[TunableWhite.CoolRatedCurrent]).Max = TunableWhiteDefaults.DEFAULT_MIN_LM_MAX;
            ((Parameter<int>)Parameters[TunableWhite.CoolRatedCurrent]).Min = TunableWhiteDefaults.DEFAULT_RATED_LM_MIN;
            ((Parameter<int>)Parameters[TunableWhite.CoolRatedCurrent]).Value = TunableWhiteDefaults.DEFAULT_RATED_LM_MIN;

            // One DutyCyclesParameter is added per table entry. RefreshDutyCycleTable later writes
            // indices 0 through DUTY_CYCLE_TABLE_ENTRIES - 1, so the container must hold at least
            // that many entries. Each entry takes FlexTuneProperties.Value as it stands now, which
            // is the default minimum set a few lines above.
            for (int i = 0; i < (int)ElementCount.TunableWhite.DUTY_CYCLE_TABLE_ENTRIES; i++)
            {
                DutyCycles.Parameters.Add(new DutyCyclesParameter(
                    DutyCyclesParameter.DefaultDutyCycle,
                    DutyCyclesParameter.DefaultMirek,
                    ((Parameter<int>)Parameters[TunableWhite.FlexTuneProperties]).Value));
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Full recompute after the whole model is swapped. Tc ranges are set first, then LED
        /// lumens and AOC, then the AOC ranges, then the duty-cycle table. CalculateAoc therefore
        /// maps WarmAOC using the AOC Min/Max in place before the range refresh.
        /// </summary>
        private void OnViewModelReplaced(object sender, EventArgs e)
        {
            SuspendEvents();

            ProcessConfigurationMethod();
            CalculateAoc();
            RefreshAOCMinMaxValues();
            RefreshDutyCycleTable();

            ResumeEvents();
        }

        /// <summary>
        /// Does nothing unless FireEvents is true. Otherwise it runs at most one
        /// configuration-method branch and at most one light-output branch, and then always the
        /// duty-cycle check. A ConfigurationMethod or LightOutputOverTc value matching neither
        /// option skips that branch.
        /// </summary>
        private void OnViewModelChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (FireEvents)
            {
                if (ConfigurationMethod.Value == ConfigurationMethods.Colorimetry)
                {
                    OnColorimetryPropertyChanged(e);
                }
                else if (ConfigurationMethod.Value == ConfigurationMethods.CctAoc)
                {
                    OnNonColorimetryPropertyChanged(e);
                }

                // The branch follows the value already in place, so when LightOutputOverTc itself
                // changes, the handler for the new mode receives that change.
                if (LightOutputOverTc.Value == OutputOption.AocSinglePoint)
                {
                    OnAocSinglePointPropertyChanged(e);
                }
                else if (LightOutputOverTc.Value == OutputOption.LmSinglePoint)
                {
                    OnLmSinglePointPropertyChanged(e);
                }

                OnDutyCyclePropertyChanged(e);
            }
        }
        #endregion

        #region private
        /// <summary>
        /// Runs only in colorimetry mode, where x/y are the inputs and each physical Tc is derived
        /// from its coordinate pair. A change of ConfigurationMethod into this mode sets the
        /// colorimetry Tc ranges and then rewrites all four coordinates from the current Tc values.
        /// </summary>
        private void OnColorimetryPropertyChanged(System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == TunableWhite.ConfigurationMethod)
            {
                ProcessConfigurationMethod();
                ProcessColorimetryConfigurationMethod();
            }
            else if (e.PropertyName == TunableWhite.CoolX || e.PropertyName == TunableWhite.CoolY)
            {
                // CoolX is scaled by XYMultiplyFactor but CoolY by TunableWhiteDefaults.K_FACTOR;
                // the two agree only while XYMultiplyFactor still holds the value the constructor
                // gave it. Math.Round uses banker's rounding, so 4999.5 becomes 5000 and 5000.5
                // becomes 5000.
                TcPhysicalCoolest.Value = (ushort)Math.Round(TunableWhiteUtility.ColorTemperatureApproximation(CoolX.Value / (double)XYMultiplyFactor, CoolY.Value / (double)TunableWhiteDefaults.K_FACTOR));
            }
            else if (e.PropertyName == TunableWhite.WarmX || e.PropertyName == TunableWhite.WarmY)
            {
                TcPhysicalWarmest.Value = (ushort)Math.Round(TunableWhiteUtility.ColorTemperatureApproximation(WarmX.Value / (double)XYMultiplyFactor, WarmY.Value / (double)TunableWhiteDefaults.K_FACTOR));
            }
        }

        /// <summary>
        /// Runs only in CctAoc mode, the reverse direction: each physical Tc is the input and its
        /// x/y pair is derived. Coordinate changes are ignored here.
        /// </summary>
        private void OnNonColorimetryPropertyChanged(System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == TunableWhite.ConfigurationMethod)
            {
                ProcessConfigurationMethod();
            }
            else if (e.PropertyName == TunableWhite.TcPhysicalCoolest)
            {
                // An out-of-range Tc leaves the coordinates untouched rather than deriving them
                // from the bad value.
                if (TcPhysicalCoolest.IsValid)
                {
                    // The approximation returns a fraction that is scaled back up and rounded,
                    // e.g. 0.3127 with a factor of 10000 stores 3127.
                    CoolX.Value = (ushort)Math.Round(TunableWhiteUtility.ApproximateX(TcPhysicalCoolest.Value) * XYMultiplyFactor);
                    CoolY.Value = (ushort)Math.Round(TunableWhiteUtility.ApproximateY(TcPhysicalCoolest.Value) * XYMultiplyFactor);
                }
            }
            else if (e.PropertyName == TunableWhite.TcPhysicalWarmest)
            {
                if (TcPhysicalWarmest.IsValid)
                {
                    WarmX.Value = (ushort)Math.Round(TunableWhiteUtility.ApproximateX(TcPhysicalWarmest.Value) * XYMultiplyFactor);
                    WarmY.Value = (ushort)Math.Round(TunableWhiteUtility.ApproximateY(TcPhysicalWarmest.Value) * XYMultiplyFactor);
                }
            }
        }

        /// <summary>
        /// In this mode CoolAOC is the input and WarmAOC is derived. That is why WarmAOC is missing
        /// from the recalculation list while WarmLedLm is in it. CalculateAoc runs before
        /// RefreshAOCMinMaxValues, so a rated-value change maps WarmAOC with the AOC ranges that
        /// held before this event.
        /// </summary>
        private void OnAocSinglePointPropertyChanged(System.ComponentModel.PropertyChangedEventArgs e)
        {
            bool recalculateLightOutput = new List<string>
            {
                TunableWhite.CoolAOC,
                TunableWhite.CoolRatedLm,
                TunableWhite.CoolRatedCurrent,
                TunableWhite.WarmLedLm,
                TunableWhite.WarmRatedLm,
                TunableWhite.WarmRatedCurrent
            }.Contains(e.PropertyName);

            if (recalculateLightOutput)
            {
                CalculateAoc();
            }

            // Efficacy-based AOC ranges depend only on rated lumens and rated current, and on the
            // mode itself, so only these names trigger a range refresh.
            bool refreshAOCData = new List<string>
            {
                TunableWhite.LightOutputOverTc,
                TunableWhite.CoolRatedLm,
                TunableWhite.CoolRatedCurrent,
                TunableWhite.WarmRatedLm,
                TunableWhite.WarmRatedCurrent
            }.Contains(e.PropertyName);

            if (refreshAOCData)
            {
                RefreshAOCMinMaxValues();
            }
        }

        /// <summary>
        /// In this mode both AOC values are inputs and both LED lumen values are derived from them.
        /// The AOC ranges are fixed to the Cct bounds, so they are reset only when the mode
        /// changes.
        /// </summary>
        private void OnLmSinglePointPropertyChanged(System.ComponentModel.PropertyChangedEventArgs e)
        {
            bool recalculateLightOutput = new List<string>
            {
                TunableWhite.CoolAOC,
                TunableWhite.CoolRatedLm,
                TunableWhite.CoolRatedCurrent,
                TunableWhite.WarmAOC,
                TunableWhite.WarmRatedLm,
                TunableWhite.WarmRatedCurrent
            }.Contains(e.PropertyName);

            if (recalculateLightOutput)
            {
                CalculateAoc();
            }

            if (e.PropertyName == TunableWhite.LightOutputOverTc)
            {
                RefreshAOCMinMaxValues();
            }
        }

        /// <summary>
        /// The duty-cycle table depends on the four coordinates and the rated values, whichever
        /// mode is active. Tc changes reach it only through the coordinates they rewrite.
        /// </summary>
        private void OnDutyCyclePropertyChanged(System.ComponentModel.PropertyChangedEventArgs e)
        {
            bool refreshDutyCycles = new List<string>
            {
                TunableWhite.CoolX,
                TunableWhite.CoolY,
                TunableWhite.WarmX,
                TunableWhite.WarmY,
                TunableWhite.CoolRatedLm,
                TunableWhite.CoolRatedCurrent,
                TunableWhite.WarmRatedLm,
                TunableWhite.WarmRatedCurrent
            }.Contains(e.PropertyName);

            if (refreshDutyCycles)
            {
                RefreshDutyCycleTable();
            }
        }

        /// <summary>
        /// Brings the coordinates in line with the physical Tc values when colorimetry mode is
        /// entered. The four writes sit between SuspendEvents and ResumeEvents so they are made as
        /// one batch.
        /// </summary>
        private void ProcessColorimetryConfigurationMethod()
        {
            SuspendEvents();

            CoolX.Value = (ushort)Math.Round(TunableWhiteUtility.ApproximateX(TcPhysicalCoolest.Value) * XYMultiplyFactor);
            CoolY.Value = (ushort)Math.Round(TunableWhiteUtility.ApproximateY(TcPhysicalCoolest.Value) * XYMultiplyFactor);
            WarmX.Value = (ushort)Math.Round(TunableWhiteUtility.ApproximateX(TcPhysicalWarmest.Value) * XYMultiplyFactor);
            WarmY.Value = (ushort)Math.Round(TunableWhiteUtility.ApproximateY(TcPhysicalWarmest.Value) * XYMultiplyFactor);

            ResumeEvents();
        }

        /// <summary>
        /// Only the ranges change here; the existing Tc values are not clamped. In CctAoc mode the
        /// range also depends on FlexTuneProperties. A value that is neither Colorimetry nor CctAoc
        /// leaves the ranges as they are.
        /// </summary>
        private void ProcessConfigurationMethod()
        {
            if (ConfigurationMethod.Value == ConfigurationMethods.Colorimetry)
            {
                TcPhysicalCoolest.Min = TunableWhiteDefaults.DEFAULT_TC_PHYSICAL_COOLEST_MIN;
                TcPhysicalCoolest.Max = TunableWhiteDefaults.DEFAULT_TC_PHYSICAL_COOLEST_MAX;
                TcPhysicalWarmest.Min = TunableWhiteDefaults.DEFAULT_TC_PHYSICAL_WARMEST_MIN;
                TcPhysicalWarmest.Max = TunableWhiteDefaults.DEFAULT_TC_PHYSICAL_WARMEST_MAX;
            }
            else if (ConfigurationMethod.Value == ConfigurationMethods.CctAoc)
            {
                if (FlexTuneProperties.Value == ProductFlexTuneProperties.TwoSourceNormalizedXY)
                {
                    TcPhysicalCoolest.Min = TunableWhiteDefaults.TWO_SOURCE_TC_PHYSICAL_COOLEST_MIN;
                    TcPhysicalWarmest.Min = TunableWhiteDefaults.TWO_SOURCE_TC_PHYSICAL_COOLEST_MIN;
                    TcPhysicalCoolest.Max = TunableWhiteDefaults.TWO_SOURCE_TC_PHYSICAL_COOLEST_MAX;
                    TcPhysicalWarmest.Max = TunableWhiteDefaults.TWO_SOURCE_TC_PHYSICAL_COOLEST_MAX;
                }
                else
                {
                    TcPhysicalCoolest.Min = TunableWhiteDefaults.NON_TWO_SOURCE_TC_PHYSICAL_COOLEST_MIN;
                    TcPhysicalWarmest.Min = TunableWhiteDefaults.NON_TWO_SOURCE_TC_PHYSICAL_WARMEST_MIN;
                    TcPhysicalCoolest.Max = TunableWhiteDefaults.NON_TWO_SOURCE_TC_PHYSICAL_COOLEST_MAX;
                    TcPhysicalWarmest.Max = TunableWhiteDefaults.NON_TWO_SOURCE_TC_PHYSICAL_WARMEST_MAX;
                }
            }
        }

        /// <summary>
        /// Nothing happens unless LightOutputOverTc is AocSinglePoint or LmSinglePoint. The rated
        /// values are cast to ushort before use, so the helpers see only the low 16 bits of larger
        /// ints.
        /// </summary>
        private void CalculateAoc()
        {
            if (LightOutputOverTc.Value == (byte)OutputOption.AocSinglePoint)
            {
                CoolLedLm.Value = (ushort)Math.Round(TunableWhiteUtility.CoolLedLm(CoolAOC.Value, (ushort)CoolRatedLm.Value, (ushort)CoolRatedCurrent.Value));
                // In AocSinglePoint mode both LEDs are given the same lumen value, the one
                // computed for the cool side.
                WarmLedLm.Value = CoolLedLm.Value;
                // The difference is int arithmetic, so a zero or negative cool range falls through
                // to the else branch rather than dividing by zero.
                if ((CoolAOC.Max - CoolAOC.Min) > 0)
                {
                    // WarmAOC takes the same relative position in its range that CoolAOC has in
                    // its own, and the cast truncates. E.g. cool range 100..500 with CoolAOC 300
                    // is halfway, so a warm range of 200..600 gives 200 + 400 * 0.5 = 400; a
                    // result of 399.9 would store 399.
                    WarmAOC.Value = (ushort)((WarmAOC.Max - WarmAOC.Min) / ((double)(CoolAOC.Max - CoolAOC.Min)) * (CoolAOC.Value - CoolAOC.Min) + WarmAOC.Min);
                }
                else
                {
                    // Without a usable cool range, WarmAOC is worked back from the shared lumen
                    // value and the warm rated values instead.
                    WarmAOC.Value = (ushort)Math.Round(TunableWhiteUtility.WarmLedAoc(WarmLedLm.Value, (ushort)WarmRatedLm.Value, (ushort)WarmRatedCurrent.Value));
                }
            }
            else if (LightOutputOverTc.Value == (byte)OutputOption.LmSinglePoint)
            {
                // Each lumen value comes from its own AOC and rated values, with no link between
                // cool and warm.
                CoolLedLm.Value = (ushort)Math.Round(TunableWhiteUtility.CoolLedLm(CoolAOC.Value, (ushort)CoolRatedLm.Value, (ushort)CoolRatedCurrent.Value));
                WarmLedLm.Value = (ushort)Math.Round(TunableWhiteUtility.WarmLedLm(WarmAOC.Value, (ushort)WarmRatedLm.Value, (ushort)WarmRatedCurrent.Value));
            }
        }

        /// <summary>
        /// In AocSinglePoint mode the four bounds come from CctMinimumAoc/CctMaximumAoc together
        /// with both efficacies, so cool and warm ranges can differ. In LmSinglePoint mode both
        /// ranges equal the Cct bounds. In any other mode the ranges are left as they are, and
        /// current AOC values are never clamped here.
        /// </summary>
        private void RefreshAOCMinMaxValues()
        {
            if (LightOutputOverTc.Value == (byte)OutputOption.AocSinglePoint)
            {
                // Each efficacy is built from rated lumens and rated current alone, so these
                // ranges follow only those four values and the Cct bounds.
                double CoolEfficacy = TunableWhiteUtility.Efficacy(CoolRatedLm.Value, CoolRatedCurrent.Value);
                double WarmEfficacy = TunableWhiteUtility.Efficacy(WarmRatedLm.Value, WarmRatedCurrent.Value);

                CoolAOC.Max = TunableWhiteUtility.CoolAocMax(CctMaximumAoc, CoolEfficacy, WarmEfficacy);
                WarmAOC.Max = TunableWhiteUtility.WarmAocMax(CctMaximumAoc, CoolEfficacy, WarmEfficacy);
                CoolAOC.Min = TunableWhiteUtility.CoolAocMin(CctMinimumAoc, CoolEfficacy, WarmEfficacy);
                WarmAOC.Min = TunableWhiteUtility.WarmAocMin(CctMinimumAoc, CoolEfficacy, WarmEfficacy);
            }
            else if (LightOutputOverTc.Value == (byte)OutputOption.LmSinglePoint)
            {
                CoolAOC.Max = CctMaximumAoc;
                WarmAOC.Max = CctMaximumAoc;
                CoolAOC.Min = CctMinimumAoc;
                WarmAOC.Min = CctMinimumAoc;
            }
        }

        /// <summary>
        /// The utility computes the table from the whole model. Each entry's DutyCycle and
        /// DeciMirek are written into the existing DutyCyclesParameter at the same index. Both the
        /// computed list and DutyCycles.Parameters need at least DUTY_CYCLE_TABLE_ENTRIES items, or
        /// the list indexer throws.
        /// </summary>
        private void RefreshDutyCycleTable()
        {
            List<TunableWhiteUtility.DutyCycleTc> TC_table = TunableWhiteUtility.CalculateDutyCycleTcTable(this);

            for (int i = 0; i < (int)ElementCount.TunableWhite.DUTY_CYCLE_TABLE_ENTRIES; i++)
            {
                DutyCycles.Parameters[i].DutyCycle.Value = TC_table[i].DutyCycle;

                DutyCycles.Parameters[i].Mirek.Value = TC_table[i].DeciMirek;
            }
        }

        #endregion
    }
}
