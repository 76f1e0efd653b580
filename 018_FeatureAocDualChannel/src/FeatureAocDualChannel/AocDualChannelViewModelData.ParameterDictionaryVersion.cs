/*
 * Holds the settings of a feature with up to two current channels: the number of active channels,
 * a list of channels and limits on their sum. Both parameters live in the Parameters dictionary
 * built by InitializeParameterDictionary, and the typed properties read them back from it, so that
 * dictionary must exist before any of them is used. The public constructor fills in defaults
 * through DbSetDefault, while Clone goes through the private copy constructor. Serialize, the two
 * equality checks and Copy each compare or carry a different subset of the state.
 */
using FeatureGenerics.ViewModel;
using System.Collections.Generic;
using Utility;

namespace FeatureAocDualChannel
{
    public class AocDualChannelViewModelData : FeatureViewModel
    {
        private const int MIN_NUMBER_CHANNELS_SUPPORTED = 1;
        private const int MAX_NUMBER_CHANNELS_SUPPORTED = 2;
        /// <summary>
        /// Follows the supported maximum, so a new model starts with both channels active.
        /// </summary>
        private const int DEFAULT_MAX_NUMBER_ACTIVE_CHANNELS = MAX_NUMBER_CHANNELS_SUPPORTED;
        private const int DEFAULT_SUM_MIN_VALUE = 150;
        private const int DEFAULT_SUM_MAX_VALUE = 2000;
        private const int DEFAULT_MIN_VALUE = 150;
        private const int DEFAULT_MAX_VALUE = 2000;
        private const bool DEFAULT_FEATURE_ENABLED = true;

        public AocDualChannelViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null) : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            // Must run before DbSetDefault, because NumberOfActiveChannels and Currents cast
            // entries out of Parameters and would fail on a dictionary that has not been built
            // yet.
            InitializeParameterDictionary();

            // Both constructors assign this same pair of AocChannelValidator methods, so a clone
            // keeps the same checks as its source.
            ValidateModelDelegate = AocChannelValidator.ValidateActiveChannels;
            CorrectModelDelegate = AocChannelValidator.ValidateChannelSum;

