/*
 * Holds a multi-channel feature's settings, mostly in a parameter dictionary: a ranged
 * active-channel count and a container of channel entries, plus two sum bounds kept as plain
 * properties. The public constructor builds the dictionary, seeds defaults and one channel entry
 * per allowed channel, then wires the validation and correction delegates. Clone goes through a
 * private copy constructor that rebuilds the dictionary before copying values into it, because the
 * typed accessors read from that dictionary on every call. Serialize nests the enabled flag and
 * every dictionary parameter under one item named after the readable name.
 */
using System;
using System.Collections.Generic;
using FeatureGenerics.ViewModel;
using FeatureGenerics.Validator;
using FeatureAocDualChannel;

namespace FeatureAocMultiChannel
{
    public class AocMultiChannelViewModelData : FeatureViewModel
    {
        private const int MIN_NUMBER_CHANNELS_SUPPORTED = 1;
        /// <summary>
        /// Upper bound for the active-channel count; Initialize also adds this many channel
        /// entries, so six entries exist after construction.
        /// </summary>
        private const int MAX_NUMBER_CHANNELS_SUPPORTED = 6;
        private const int DEFAULT_MAX_NUMBER_ACTIVE_CHANNELS = 2;
        private const int DEFAULT_SUM_MIN_VALUE = 150;
        private const int DEFAULT_SUM_MAX_VALUE = 2000;
        private const int DEFAULT_MIN_VALUE = 150;
        private const int DEFAULT_MAX_VALUE = 2000;
        private const bool DEFAULT_FEATURE_ENABLED = true;

        #region Constructors

        public AocMultiChannelViewModelData(
            string featureId,
            string readableName,
            int featureVersion = 1,
            int? featureIdExtension = null) : base(
                featureId,
                readableName,
                featureVersion,
                featureIdExtension)
        {
            // Must run before Initialize, since NumberOfActiveChannels and Currents look up their
            // objects in Parameters and would find no entries without it.
            InitializeParameterDictionary();

            #region Local Methods

            #region Initialize

            void Initialize()
            {
                FeatureEnabled = true;

                NumberOfActiveChannels.Min = MIN_NUMBER_CHANNELS_SUPPORTED;
                NumberOfActiveChannels.Max = MAX_NUMBER_CHANNELS_SUPPORTED;
                // The default of 2 lies inside the range just set, 1 to 6.
                NumberOfActiveChannels.Value = DEFAULT_MAX_NUMBER_ACTIVE_CHANNELS;
                SumMinValue = 150;
                SumMaxValue = 2000;

                // The bound is Max (6), not Value (2), so six entries are created whatever the
                // active count is, each built with the arguments 150, 2000 and 150.
                for (int i = 0; i < NumberOfActiveChannels.Max; ++i)
                {
                    Currents.Parameters.Add(new AocChannel(150, 2000, 150));
                }
            }

            #endregion

            #region InitializeValidatorDelegates

            void InitializeValidatorDelegates()
            {
                ValidateModelDelegate = AocChannelRules.ValidateChannels;
                CorrectModelDelegate = AocChannelRules.NormalizeChannels;
            }

            #endregion
            #endregion
            #region Execution

            Initialize();
            InitializeValidatorDelegates();

            #endregion
        }

        /// <summary>
        /// Used only by Clone; it builds a new instance with the same identity fields and then
        /// copies the source's values.
        /// </summary>
        private AocMultiChannelViewModelData(AocMultiChannelViewModelData model) :
            base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            #region Local Methods

            #region Cloneables

            void Cloneables(AocMultiChannelViewModelData model)
            {
                // mapping setter of ViewModel
                NumberOfActiveChannels.Copy(model.NumberOfActiveChannels);
                Currents.Copy(model.Currents);
                SumMaxValue = model.SumMaxValue;
                SumMinValue = model.SumMinValue;

                // mapping setter of Feature ViewModel
                base.Copy(model);

            }
            #endregion

            #region InitializeValidatorDelegates

            void InitializeValidatorDelegates()
            {
                ValidateModelDelegate = AocChannelRules.ValidateChannels;
                CorrectModelDelegate = AocChannelRules.NormalizeChannels;
            }

            #endregion
            #endregion
            #region Execution

            // The dictionary is rebuilt first so the Copy calls in Cloneables have fresh parameter
            // objects to write into, rather than sharing the source's objects.
            InitializeParameterDictionary();
            InitializeValidatorDelegates();
            Cloneables(model);

