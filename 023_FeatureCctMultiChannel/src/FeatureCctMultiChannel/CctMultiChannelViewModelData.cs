/*
 * Holds the CctMultiChannel feature's settings in a Parameters dictionary keyed by
 * CctMultiChannelParameters names, and exposes each entry through a typed property that casts the
 * dictionary value. The public constructor builds the dictionary, gives every parameter its range
 * and default, adds ten curve entries and then attaches the CctRangeValidator delegates. Clone
 * goes through a private constructor that builds an empty dictionary and fills it from the source
 * model with base.Copy instead of applying defaults. Serialize flattens every parameter into a
 * single item, and EqualsViewModelFromDevice compares feature metadata and, when asked, the
 * parameters plus only the curves that are active.
 */
using System;
using System.Collections.Generic;
using FeatureGenerics;
using FeatureGenerics.Validator;
using FeatureGenerics.ViewModel;

namespace FeatureCctMultiChannel
{
    /// <summary>
    /// the model supplied for the CctMultiChannel feature
    /// </summary>
    public class CctMultiChannelViewModelData : FeatureViewModel
    {
        #region constants
        /// <summary>
        /// NumberOfActiveCurves may range from 1 to 10, and SetDeviceParameters always creates 10
        /// curve entries.
        /// </summary>
        private const int MIN_NUMBER_CHANNELS_SUPPORTED = 1;
        private const int MAX_NUMBER_CHANNELS_SUPPORTED = 10;
        private const int DEFAULT_MAX_NUMBER_ACTIVE_CHANNELS = 1;
        /// <summary>
        /// Default value given to the value parameter of every curve entry.
        /// </summary>
        private const int VALUE_CCT_CURVE = 2700;
        private const int MAX_VALUE_CCT_CURVE = 65535;
        private const int MIN_VALUE_CCT_CURVE = 0;
        private const byte DEFAULT_WARM_PERCENTAGE_VALUE = 100;
        private const byte MIN_WARM_PERCENTAGE_VALUE = 0;
        private const byte MAX_WARM_PERCENTAGE_VALUE = 100;
        private const byte DEFAULT_COLD_PERCENTAGE_VALUE = 0;
        private const byte MIN_COLD_PERCENTAGE_VALUE = 0;
        private const byte MAX_COLD_PERCENTAGE_VALUE = 100;
        private const int MINCCTVALUE_MIN = 0;
        /// <summary>
        /// 0xFFFF equals 65535, the same upper bound that MAX_VALUE_CCT_CURVE uses for the curve
        /// values.
        /// </summary>
        private const int MINCCTVALUE_MAX = 0xFFFF;
        private const int MINCCTVALUE_VALUE = 0;
        private const int MAXCCTVALUE_MIN = 0;
        private const int MAXCCTVALUE_MAX = 0xFFFF;
        private const int MAXCCTVALUE_VALUE = 0xFFFF;
        private const int CCTVALUE_MIN = 0;
        private const int CCTVALUE_MAX = 0xFFFF;
        private const int CCTVALUE_VALUE = 0;
        private const byte WARMEFFICACY_MIN = 0;
        private const byte WARMEFFICACY_MAX = 255;
        private const byte WARMEFFICACY_VALUE = 117;
        private const byte COLDEFFICACY_MIN = 0;
        private const byte COLDEFFICACY_MAX = 255;
        private const byte COLDEFFICACY_VALUE = 100;
        #endregion

        #region public Properties
        /// <summary>
        /// Each property looks up and casts its dictionary entry on every access, so it only works
        /// once InitializeParameterDictionary has filled Parameters with an entry of the matching
        /// type.
        /// </summary>
        public Parameter<int> MinCctValue =>
            (Parameter<int>)Parameters[CctMultiChannelParameters.MinCctValue];

        public Parameter<int> MaxCctValue =>
            (Parameter<int>)Parameters[CctMultiChannelParameters.MaxCctValue];

        public Parameter<int> CctValue =>
            (Parameter<int>)Parameters[CctMultiChannelParameters.CctValue];

        public Parameter<byte> WarmEfficacy =>
            (Parameter<byte>)Parameters[CctMultiChannelParameters.WarmEfficacy];

        public Parameter<byte> ColdEfficacy =>
            (Parameter<byte>)Parameters[CctMultiChannelParameters.ColdEfficacy];

        public Parameter<int> NumberOfActiveCurves =>
           (Parameter<int>)Parameters[CctMultiChannelParameters.NumberOfActiveCurves];

        public ContainerParameter<CctCurves> CctCurves =>
            (ContainerParameter<CctCurves>)Parameters[CctMultiChannelParameters.CctCurves];
        #endregion

