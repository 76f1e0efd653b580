/*
 * Holds the editable settings of a UART control feature as named parameters in the inherited
 * Parameters dictionary, and typed accessors cast those entries back to their concrete types. The
 * public constructor builds the dictionary first and then sets bounds and defaults from
 * ConfigValues and resource strings. It also creates one UARTChannels container per configured
 * channel, up to six. Each UARTChannels groups five child parameters under resource-string keys
 * and re-raises any child change as its own event. It combines its children for validity,
 * clipping, validation, serialization, copying and equality. Both constructors hand whole-model
 * validation and normalization to UARTModelValidator through the base-class delegates.
 */
using FeatureGenerics.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using static Utility.FeatureSet;

namespace FeatureUARTControlInterface
{
    /// <summary>
    /// Keeps no instance fields of its own beyond constants; every property below reads or writes
    /// through the inherited Parameters dictionary.
    /// </summary>
    public class UARTViewModelData : FeatureViewModel
    {
        /// <summary>
        /// Lower bound given to NumberOfActiveChannels in InitializeParameterValues.
        /// </summary>
        private const int MIN_NUMBER_CHANNELS_SUPPORTED = 1;
        private const int MAX_NUMBER_CHANNELS_SUPPORTED = 6;
        private const int DEFAULT_MAX_NUMBER_ACTIVE_CHANNELS = 2;
        /// <summary>
        /// Used as the minimum of both levels and of the channel address in every channel created
        /// by InitializeParameterValues.
        /// </summary>
        private const int DEFAULT_MIN_VALUE = 0;
        private const int DEFAULT_MAX_VALUE = 100;
        private const int CHANNEL_ADDRESS_MAX_VALUE = 65535;

        /// <summary>Power-on level of a channel: Last (the MASK value 255) is stored when the level is left as is.</summary>
        public enum UARTPowerOnLevel { DoNothing = 0, Last = 0xFF }

        /// <summary>Failure level of a channel: LeaveAsIs (the MASK value 255) is stored when the level is left as is.</summary>
        public enum UARTFailureMode { DoNothing = 0, LeaveAsIs = 0xFF }

        /// <summary>
        /// Builds a model with default bounds and values, and starts with HasEnabled set to false.
        /// </summary>
        public UARTViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
                                : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            HasEnabled = false;
            // Order matters: every typed accessor used by InitializeParameterValues indexes
            // Parameters, so the dictionary must be filled first or the lookups would throw
            // KeyNotFoundException.
            InitializeParameterDictionary();
            InitializeParameterValues();
            ValidateModelDelegate = UARTModelValidator.ValidateModel;
            CorrectModelDelegate = UARTModelValidator.NormalizeModel;
        }

