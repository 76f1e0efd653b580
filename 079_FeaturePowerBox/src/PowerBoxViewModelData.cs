/*
 * View model for a power box feature that holds four string parameters (serial number, two
 * commercial designations and software version) in a dictionary keyed by fixed GUID strings. The
 * public constructor builds the dictionary and then resets the feature to disabled with empty
 * values. The private copy constructor builds its own dictionary and copies values from the
 * source, which is how Clone works. Typed properties read entries back from the dictionary, and
 * the device comparison accepts only another instance of this type.
 */
using FeatureGenerics.ViewModel;
using System.Collections.Generic;

namespace FeaturePowerBox
{
    public class PowerBoxViewModelData : FeatureViewModel
    {
        /// <summary>
        /// Each key is used both as the dictionary key and as the id given to its Parameter.
        /// </summary>
        private static class ParameterKeys
        {
            public static string SerialNumberKey => "{7040CAE3-E078-4FE1-A13E-83319D3BE3E8}";
            public static string Designation10NcKey => "{0D642ED0-2F0C-4CF3-948F-B72E02B77476}";
            public static string DesignationLlcKey => "{09B8A5EE-8C64-45A1-A294-2C76E0F6167A}";
            public static string SwVersionKey => "{605E021F-8CFD-4D9A-A36A-15F3100B1C8D}";
        }

        public PowerBoxViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            // This must come first, because the defaults are set through properties that index
            // Parameters.
            InitializeParameterDictionary();

            InitializeDefaultValues();
        }

        private PowerBoxViewModelData(PowerBoxViewModelData model) : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            InitializeParameterDictionary();
            // Because the dictionary is rebuilt first, the clone gets its own Parameter objects.
            // Calling base.Copy rather than the override means no change notification fires while
            // cloning.
            base.Copy(model);
        }

        private void InitializeDefaultValues()
        {
            HasEnabled = false;

            SerialNumber.Value = string.Empty;
            CommercialDesignation10Nc.Value = string.Empty;
            CommercialDesignationLlc.Value = string.Empty;
            SwVersion.Value = string.Empty;
        }

        #region FeatureViewModel members
        public override object Clone()
        {
            return new PowerBoxViewModelData(this);
        }

        public override void Copy(FeatureViewModel model)
        {
            base.Copy(model);

            InvokeViewModelChanged(false);
        }

        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            // The type test also returns false when other is null.
            if (!(other is PowerBoxViewModelData))
            {
                return false;
            }

            return base.EqualsWithParams(other, compareEnable, compareConfiguration);
        }

        /// <summary>
        /// Sealed because both constructors call it, so derived types cannot change what runs
        /// during construction.
        /// </summary>
        public sealed override void InitializeParameterDictionary()
        {
            Parameters = new Dictionary<string, Parameter>()
            {
                { ParameterKeys.SerialNumberKey,      new Parameter<string>(ParameterKeys.SerialNumberKey,      Strings.SerialNumberText,      true) },
                { ParameterKeys.Designation10NcKey,   new Parameter<string>(ParameterKeys.Designation10NcKey,   Strings.Designation10NcText,   true) },
                { ParameterKeys.DesignationLlcKey,    new Parameter<string>(ParameterKeys.DesignationLlcKey,    Strings.DesignationLlcText,    true) },
                { ParameterKeys.SwVersionKey,         new Parameter<string>(ParameterKeys.SwVersionKey,         Strings.SwVersionText,         true) }
            };

        }
        #endregion

        /// <summary>
        /// Each access looks up and casts the entry, so a key missing from the dictionary throws
        /// KeyNotFoundException.
        /// </summary>
        public Parameter<string> SerialNumber => (Parameter<string>)Parameters[ParameterKeys.SerialNumberKey];
        public Parameter<string> CommercialDesignation10Nc => (Parameter<string>)Parameters[ParameterKeys.Designation10NcKey];
        public Parameter<string> CommercialDesignationLlc => (Parameter<string>)Parameters[ParameterKeys.DesignationLlcKey];
        public Parameter<string> SwVersion => (Parameter<string>)Parameters[ParameterKeys.SwVersionKey];
    }
}