        #region constructors
        public CctMultiChannelViewModelData(string featureId, string readableName, int featureVersion = 1,
            int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            // The dictionary has to exist before SetDeviceParameters runs, because that method
            // reaches every parameter through the properties above.
            InitializeParameterDictionary();
            SetDeviceParameters();
            // Both constructors attach this same pair of delegates, so clones keep the same
            // checking and correction as the source model.
            ValidateModelDelegate = CctRangeValidator.ValidateCctRange;
            CorrectModelDelegate = CctRangeValidator.ClampCctToRange;
        }

        /// <summary>
        /// Skips SetDeviceParameters, so ranges, values and curve entries come only from the source
        /// model through base.Copy.
        /// </summary>
        private CctMultiChannelViewModelData(CctMultiChannelViewModelData model)
            : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            InitializeParameterDictionary();
            ValidateModelDelegate = CctRangeValidator.ValidateCctRange;
            CorrectModelDelegate = CctRangeValidator.ClampCctToRange;
            // Calling base.Copy rather than the override keeps InvokeViewModelChanged from firing
            // while the clone is still being built.
            base.Copy(model);
        }
        #endregion

        #region public Methods
        /// <summary>
        /// Produces a list that always holds exactly one item, named after ReadableName, with one
        /// serialized value per dictionary entry in enumeration order.
        /// </summary>
        public override List<SerializedFeatureItemData> Serialize()
        {
            List<SerializedFeatureItemData> serializedFeature = new List<SerializedFeatureItemData>();
            SerializedFeatureItemData parametersSerializedData = new SerializedFeatureItemData(
                ReadableName,
                "",
                "",
                null);

            foreach (KeyValuePair<string, Parameter> item in Parameters)
            {
                parametersSerializedData.ItemValues.Add(item.Value.Serialize());
            }

            serializedFeature.Add(parametersSerializedData);

            return serializedFeature;
        }