            DbSetDefault();
        }

        private AocDualChannelViewModelData(AocDualChannelViewModelData model) : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            // A fresh dictionary gives an empty channel container, so the channels come only from
            // the source's Currents and not from DbSetDefault.
            InitializeParameterDictionary();

            Currents.Copy(model.Currents);

            NumberOfActiveChannels.Copy(model.NumberOfActiveChannels);

            ValidateModelDelegate = AocChannelValidator.ValidateActiveChannels;
            CorrectModelDelegate = AocChannelValidator.ValidateChannelSum;

            SumMaxValue = model.SumMaxValue;
            // Calls the base Copy directly rather than the override, so building a clone raises no
            // InvokeViewModelChanged notification.
            base.Copy(model);
            SumMinValue = model.SumMinValue;
        }

        public int SumMaxValue { get; set; }

        public int SumMinValue { get; set; }

        /// <summary>
        /// Has no storage of its own and maps onto the Max of the NumberOfActiveChannels parameter,
        /// so setting either one changes both.
        /// </summary>
        public int MaxNumberOfChannels
        {
            get
            {
                return NumberOfActiveChannels.Max;
            }
            set
            {
                NumberOfActiveChannels.Max = value;
            }
        }

        /// <summary>
        /// Maps onto NumberOfActiveChannels.Min in the same way as MaxNumberOfChannels does onto
        /// Max.
        /// </summary>
        public int MinNumberOfChannels
        {
            get
            {
                return NumberOfActiveChannels.Min;
            }
            set
            {
                NumberOfActiveChannels.Min = value;
            }
        }

        public bool EnableHide { get; set; }

        public Parameter<int> NumberOfActiveChannels
        {
            get { return (Parameter<int>)Parameters[AocDualChannelParameters.NumberOfActiveChannels]; }
        }

        public ContainerParameter<AocChannel> Currents
        {
            get { return (ContainerParameter<AocChannel>)Parameters[AocDualChannelParameters.AocChannels]; }
        }

        #region Overrides

        /// <summary>
        /// Builds a single item named after ReadableName, with the Enabled entry first and then one
        /// serialized entry per parameter in dictionary order. SumMinValue, SumMaxValue and
        /// EnableHide do not appear in the output.
        /// </summary>
        public override List<SerializedFeatureItemData> Serialize()
        {
            List<SerializedFeatureItemData> ret = new List<SerializedFeatureItemData>();

            SerializedFeatureItemData deviceFeatureSettings = new SerializedFeatureItemData(this.ReadableName, "", "");

            // Feature Enabled logic
            deviceFeatureSettings.ItemValues.Add(new SerializedFeatureItemData(FeatureSet.AocDualChannel.Enabled, FeatureEnabled.ToString(), ""));

            foreach (var parameter in Parameters)
            {
                deviceFeatureSettings.ItemValues.Add(parameter.Value.Serialize());
            }

            ret.Add(deviceFeatureSettings);

            return ret;
        }

        public override object Clone()
        {
            return new AocDualChannelViewModelData(this);
        }

        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            // A model of another feature type becomes null here, and the method then reports the
            // two as unequal.
            AocDualChannelViewModelData otherAsInPutLayoutFeatureViewModel = other as AocDualChannelViewModelData;

            // First check if different referenced.
            if (otherAsInPutLayoutFeatureViewModel == null)
            {
                return false;
            }

            bool returnValue = (HasEnabled == otherAsInPutLayoutFeatureViewModel.HasEnabled &&
                                FeatureVersion == otherAsInPutLayoutFeatureViewModel.FeatureVersion);

            if (compareEnable == true)
            {
                if ((FeatureEnabled != otherAsInPutLayoutFeatureViewModel.FeatureEnabled))
                {
                    return false;
                }
            }

            // Sum limits are compared only when compareConfiguration is true; with false, only the
            // parameters decide the result.
            if (compareConfiguration == true)
            {
                returnValue &= (SumMaxValue == otherAsInPutLayoutFeatureViewModel.SumMaxValue);
                returnValue &= (SumMinValue == otherAsInPutLayoutFeatureViewModel.SumMinValue);

                if (returnValue == false)
                {
                    return false;
                }
            }

            // Once the enable and sum-limit checks pass, the parameters decide the result, with
            // the same two flags passed on.
            return EqualsWithParams(otherAsInPutLayoutFeatureViewModel, compareEnable, compareConfiguration);
        }

        public override void Copy(FeatureViewModel model)
        {
            // A direct cast, so a model of another type throws InvalidCastException instead of
            // being ignored.
            AocDualChannelViewModelData fvm = (AocDualChannelViewModelData)model;

            SumMaxValue = fvm.SumMaxValue;
            SumMinValue = fvm.SumMinValue;

            base.Copy(model);

            // Notify FVM to update
            InvokeViewModelChanged(true);
        }

        /// <summary>
        /// Compares the active channel count, both sum limits and the channel list, but not the
        /// enabled state or the feature version.
        /// </summary>
        public override bool ExtendedEquals(FeatureViewModel other)
        {
            AocDualChannelViewModelData inputEnableOtherValidated = other as AocDualChannelViewModelData;

            // First check if different referenced.
            if (inputEnableOtherValidated == null)
            {
                return false;
            }

            bool returnValue = (NumberOfActiveChannels.Value == inputEnableOtherValidated.NumberOfActiveChannels.Value);
            returnValue &= (SumMinValue == inputEnableOtherValidated.SumMinValue);
            returnValue &= (SumMaxValue == inputEnableOtherValidated.SumMaxValue);
            returnValue &= (Currents.Equals(inputEnableOtherValidated.Currents));

            return returnValue;
        }

        /// <summary>
        /// Sealed because the constructors call it. It replaces the whole dictionary, so any
        /// earlier parameter objects and their values are lost.
        /// </summary>
        public sealed override void InitializeParameterDictionary()
        {
            Parameters = new Dictionary<string, Parameter>()
            {
                {AocDualChannelParameters.NumberOfActiveChannels, new Parameter<int>(
                    AocDualChannelParameters.NumberOfActiveChannels,
                    "",
                    DEFAULT_FEATURE_ENABLED,
                    DEFAULT_MAX_NUMBER_ACTIVE_CHANNELS,
                    true)
                },

                {AocDualChannelParameters.AocChannels, new ContainerParameter<AocChannel>(
                    AocDualChannelParameters.AocChannels,
                    "")
                }
            };
        }

        #endregion Overrides

        #region Additional Methods

        /// <summary>
        /// Only called once from the public constructor, right after the dictionary is built.
        /// Calling it again would append two more channels, because it adds to Currents without
        /// clearing it.
        /// </summary>
        private void DbSetDefault()
        {
            FeatureEnabled = DEFAULT_FEATURE_ENABLED;
            SumMaxValue = DEFAULT_SUM_MAX_VALUE;
            // The count starts at its maximum of 2, with 1 as its lower bound.
            NumberOfActiveChannels.Value = DEFAULT_MAX_NUMBER_ACTIVE_CHANNELS;
            NumberOfActiveChannels.Max = DEFAULT_MAX_NUMBER_ACTIVE_CHANNELS;
            NumberOfActiveChannels.Min = MIN_NUMBER_CHANNELS_SUPPORTED;
            SumMinValue = DEFAULT_SUM_MIN_VALUE;

            int x = MAX_NUMBER_CHANNELS_SUPPORTED;

            // Counts x from 2 down to 1, so the loop runs twice and adds two channels. Each
            // channel is built with 150, 2000 and 150.
            while (x >= MIN_NUMBER_CHANNELS_SUPPORTED)
            {
                Currents.Parameters.Add(new AocChannel(DEFAULT_MIN_VALUE, DEFAULT_MAX_VALUE, DEFAULT_MIN_VALUE));
                x--;
            }
        }

        #endregion Additional Methods
    }
}