        /// <summary>
        /// Used by Clone. It builds its own new parameter dictionary, so the clone does not hold
        /// the source's Parameter objects, and then passes the source to base.Copy.
        /// InitializeParameterValues is skipped, so the bounds and channel entries that method sets
        /// are not applied by this constructor.
        /// </summary>
        private UARTViewModelData(UARTViewModelData model)
            : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            ValidateModelDelegate = UARTModelValidator.ValidateModel;
            CorrectModelDelegate = UARTModelValidator.NormalizeModel;
            InitializeParameterDictionary();
            // Calls base.Copy rather than this.Copy, so neither the type check nor the
            // ViewModelChanged event of the override runs during construction.
            base.Copy(model);
        }

        /// <summary>
        /// Forwards straight to the bounds of NumberOfActiveChannels, so it changes the same
        /// Parameter object that the dictionary holds; MinNumberOfChannels below does the same for
        /// the lower bound.
        /// </summary>
        public int MaxNumberOfChannels
        {
            get { return NumberOfActiveChannels.Max;  }
            set { NumberOfActiveChannels.Max = value; }
        }

        public int MinNumberOfChannels
        {
            get { return NumberOfActiveChannels.Min;  }
            set { NumberOfActiveChannels.Min = value; }
        }

        //Parameters :
        public Parameter<int> NumberOfActiveChannels => (Parameter<int>)Parameters[UART.NumberOfActiveChannels];
        /// <summary>
        /// Each accessor looks up its entry by UART key on every access and casts it. The cast type
        /// must match the one created in InitializeParameterDictionary, or the getter throws
        /// InvalidCastException.
        /// </summary>
        public Parameter<int> ControlProtocol        => (Parameter<int>)Parameters[UART.ControlProtocol];
        public Parameter<int> UniDirectionalModbus   => (Parameter<int>)Parameters[UART.UniDirectionalModbus];
        public Parameter<int> BidirectionalModbus    => (Parameter<int>)Parameters[UART.BidirectionalModbus];
        public Parameter<int> DALIOverUART           => (Parameter<int>)Parameters[UART.DALIOverUART];
        public Parameter<string> FailureDetectionTimeout  => (Parameter<string>)Parameters[UART.FailureDetectionTimeout];
        public Parameter<string> SlaveAddress             => (Parameter<string>)Parameters[UART.SlaveAddress];
        /// <summary>
        /// There is one container per channel slot, six in all. InitializeParameterValues adds a
        /// UARTChannels to a slot only when the slot index is below ConfigValues.mg(7).
        /// </summary>
        public ContainerParameter<UARTChannels> ChannelOneSettings    => (ContainerParameter<UARTChannels>)Parameters[UART.ChannelOneSettings];
        public ContainerParameter<UARTChannels> ChannelTwoSettings    => (ContainerParameter<UARTChannels>)Parameters[UART.ChannelTwoSettings];
        public ContainerParameter<UARTChannels> ChannelThreeSettings  => (ContainerParameter<UARTChannels>)Parameters[UART.ChannelThreeSettings];
        public ContainerParameter<UARTChannels> ChannelFourSettings   => (ContainerParameter<UARTChannels>)Parameters[UART.ChannelFourSettings];
        public ContainerParameter<UARTChannels> ChannelFiveSettings   => (ContainerParameter<UARTChannels>)Parameters[UART.ChannelFiveSettings];
        public ContainerParameter<UARTChannels> ChannelSixSettings    => (ContainerParameter<UARTChannels>)Parameters[UART.ChannelSixSettings];

        public override object Clone()
        {
            return new UARTViewModelData(this);
        }

        public override void Copy(FeatureViewModel model)
        {
            // The as-cast yields null both for a null argument and for any other FeatureViewModel
            // type, so both cases throw ArgumentException with the message from resource string
            // 11106.
            var uartmodel = model as UARTViewModelData;
            if (uartmodel == null)
            {
                throw new ArgumentException(ResourceStrings.LookupString(11106));
            }

            base.Copy(model);
            // Listeners are notified only after base.Copy has run, so they see the copied values.
            this.InvokeViewModelChanged(false);
        }

        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            // Unlike Copy, this returns false instead of throwing for null or non-UART input;
            // otherwise EqualsWithParams does the comparison with both flags.
            var otherModel = other as UARTViewModelData;

            if (otherModel == null)
                return false;

            return EqualsWithParams(otherModel, compareEnable, compareConfiguration);
        }

        /// <summary>
        /// Both constructors call this. Each call replaces Parameters with a new dictionary, so any
        /// earlier entries and their values are dropped, and being sealed, no subclass can change
        /// what the constructors build.
        /// </summary>
        public sealed override void InitializeParameterDictionary()
        {
            // Thirteen entries: seven scalar parameters and six channel containers that start
            // empty. FailureDetectionTimeout and SlaveAddress are string-typed, so their bounds
            // and defaults come from resource strings.
            Parameters = new Dictionary<string, FeatureGenerics.ViewModel.Parameter>()
            {
                { UART.NumberOfActiveChannels,   new Parameter<int>(UART.NumberOfActiveChannels, "", true, (ulong)ConfigValues.mg(15), false) },
                { UART.ControlProtocol,          new Parameter<int>(UART.ControlProtocol, "", true, (ulong)ConfigValues.mg(15), false) },
                { UART.UniDirectionalModbus,     new Parameter<int>(UART.UniDirectionalModbus, "", true, (ulong)ConfigValues.mg(15), false) },
                { UART.BidirectionalModbus,      new Parameter<int>(UART.BidirectionalModbus, "", true, (ulong)ConfigValues.mg(15), false) },
                { UART.DALIOverUART,             new Parameter<int>(UART.DALIOverUART, "", true, (ulong)ConfigValues.mg(15), false) },
                { UART.FailureDetectionTimeout,  new Parameter<string>(UART.FailureDetectionTimeout, "", true, (ulong)ConfigValues.mg(15), false) },
                { UART.SlaveAddress,             new Parameter<string>(UART.SlaveAddress, "", true, (ulong)ConfigValues.mg(15), false) },
                { UART.ChannelOneSettings,       new ContainerParameter<UARTChannels>(UART.ChannelOneSettings, "") },
                { UART.ChannelTwoSettings,       new ContainerParameter<UARTChannels>(UART.ChannelTwoSettings, "") },
                { UART.ChannelThreeSettings,     new ContainerParameter<UARTChannels>(UART.ChannelThreeSettings, "") },
                { UART.ChannelFourSettings,      new ContainerParameter<UARTChannels>(UART.ChannelFourSettings, "") },
                { UART.ChannelFiveSettings,      new ContainerParameter<UARTChannels>(UART.ChannelFiveSettings, "") },
                { UART.ChannelSixSettings,       new ContainerParameter<UARTChannels>(UART.ChannelSixSettings, "") }
            };
        }

        /// <summary>
        /// Called only by the public constructor, after InitializeParameterDictionary.
        /// </summary>
        private void InitializeParameterValues()
        {
            // The active channel count runs from 1 up to ConfigValues.mg(7), the same value that
            // bounds the channel loop below, and ConfigValues.mg(3) is its default.
            NumberOfActiveChannels.Min = MIN_NUMBER_CHANNELS_SUPPORTED;
            NumberOfActiveChannels.Max = ConfigValues.mg(7);
            NumberOfActiveChannels.Value = ConfigValues.mg(3);

            // The protocol selector ranges from 0 to ConfigValues.mg(3).
            ControlProtocol.Max = ConfigValues.mg(3);
            ControlProtocol.Min = 0;

            // The three protocol flags get only a maximum of 1 here; their minimum and value are
            // not set by this method.
            UniDirectionalModbus.Max = 1;

            BidirectionalModbus.Max = 1;

            DALIOverUART.Max = 1;

            // The timeout and slave address take their bounds and default from resource lookups.
            // Both default to their minimum, since the same resource string 11080 is used for Min
            // and Value.
            FailureDetectionTimeout.Max = ResourceStrings.LookupString(11094);
            FailureDetectionTimeout.Min = ResourceStrings.LookupString(11080);
            FailureDetectionTimeout.Value = ResourceStrings.LookupString(11080);

            SlaveAddress.Max = ResourceStrings.LookupString(11090);
            SlaveAddress.Min = ResourceStrings.LookupString(11080);
            SlaveAddress.Value = ResourceStrings.LookupString(11080);

            //Adding Parameters of the channels:
            for (int i = 0; i < ConfigValues.mg(7); i++)
            {
                // Index i fills channel slot i + 1, and indices from 6 upward match no case and
                // add nothing. If ConfigValues.mg(7) returned 2, for example, only slots one and
                // two would get a UARTChannels and the other four containers would stay empty.
                // Each channel's level range runs from DEFAULT_MIN_VALUE to ConfigValues.mg(12),
                // both levels start at that maximum, and each slot takes its address from its own
                // ConfigValues entry.
                switch(i)
                {
                    case 0: ChannelOneSettings.Parameters.Add(new UARTChannels(DEFAULT_MIN_VALUE, ConfigValues.mg(12), ConfigValues.mg(12), ConfigValues.mg(22)));
                        break;
                    case 1: ChannelTwoSettings.Parameters.Add(new UARTChannels(DEFAULT_MIN_VALUE, ConfigValues.mg(12), ConfigValues.mg(12), ConfigValues.mg(23)));
                        break;
                    case 2: ChannelThreeSettings.Parameters.Add(new UARTChannels(DEFAULT_MIN_VALUE, ConfigValues.mg(12), ConfigValues.mg(12), ConfigValues.mg(24)));
                        break;
                    case 3: ChannelFourSettings.Parameters.Add(new UARTChannels(DEFAULT_MIN_VALUE, ConfigValues.mg(12), ConfigValues.mg(12), ConfigValues.mg(19)));
                        break;
                    case 4: ChannelFiveSettings.Parameters.Add(new UARTChannels(DEFAULT_MIN_VALUE, ConfigValues.mg(12), ConfigValues.mg(12), ConfigValues.mg(25)));
                        break;
                    case 5: ChannelSixSettings.Parameters.Add(new UARTChannels(DEFAULT_MIN_VALUE, ConfigValues.mg(12), ConfigValues.mg(12), ConfigValues.mg(26)));
                        break;
                }
            }
        }

        //Parameter Container :
        public class UARTChannels : Parameter
        {
            //Parameters of UARTChannels
            private readonly Dictionary<string, Parameter> _parameters = new Dictionary<string, Parameter>();
            /// <summary>
            /// Each child is held both as a typed field for the accessors and in _parameters.
            /// IsValid, Clip, Validate, Serialize, Equals and the listeners iterate _parameters, so
            /// both views must refer to the same objects.
            /// </summary>
            private readonly Parameter<int> _poweronLevel;
            private readonly Parameter<int> _systemFailureLevel;
            private readonly Parameter<int> _channelAddress;
            private readonly Parameter<bool> _poweronLevelDoNothing;
            private readonly Parameter<bool> _systemFailureLevelDoNothing;


            /// <summary>
            /// minValue and maxValue bound both levels, and value is the starting level for both.
            /// channelAddress sets only the address value; the address range runs from minValue to
            /// ConfigValues.mg(15). Dictionary.Add throws ArgumentException if two UARTParameters
            /// keys resolve to the same string.
            /// </summary>
            public UARTChannels(int minValue, int maxValue, int value, int channelAddress) : base(global::FeatureUARTControlInterface.Strings.Channel, "")
            {
                _poweronLevel = new Parameter<int>(UARTParameters.PoweronLevel, "", true, (ulong)ConfigValues.mg(15), false);
                _systemFailureLevel = new Parameter<int>(UARTParameters.SystemFailureLevel, "", true, (ulong)ConfigValues.mg(15), false);
                _channelAddress = new Parameter<int>(UARTParameters.ChannelAddress, "", true, (ulong)ConfigValues.mg(15), false);
                _poweronLevelDoNothing = new Parameter<bool>(UARTParameters.PoweronLevelDoNothing, "", true, (ulong)ConfigValues.mg(15), false);
                _systemFailureLevelDoNothing = new Parameter<bool>(UARTParameters.SystemFailureLevelDoNothing, "", true, (ulong)ConfigValues.mg(15), false);
                _parameters.Add(UARTParameters.PoweronLevel,                  _poweronLevel);
                _parameters.Add(UARTParameters.SystemFailureLevel,            _systemFailureLevel);
                _parameters.Add(UARTParameters.ChannelAddress,                _channelAddress);
                _parameters.Add(UARTParameters.PoweronLevelDoNothing,         _poweronLevelDoNothing);
                _parameters.Add(UARTParameters.SystemFailureLevelDoNothing,   _systemFailureLevelDoNothing);

                _poweronLevel.Min = minValue;
                _poweronLevel.Max = maxValue;
                _poweronLevel.Value = value;

                _systemFailureLevel.Min = minValue;
                _systemFailureLevel.Max = maxValue;
                _systemFailureLevel.Value = value;

                _channelAddress.Min = minValue;
                _channelAddress.Max = ConfigValues.mg(15);
                _channelAddress.Value = channelAddress;

                // The two DoNothing flags only get a maximum of true; their starting value is not
                // set here.
                _poweronLevelDoNothing.Max = true;
                _systemFailureLevelDoNothing.Max = true;
                // Subscribing comes last, after all initial values are set, so the setup
                // assignments above cannot trigger a forwarded change from this container.
                AddListener();

            }

            /// <summary>
            /// Deep copy: each child is cloned, stored under the same key and subscribed. Edits to
            /// the copy therefore raise events on the copy and not on the original. Status and
            /// message are then taken from the source.
            /// </summary>
            public UARTChannels(UARTChannels other) : base(other.Name, other.ReadableName)
            {
                RemoveListener();
                _poweronLevel = (Parameter<int>)other.PoweronLevel.Clone();
                _parameters.Add(UARTParameters.PoweronLevel, _poweronLevel);
                _systemFailureLevel = (Parameter<int>)other.SystemFailureLevel.Clone();
                _parameters.Add(UARTParameters.SystemFailureLevel, _systemFailureLevel);
                _channelAddress = (Parameter<int>)other.ChannelAddress.Clone();
                _parameters.Add(UARTParameters.ChannelAddress, _channelAddress);
                _poweronLevelDoNothing = (Parameter<bool>)other._poweronLevelDoNothing.Clone();
                _parameters.Add(UARTParameters.PoweronLevelDoNothing, _poweronLevelDoNothing);
                _systemFailureLevelDoNothing = (Parameter<bool>)other._systemFailureLevelDoNothing.Clone();
                _parameters.Add(UARTParameters.SystemFailureLevelDoNothing, _systemFailureLevelDoNothing);
                AddListener();
                _status = other.Status;
                _message = other.StatusMessage;
            }

            public Parameter<int> PoweronLevel
            {
                get
                {
                    return _poweronLevel;
                }
            }

            public Parameter<int> SystemFailureLevel
            {
                get
                {
                    return _systemFailureLevel;
                }
            }

            public Parameter<int> ChannelAddress
            {
                get
                {
                    return _channelAddress;
                }
            }

            public Parameter<bool> PoweronLevelDoNothing
            {
                get
                {
                    return _poweronLevelDoNothing;
                }
            }

            public Parameter<bool> SystemFailureLevelDoNothing
            {
                get
                {
                    return _systemFailureLevelDoNothing;
                }
            }

            /// <summary>
            /// True only if every child is valid. All five children are checked with a
            /// non-short-circuit AND, so the check does not stop at the first invalid one.
            /// </summary>
            public override bool IsValid
            {
                get
                {
                    var ret = true;
                    foreach (var child in this._parameters.Values)
                    {
                        ret &= child.IsValid;
                    }
                    return ret;
                }
            }

            public override object Clone()
            {
                return new UARTChannels(this);
            }

            public override void Clip()
            {
                // Children are clipped first, so the combined status and message are computed from
                // their clipped state; GetCombinedStatus writes the message back through ref.
                foreach (var child in _parameters.Values)
                {
                    child.Clip();
                }
                _status = ViewModelUtility.GetCombinedStatus(_parameters.Values.ToList(), ref _message);
            }

            public override void Validate()
            {
                // Same order as Clip: validate each child, then fold their results into this
                // container's status and message.
                foreach (var child in _parameters.Values)
                {
                    child.Validate();
                }
                _status = ViewModelUtility.GetCombinedStatus(_parameters.Values.ToList(), ref _message);
            }

            public override SerializedFeatureItemData Serialize()
            {
                // Produces one item named by ReadableName, whose ItemValues receive one serialized
                // entry per child, five in all.
                var ret = new SerializedFeatureItemData(this.ReadableName, "", "", null);
                foreach (var child in _parameters.Values)
                {
                    ret.ItemValues.Add(child.Serialize());
                }

                return ret;
            }

            public override void Copy(Parameter other)
            {
                // Null and any type other than UARTChannels are ignored without error. Otherwise
                // the five children are copied one by one, and this container's own status and
                // message are left as they were. Each child copy can raise ParameterChanged, which
                // the listeners forward.
                UARTChannels uartModel = other as UARTChannels;
                if (uartModel == null)
                {
                    return;
                }

                this.PoweronLevel.Copy(uartModel.PoweronLevel);
                this.SystemFailureLevel.Copy(uartModel.SystemFailureLevel);
                this.ChannelAddress.Copy(uartModel.ChannelAddress);
                this.PoweronLevelDoNothing.Copy(uartModel.PoweronLevelDoNothing);
                this.SystemFailureLevelDoNothing.Copy(uartModel.SystemFailureLevelDoNothing);
            }

            /// <summary>
            /// Exposed internally so that Equals can reach another instance's children by key.
            /// </summary>
            internal Dictionary<string, Parameter> ParameterMap => _parameters;

            /// <summary>
            /// Returns false for any other type. The result depends on every child parameter,
            /// including the power-on level, the system failure level and the channel address.
            /// </summary>
            public override bool Equals(Parameter other)
            {
                var otherParameter = other as UARTChannels;
                if (otherParameter == null)
                    return false;

                var retVal = true;
                // Each key is looked up in the other container's map; both constructors add the
                // same five UARTParameters keys.
                foreach (var param in _parameters)
                {
                    retVal &= param.Value.Equals(otherParameter.ParameterMap[param.Key]);
                }

                if (!PoweronLevel.Equals(otherParameter.PoweronLevel))
                    return false;

                if (!SystemFailureLevel.Equals(otherParameter.SystemFailureLevel))
                    return false;

                return retVal && ChannelAddress.Equals(otherParameter.ChannelAddress);
            }


            /// <summary>
            /// Any child change is re-raised as this container's own ParameterChanged with
            /// PropertyName.IsSelected; the child's sender and event data are not passed on.
            /// </summary>
            private void ClipAndValidateParameters(object sender, ParameterChangedEventArgs parameterChangedEventArgs)
            {
                InvokeParameterChanged(ParameterChangedEventArgs.PropertyName.IsSelected);
            }

            private void AddListener()
            {
                foreach(Parameter parameter in _parameters.Values)
                {
                    // Each call adds one subscription per child, so every call adds another
                    // forwarding of each child change.
                    parameter.ParameterChanged += new EventHandler<ParameterChangedEventArgs>(this.ClipAndValidateParameters);
                }
            }

            private void RemoveListener()
            {
                foreach (Parameter parameter in _parameters.Values)
                {
                    // Removing with a new delegate instance works because C# delegates compare
                    // equal when their target and method match.
                    parameter.ParameterChanged -= new EventHandler<ParameterChangedEventArgs>(this.ClipAndValidateParameters);
                }
            }
        }

        /// <summary>
        /// Keys for each channel's child map. Each getter repeats the resource lookup on every
        /// access, so every key must resolve to the same distinct string at construction and at
        /// lookup.
        /// </summary>
        public static class UARTParameters
        {
            public static string PoweronLevel               => ResourceStrings.LookupString(11102);
            public static string SystemFailureLevel         => ResourceStrings.LookupString(11041);
            public static string ChannelAddress             => ResourceStrings.LookupString(11070);
            public static string PoweronLevelDoNothing      => ResourceStrings.LookupString(11023);
            public static string SystemFailureLevelDoNothing => ResourceStrings.LookupString(11033);
        }
    }
}