        public override object Clone()
        {
            return new CctMultiChannelViewModelData(this);
        }

        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable,
            bool compareConfiguration)
        {
            // A null argument, or a view model of any other type, makes the models unequal.
            CctMultiChannelViewModelData sOther = other as CctMultiChannelViewModelData;

            if (sOther == null)
            {
                return false;
            }

            // other and sOther are the same object here, so this compares the two dictionary
            // sizes.
            bool result = Parameters.Count == other.Parameters.Count;

            result &= HasEnabled == sOther.HasEnabled;

            result &= FeatureVersion == sOther.FeatureVersion;

            if (compareEnable)
            {
                result &= FeatureEnabled == sOther.FeatureEnabled;
            }

            // With compareConfiguration false, only the parameter count, HasEnabled,
            // FeatureVersion and, optionally, FeatureEnabled decide the result.
            if (!compareConfiguration)
            {
                return result;
            }

            // Curves are left out here because only the active ones are compared below.
            result &= ParametersAreEqualExcept(new List<string>
            {
                CctMultiChannelParameters.CctCurves
            }, sOther);

            // Uses this model's count: with a value of 3, curves 0, 1 and 2 are compared and
            // differences in curves 3 to 9 are ignored. If the two counts differ, the
            // NumberOfActiveCurves comparison above has already made the result false.
            for (int curveNumber = 0; (curveNumber < NumberOfActiveCurves.Value); curveNumber++)
            {
                result &= CctCurves.Parameters[curveNumber].Equals(sOther.CctCurves.Parameters[curveNumber]);
            }

            return result;
        }

        public override void Copy(FeatureViewModel model)
        {
            // The direct cast throws InvalidCastException when model is not a
            // CctMultiChannelViewModelData.
            CctMultiChannelViewModelData sModel = (CctMultiChannelViewModelData)model;
            base.Copy(sModel);
            // Listeners are notified only after every value has been copied.
            InvokeViewModelChanged(false);
        }

        /// <summary>
        /// The method is sealed, so the constructor's call cannot be redirected by a further
        /// subclass. Each call replaces Parameters with a new dictionary, discarding earlier values
        /// and any curve entries. Ranges and defaults are not set here; SetDeviceParameters does
        /// that after construction, or base.Copy does it for clones.
        /// </summary>
        public override sealed void InitializeParameterDictionary()
        {
            #region Feature Parameters

            Parameters = new Dictionary<string, Parameter>
            {
                {
                    CctMultiChannelParameters.MinCctValue,
                    new Parameter<int>(CctMultiChannelParameters.MinCctValue, Strings.ResourceTextThirteen,
                        true, 0xFFFF, false)
                    {
                        Unit = FeatureGenericStrings.ViewModel_Kelvin
                    }
                },
                {
                    CctMultiChannelParameters.MaxCctValue,
                    new Parameter<int>(CctMultiChannelParameters.MaxCctValue, Strings.ResourceTextTwelve,
                        true, 0xFFFF, false)
                    {
                        Unit = FeatureGenericStrings.ViewModel_Kelvin
                    }
                },
                {
                    CctMultiChannelParameters.CctValue,
                    new Parameter<int>(CctMultiChannelParameters.CctValue, Strings.ResourceTextTwo,
                        true, 0xFFFF, false)
                    {
                        Unit = FeatureGenericStrings.ViewModel_Kelvin
                    }
                },
                {
                    CctMultiChannelParameters.WarmEfficacy,
                    new Parameter<byte>(CctMultiChannelParameters.WarmEfficacy, Strings.ResourceTextSeventeen,
                        true, 0xFFFF, false)
                },
                {
                    CctMultiChannelParameters.ColdEfficacy,
                    new Parameter<byte>(CctMultiChannelParameters.ColdEfficacy, Strings.ResourceTextFive,
                        true, 0xFFFF, false)
                },
                {
                    CctMultiChannelParameters.NumberOfActiveCurves,
                    new Parameter<int>(CctMultiChannelParameters.NumberOfActiveCurves,
                        Strings.ResourceTextFourteen, true, 0xFFFF, false)
                },
                {
                    CctMultiChannelParameters.CctCurves,
                    new ContainerParameter<CctCurves>(CctMultiChannelParameters.CctCurves,
                        Strings.ResourceTextOne)
                }
            };
            #endregion
        }
        #endregion

        #region private Methods
        /// <summary>
        /// Sets HasEnabled to false, then gives each scalar parameter its Min, Max and Value from
        /// the constants above, and then fills the curve container.
        /// </summary>
        private void SetDeviceParameters()
        {
            #region Enabled

            HasEnabled = false;

            #endregion

            #region CctMultiChannel Parameters

            MinCctValue.Min = MINCCTVALUE_MIN;
            MinCctValue.Max = MINCCTVALUE_MAX;
            MinCctValue.Value = MINCCTVALUE_VALUE;

            MaxCctValue.Min = MAXCCTVALUE_MIN;
            MaxCctValue.Max = MAXCCTVALUE_MAX;
            MaxCctValue.Value = MAXCCTVALUE_VALUE;

            CctValue.Min = CCTVALUE_MIN;
            CctValue.Max = CCTVALUE_MAX;
            CctValue.Value = CCTVALUE_VALUE;

            WarmEfficacy.Min = WARMEFFICACY_MIN;
            WarmEfficacy.Max = WARMEFFICACY_MAX;
            WarmEfficacy.Value = WARMEFFICACY_VALUE;

            ColdEfficacy.Min = COLDEFFICACY_MIN;
            ColdEfficacy.Max = COLDEFFICACY_MAX;
            ColdEfficacy.Value = COLDEFFICACY_VALUE;

            NumberOfActiveCurves.Min = MIN_NUMBER_CHANNELS_SUPPORTED;
            NumberOfActiveCurves.Max = MAX_NUMBER_CHANNELS_SUPPORTED;
            // One curve is active by default; the user can raise the count up to
            // MAX_NUMBER_CHANNELS_SUPPORTED.
            NumberOfActiveCurves.Value = DEFAULT_MAX_NUMBER_ACTIVE_CHANNELS;

            // All ten entries are created no matter how many curves are active, so raising
            // NumberOfActiveCurves never needs new entries. The loop appends, so it relies on
            // running once on a freshly built dictionary.
            for
            (
                int channelIndex = 0;
                channelIndex < MAX_NUMBER_CHANNELS_SUPPORTED;
                channelIndex++
            )
            {
                // The nested object initializers set Min, Max and Value on the sub-parameter
                // objects that each new CctCurves instance already holds; they do not replace
                // those objects.
                CctCurves.Parameters.Add(new CctCurves
                {
                    CctCurveValueParameter =
                    {
                        Min = MIN_VALUE_CCT_CURVE,
                        Max = MAX_VALUE_CCT_CURVE,
                        Value = VALUE_CCT_CURVE
                    },
                    WarmPercentageParameter =
                    {
                        Min = MIN_WARM_PERCENTAGE_VALUE,
                        Max = MAX_WARM_PERCENTAGE_VALUE,
                        Value = DEFAULT_WARM_PERCENTAGE_VALUE
                    },
                    ColdPercentageParameter =
                    {
                        Min = MIN_COLD_PERCENTAGE_VALUE,
                        Max = MAX_COLD_PERCENTAGE_VALUE,
                        Value = DEFAULT_COLD_PERCENTAGE_VALUE
                    }
                });
            }
            #endregion
        }
        #endregion
    }
}
