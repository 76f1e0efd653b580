/*
 * Holds the editable state of the FCC RED feature: five byte parameters kept in a dictionary and
 * read through typed accessors, plus test mask ids, test ids, interface names and the channel list
 * for the chosen interface. The public constructor builds the dictionary, then fills ranges and
 * defaults, then attaches the validate and correct delegates. Clone and Copy take over another
 * instance's lists by reference and rebuild the channel list from the source's WirelessInterface
 * value. Once SubscribeEvents has run, a change to WirelessInterface refreshes ChannelList, unless
 * FireEvents is false.
 */
using FeatureGenerics.ViewModel;
using static FeatureGenerics.Validator.ViewModelValidator;
using System.Collections.Generic;
using System;
using static Utility.FeatureSet;

namespace FeatureFccRed
{
    public class FccRedViewModelData : FeatureViewModel
    {
        #region public Membervariables

        /// <summary>
        /// Wireless interface codes (Zigbee and BLE as in FccRedDefaults; UWB is the third bit of
        /// the supported-interfaces field, default 4).
        /// </summary>
        public enum WirelessInterfaces : byte
        {
            Zigbee = FccRedDefaults.INTERFACE_ZIGBEE,
            Ble = FccRedDefaults.INTERFACE_BLE,
            UWB = 2
        }

        /// <summary>
        /// Channel range the validator checks (the Zigbee channels).
        /// </summary>
        public const int MinChannelId = FccRedDefaults.ZIGBEE_CHANNEL_MIN;
        public const int MaxChannelId = FccRedDefaults.ZIGBEE_CHANNEL_MAX;

        /// <summary>
        /// Test ids per mask byte: FrtTestId / 8 selects the mask, FrtTestId % 8 the bit.
        /// </summary>
        public const int MaxFrtTestRelaysToCoverAllTestModes = 8;

        /// <summary>
        /// The dictionary must be built before InitializeDefaults, because every typed accessor
        /// indexes Parameters and would fail on a missing dictionary or key.
        /// </summary>
        internal FccRedViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null) : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            HasEnabled = false;

            InitializeParameterDictionary();

            InitializeDefaults();
          
            // Validation and correction use two different validator methods.
            ValidateModelDelegate = FccRedModelValidator.ValidateModel;

