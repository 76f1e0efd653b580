using FeatureGenerics.ViewModel;
using System;
using System.Collections.Generic;

namespace FeatureDriverAddressing
{
    /// <summary>
    /// View model containing all the Data based settings that are available
    /// </summary>
    /// <seealso cref="FeatureGenerics.ViewModel.FeatureViewModel" />
    public class DriverAddressingViewModelData : FeatureViewModel
    {
        #region Consts
        private const int DISABLED_VALUE = 0;
        #endregion Consts

        #region Ctor
        /// <summary>
        /// Initializes a new instance of the <see cref="DriverAddressingViewModelData" /> class.
        /// </summary>
        /// <param name="featureId">An identifier for this virtual device.</param>
        /// <param name="readableName">The readable name of this ViewModel.</param>
        /// <param name="featureVersion">The feature version.</param>
        /// <param name="featureIdExtension">The optional extension id used for identification.</param>
        public DriverAddressingViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            InitializeParameterDictionary();
            _enabled = true;
            DmxAddress.Max = 512;
            DmxAddress.Min = 1;
            DmxAddress.Value = 1;
            Personality.Max = 255;
            Personality.Min = 1;
            Personality.Value = 1;
            GroupSize.Max = 255;
            GroupSize.Min = DISABLED_VALUE;
            GroupSize.Value = DISABLED_VALUE;
            GroupAddress.Max = 255;
            GroupAddress.Min = DISABLED_VALUE;
            GroupAddress.Value = DISABLED_VALUE;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DriverAddressingViewModelData" /> class.
        /// </summary>
        /// <param name="model">The model to copy.</param>
        private DriverAddressingViewModelData(DriverAddressingViewModelData model)
            : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            InitializeParameterDictionary();
            base.Copy(model);
            HasPersonality = model.HasPersonality;
        }

        #endregion Ctor

        #region Property
        /// <summary>
        /// Gets the DMX address parameter.
        /// </summary>
        public Parameter<int> DmxAddress => (Parameter<int>)Parameters[ParameterKeys.DmxAddressKey];

        /// <summary>
        /// Gets the current personality parameter that indicates which DMX personality is active if a device has multiple personalities.
        /// </summary>
        public Parameter<byte> Personality => (Parameter<byte>)Parameters[ParameterKeys.PersonalityKey];

        /// <summary>
        /// Gets the parameter indicating the universal group size.
        /// </summary>
        public Parameter<int> GroupSize => (Parameter<int>)Parameters[ParameterKeys.GroupSizeKey];

        /// <summary>
        /// Gets the group address.
        /// </summary>
        public Parameter<int> GroupAddress => (Parameter<int>)Parameters[ParameterKeys.GroupAddressKey];

        /// <summary>
        /// Gets the number of dmx personalities a device contains.
        /// </summary>
        public byte NrOfDmxPersonalities
        {
            get
            {
                return Personality.Max;
            }
            set
            {
                Personality.Max = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this driver has a personality or not.
        /// </summary>
        public bool HasPersonality { get; set; }
        #endregion Property

        #region Method
        /// <summary>
        /// Creates a copy of this view model.
        /// This creates a deep copy and the new view model thus does not share any references to objects with the original
        /// eg. if a property is of a reference type and you modify the original the copy will NOT change.
        /// Parameters with the same id will also will copied, eg. their state will now be equal.
        /// </summary>
        /// <returns>A copy of the view model of type FeatureViewModel</returns>
        public override object Clone()
        {
            return new DriverAddressingViewModelData(this);
        }

        /// <summary>
        /// Determines whether the given view model is equal to the instance of this object, this method also compares "non-adjusted" view models
        /// (eg. a view model with some parameters not set to use the DCF file of a device). This is used to determine if the user has changes settings since last
        /// read/write from device, it cannot be used to determine if two view models contains equal device settings, use
        /// <see cref="M:FeatureGenerics.FeatureViewModel.EqualsWithParams(FeatureGenerics.FeatureViewModel,System.Boolean,System.Boolean)" />.
        /// </summary>
        /// <param name="other">Another view model.</param>
        /// <param name="compareEnable">Specifies whether or not to compare enable properties.</param>
        /// <param name="compareConfiguration">Specifies whether or not to compare configuration properties.</param>
        /// <returns>
        ///   <code>true</code>if the two view models are equal; otherwise, <code>false</code>.
        /// </returns>
        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            DriverAddressingViewModelData model = other as DriverAddressingViewModelData;
            if (model is null)
                return false;
            return EqualsWithParams(other, compareEnable, compareConfiguration);
        }

        /// <summary>
        /// Copies the data from the specified view model.
        /// </summary>
        /// <param name="model">The model to be copied from.</param>
        public override void Copy(FeatureViewModel model)
        {
            base.Copy(model);
            InvokeViewModelChanged(DISABLED_VALUE != 0);
        }

        /// <summary>
        /// Initializes the parameter dictionary with all device parameters.
        /// </summary>
        public sealed override void InitializeParameterDictionary()
        {
            Parameters = new Dictionary<string, Parameter>
            {
                { ParameterKeys.DmxAddressKey,    new Parameter<int>(ParameterKeys.DmxAddressKey, Strings.DmxAddressLabel) },
                { ParameterKeys.PersonalityKey,   new Parameter<byte>(ParameterKeys.PersonalityKey, Strings.PersonalityLabel) },
                { ParameterKeys.GroupAddressKey,  new Parameter<int>(ParameterKeys.GroupAddressKey, Strings.GroupAddressLabel) },
                { ParameterKeys.GroupSizeKey,     new Parameter<int>(ParameterKeys.GroupSizeKey, Strings.GroupSizeLabel) },
            };
        }
        #endregion Method

        private static class ParameterKeys
        {
            public static string DmxAddressKey => "DmxAddress";
            public static string PersonalityKey => "Personality";
            public static string GroupSizeKey => "UniversalGroupSize";
            public static string GroupAddressKey => "GroupAddress";
        }
    }
}