            #endregion
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The sum bounds live outside Parameters, so Serialize does not emit them; Copy and both
        /// equality methods handle them explicitly.
        /// </summary>
        public int SumMaxValue { get; set; }
        public int SumMinValue { get; set; }
        /// <summary>
        /// MaximumValue is mapped to property Max in AocMultiChannelParameters.NumberOfActiveChannels.
        /// </summary>
        public int MaxNumberOfChannels { get { return NumberOfActiveChannels.Max; } set { NumberOfActiveChannels.Max = value; } }
        /// <summary>
        /// MinimumValue is mapped to property Min in AocMultiChannelParameters.NumberOfActiveChannels. 
        /// </summary>
        public int MinNumberOfChannels { get { return NumberOfActiveChannels.Min; } set { NumberOfActiveChannels.Min = value; } }
        public bool EnableHide { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns a list with a single top-level item whose children are the enabled flag as text,
        /// then each parameter's own serialized form in dictionary order.
        /// </summary>
        public override List<SerializedFeatureItemData> Serialize()
        {
            #region Execution

            var parameterItem = default(SerializedFeatureItemData);
            var items = new List<SerializedFeatureItemData>();

            parameterItem = new SerializedFeatureItemData(ReadableName, "", "", null);

            parameterItem.ItemValues.Add(
                new SerializedFeatureItemData(Utility.FeatureSet.AocMultiChannel.Enabled, FeatureEnabled.ToString(), string.Empty, null));

            foreach (var p in Parameters)
            {
                parameterItem.ItemValues.Add(p.Value.Serialize());
            }

            items.Add(parameterItem);

            return items;

            #endregion
        }

        public override object Clone()
        {
            return new AocMultiChannelViewModelData(this);
        }

        /// <summary>
        /// Any other type gives false; HasEnabled and FeatureVersion must match, the sum bounds
        /// count only when compareConfiguration is set, and the rest goes to the base parameter
        /// comparison.
        /// </summary>
        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            #region Local Assignment

            var model = other as AocMultiChannelViewModelData;

            #endregion
            #region Execution

            if (model == null)
                return false;

            bool equal = (HasEnabled == model.HasEnabled) && (FeatureVersion == model.FeatureVersion);
            // This early exit skips the HasEnabled and version check, so two disabled models with
            // versions 1 and 2 still compare equal when compareEnable is set.
            if (compareEnable && !FeatureEnabled && !model.FeatureEnabled)
                return true;

            if (compareConfiguration)
            {
                equal = equal && (SumMaxValue == model.SumMaxValue);
                equal = equal && (SumMinValue == model.SumMinValue);
            }

            if (!equal)
                return false;

            return base.EqualsWithParams(model, compareEnable, compareConfiguration);

            #endregion
        }

        /// <summary>
        /// The direct cast throws InvalidCastException for any other FeatureViewModel type, and a
        /// null model fails on the first property read.
        /// </summary>
        public override void Copy(FeatureViewModel model)
        {
            #region Local Methods

            #region Cloneables

            void CloneTheMap(AocMultiChannelViewModelData model)
            {
                var d = default(AocMultiChannelViewModelData);

                d = model;

                SumMaxValue = d.SumMaxValue;
                SumMinValue = d.SumMinValue;

                base.Copy(model);

                // Raised only after the sum bounds and the base values are all set, so listeners
                // see the finished state.
                InvokeViewModelChanged(false);
            }

            #endregion
            #endregion
            #region Execution

            CloneTheMap((AocMultiChannelViewModelData)model);

            #endregion
        }

        /// <summary>
        /// Compares the active count's Value, both sum bounds and the channel container; unlike
        /// EqualsViewModelFromDevice it ignores the enabled flag, the version and the count's Min
        /// and Max.
        /// </summary>
        public override bool ExtendedEquals(FeatureViewModel other)
        {
            #region Local Assignment

            var model = other as AocMultiChannelViewModelData;

            #endregion
            #region Execution

            if (model == null)
                return false;

            var result = true;

            result &= NumberOfActiveChannels.Value == model.NumberOfActiveChannels.Value;
            result &= SumMaxValue == model.SumMaxValue;
            result &= SumMinValue == model.SumMinValue;
            result &= Currents.Equals(model.Currents);

            return result;

            #endregion
        }

        /// <summary>
        /// Assigns a new dictionary, so any earlier parameter objects and their values are dropped;
        /// both constructors call it before using the typed accessors.
        /// </summary>
        public sealed override void InitializeParameterDictionary()
        {
            #region Execution

            Parameters = new Dictionary<string, Parameter>()
            {
                { AocMultiChannelParameters.NumberOfActiveChannels, new Parameter<int>(AocMultiChannelParameters.NumberOfActiveChannels,
                    "", true, ushort.MaxValue, false)},

                { AocMultiChannelParameters.AocChannels, new ContainerParameter<AocChannel>(AocMultiChannelParameters.AocChannels, "")},
            };

            #endregion
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The lookup and cast happen on each read, so after the dictionary is replaced this
        /// returns the new object; a missing key or a different parameter type throws.
        /// </summary>
        public Parameter<int> NumberOfActiveChannels
        {
            get
            {
                return (Parameter<int>)Parameters[AocMultiChannelParameters.NumberOfActiveChannels];
            }
        }

        public ContainerParameter<AocChannel> Currents
        {
            get
            {
                return (ContainerParameter<AocChannel>)Parameters[AocMultiChannelParameters.AocChannels];
            }
        }

        #endregion
    }
}