            CorrectModelDelegate = FccRedModelValidator.ValidateFccRedModel;
        }

        #endregion

        #region private Membervariables

        /// <summary>
        /// Backs Clone. It rebuilds its own parameter dictionary and does not call
        /// InitializeDefaults, so parameter values come only from base.Copy.
        /// </summary>
        private FccRedViewModelData(FccRedViewModelData model) : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            ValidateModelDelegate = FccRedModelValidator.ValidateModel;

            // The lists are assigned, not duplicated, so the clone and the source share the same
            // list and dictionary objects.
            WirelessInterfacesList = model.WirelessInterfacesList;

            TestIdList = model.TestIdList;

            InitializeParameterDictionary();

            SupportedWirelessInterfaces = model.SupportedWirelessInterfaces;

            // Uses the source's interface value, because this instance's parameters are still
            // fresh at this point.
            ChannelList = FccRedDefaults.GetInterfaceChannels(model.WirelessInterface.Value);

            CorrectModelDelegate = FccRedModelValidator.ValidateFccRedModel;

            // Runs after InitializeParameterDictionary, so the parameters exist when base.Copy
            // reaches them.
            base.Copy(model);

            SupportedTestMaskIds = model.SupportedTestMaskIds;
        }

        #endregion

        #region public Parameters

        public List<byte> SupportedTestMaskIds { get; set; } = new List<byte>();

        public List<int> TestIdList { get; set; } = new List<int>();

        public Dictionary<int, string> WirelessInterfacesList { get; set; } = FccRedDefaults.WirelessInterfaces;

        public Dictionary<int, string> ChannelList { get; set; } = new Dictionary<int, string>();

        /// <summary>
        /// Each accessor casts the dictionary entry. A missing key throws KeyNotFoundException, and
        /// an entry that is not Parameter&lt;byte&gt; throws InvalidCastException.
        /// </summary>
        public Parameter<byte> FrtExecutionState => (Parameter<byte>)Parameters[FccRed.FRTExecutionState];

        public Parameter<byte> FrtTestId => (Parameter<byte>)Parameters[FccRed.FRTTestId];

        public Parameter<byte> WirelessInterface => (Parameter<byte>)Parameters[FccRed.WirelessInterface];

        public Parameter<byte> Channel => (Parameter<byte>)Parameters[FccRed.Channel];

        public Parameter<byte> LightLevel => (Parameter<byte>)Parameters[FccRed.LightLevel];

        /// <summary>
        /// A bit field indexed by the WirelessInterfaces codes.
        /// </summary>
        public byte SupportedWirelessInterfaces { get; set; }

        #endregion

        #region public Methods

        /// <summary>
        /// Pair each call with UnsubscribeEvents; subscribing twice attaches OnPropertyChanged
        /// twice.
        /// </summary>
        public override void SubscribeEvents()
        {
            base.SubscribeEvents();

            PropertyChanged += OnPropertyChanged;
        }

        public override void UnsubscribeEvents()
        {
            base.UnsubscribeEvents();

            PropertyChanged -= OnPropertyChanged;
        }

        public override object Clone()
        {
            return new FccRedViewModelData(this);
        }

        /// <summary>
        /// A null model also fails the cast and throws. The change notification is raised only
        /// after every field, including the rebuilt ChannelList, has been set.
        /// </summary>
        public override void Copy(FeatureViewModel model)
        {
            var localModel = model as FccRedViewModelData;

            if (localModel == null)
            {
                throw new ArgumentException("FccRedViewModelData.Copy(FeatureViewModel model) :  model is not of type FccRedViewModelData");
            }

            base.Copy(model);

            SupportedTestMaskIds = localModel.SupportedTestMaskIds;

            TestIdList = localModel.TestIdList;

            WirelessInterfacesList = localModel.WirelessInterfacesList;

            SupportedWirelessInterfaces = localModel.SupportedWirelessInterfaces;

            ChannelList = FccRedDefaults.GetInterfaceChannels(localModel.WirelessInterface.Value);

            InvokeViewModelChanged(false);
        }

        /// <summary>
        /// Returns false for null or another model type; otherwise the base parameter comparison
        /// decides.
        /// </summary>
        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            var otherViewModel = other as FccRedViewModelData;

            if (otherViewModel == null)
            {
                return false;
            }

            return base.EqualsWithParams(otherViewModel, compareEnable, compareConfiguration);
        }

        /// <summary>
        /// Sealed so the constructors always call this version. Each call replaces the whole
        /// dictionary, dropping any values set earlier.
        /// </summary>
        public override sealed void InitializeParameterDictionary()
        {
            Parameters = new Dictionary<string, Parameter>
            {
                {
                    FccRed.FRTExecutionState,
                    new Parameter<byte>(FccRed.FRTExecutionState, Strings.LocalizedMessage04, true, 14, false)
                },
                {
                    FccRed.FRTTestId,
                    new Parameter<byte>(FccRed.FRTTestId, Strings.LocalizedMessage05, true, 14, false)
                },
                {
                    FccRed.WirelessInterface,
                    new Parameter<byte>(FccRed.WirelessInterface, Strings.LocalizedMessage17, true, 14, false)
                },
                {
                    FccRed.Channel,
                    new Parameter<byte>(FccRed.Channel, Strings.LocalizedMessage02, true, 14, false)
                },
                {
                    FccRed.LightLevel,
                    new Parameter<byte>(FccRed.LightLevel, Strings.LocalizedMessage08, true, 14, false)
                }
            };
        }

        public void InitializeDefaults()
        {
            FrtExecutionState.Min = 0;

            FrtExecutionState.Max = 1;

            FrtExecutionState.Value = 0;

            FrtTestId.Min = 0;

            // With 8 test ids per mask byte, id 15 maps to mask 15 / 8 = 1, bit 15 % 8 = 7, so
            // this range spans two mask bytes.
            FrtTestId.Max = 15;

            FrtTestId.Value = 0;

            WirelessInterface.Min = 0;

            WirelessInterface.Max = 1;

            WirelessInterface.Value = 0;

            // 4 is binary 100, so only bit 2 is set.
            SupportedWirelessInterfaces = 4;

            Channel.Min = 0;

            Channel.Max = 11;

            // The default channel 9 lies inside the range 0 to 11.
            Channel.Value = 9;

            LightLevel.Min = 0;

            LightLevel.Max = 16;

            LightLevel.Value = 0;
        }

        #endregion

        #region private Methods

        private void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs args)
        {
            // Lets callers change WirelessInterface without ChannelList being recomputed.
            if (FireEvents == false)
            {
                return;
            }

            // The property name is compared with the dictionary key of the WirelessInterface
            // parameter.
            if (args.PropertyName == FccRed.WirelessInterface)
            {
                ChannelList = FccRedDefaults.GetInterfaceChannels(WirelessInterface.Value);
            }
        }
        #endregion
    }
}
