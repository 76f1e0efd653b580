/*
 * Keeps the OEM traceability feature's settings as one dictionary of typed parameters keyed by
 * setting name, and fits the limits of the AdditionalInfo, Cct and NominalLightOutput parameters
 * to the chosen content format and feature version. The public constructor builds the dictionary,
 * fills defaults and limits, sets the validate and correct delegates and hooks
 * FormatIdentifier.UpdateBoundaries to CheckBoundariesBasedOnParameter. That method dispatches on
 * the format value to a per-format setup method, most of which then switch on FeatureVersion. The
 * typed properties only look parameters up, so the dictionary must exist before any is read.
 * Clone, Copy and EqualsViewModelFromDevice carry over or compare three plain properties beside
 * the base parameter set.
 */
using FeatureGenerics;
using FeatureGenerics.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using OemTraceabilityFormatIdentifier = FeatureOemTraceability.ContentFormat;
using static Utility.FeatureSet;

namespace FeatureOemTraceability
{
    /// <summary>
    /// View model for one OEM traceability feature instance; all editable values live in the base
    /// Parameters dictionary, while SupportedContentFormat, AdditionalInfoLength and
    /// HasUseDeviceUid are plain properties that Clone, Copy and the device comparison handle
    /// explicitly.
    /// </summary>
    public class OemTraceabilityViewModelData : FeatureViewModel
    {
        /// <summary>
        /// Shorthand for the setting-name holder whose members serve as dictionary keys in
        /// InitializeParameterDictionary and in every typed property below.
        /// </summary>
        private static Utility.OemTraceability OemTraceabilitySetting => Utility.FeatureSet.OemTraceability;

        /// <summary>
        /// Additional info limits port 208, format 0 version 1 of the OEM traceability feature
        /// </summary>
        private const string ADDITIONAL_INFO_FORMAT_0_MAX_LENGTH_VERSION_1 = "42";

        /// <summary>
        /// Additional info limits port 208, format 1 version 1 of the OEM traceability feature
        /// </summary>
        private const string ADDITIONAL_INFO_FORMAT_1_MAX_LENGTH_VERSION_1 = "11";

        /// <summary>
        /// Additional info limits port 208, format 0 version 2 of the OEM traceability feature
        /// </summary>
        private const string ADDITIONAL_INFO_FORMAT_0_MAX_LENGTH_VERSION_2 = "81";

        /// <summary>
        /// Additional info limits port 208, format 1 version 2 of the OEM traceability feature
        /// </summary>
        private const string ADDITIONAL_INFO_FORMAT_1_MAX_LENGTH_VERSION_2 = "50";

        /// <summary>
        /// Additional info limits port 208, format 0 version 3 of the OEM traceability feature
        /// </summary>
        private const string ADDITIONAL_INFO_FORMAT_0_MAX_LENGTH_VERSION_3 = "101";

        /// <summary>
        /// Additional info limits port 208, format 1 version 3 of the OEM traceability feature
        /// </summary>
        private const string ADDITIONAL_INFO_FORMAT_1_MAX_LENGTH_VERSION_3 = "70";

        /// <summary>
        /// Additional info limits port 208, format 3 version 3 of the OEM traceability feature
        /// </summary>
        private const string ADDITIONAL_INFO_FORMAT_3_MAX_LENGTH_VERSION_3 = "0";

        /// <summary>
        /// Additional info limits port 208, format 200 version 3 of the OEM traceability feature
        /// </summary>
        private const string ADDITIONAL_INFO_FORMAT_200_MAX_LENGTH_VERSION_3 = "20";

        /// <summary>
        /// Additional info limits port 208, format 0 version 4 of the OEM traceability feature
        /// </summary>
        private const string ADDITIONAL_INFO_FORMAT_0_MAX_LENGTH_VERSION_4 = "236";

        /// <summary>
        /// Additional info limits port 208, format 1 version 4 of the OEM traceability feature
        /// </summary>
        private const string ADDITIONAL_INFO_FORMAT_1_MAX_LENGTH_VERSION_4 = "205";

        /// <summary>
        /// Additional info limits port 208, format 3 version 4 of the OEM traceability feature
        /// </summary>
        private const string ADDITIONAL_INFO_FORMAT_3_MAX_LENGTH_VERSION_4 = "135";

        /// <summary>
        /// Additional info limits port 208, format 200 version 4 of the OEM traceability feature
        /// </summary>
        private const string ADDITIONAL_INFO_FORMAT_200_MAX_LENGTH_VERSION_4 = "155";

        /// <summary>
        /// Additional info limits port 208, format 0 version 5 of the OEM traceability feature
        /// </summary>
        private const string ADDITIONAL_INFO_FORMAT_0_MAX_LENGTH_VERSION_5 = "101";

        /// <summary>
        /// Additional info limits port 208, format 1 version 5 of the OEM traceability feature
        /// </summary>
        private const string ADDITIONAL_INFO_FORMAT_1_MAX_LENGTH_VERSION_5 = "70";

        /// <summary>
        /// Additional info limits port 208, format 3 version 5 of the OEM traceability feature
        /// </summary>
        private const string ADDITIONAL_INFO_FORMAT_3_MAX_LENGTH_VERSION_5 = "0";

        /// <summary>
        /// Additional info limits port 208, format 200 version 5 of the OEM traceability feature
        /// </summary>
        private const string ADDITIONAL_INFO_FORMAT_200_MAX_LENGTH_VERSION_5 = "20";

        /// <summary>
        /// Additional info limits port 208, format 0 version 6 of the OEM traceability feature
        /// </summary>
        private const string ADDITIONAL_INFO_FORMAT_0_MAX_LENGTH_VERSION_6 = "236";

        /// <summary>
        /// Additional info limits port 208, format 1 version 6 of the OEM traceability feature
        /// </summary>
        private const string ADDITIONAL_INFO_FORMAT_1_MAX_LENGTH_VERSION_6 = "205";

        /// <summary>
        /// Additional info limits port 208, format 3 version 6 of the OEM traceability feature
        /// </summary>
        private const string ADDITIONAL_INFO_FORMAT_3_MAX_LENGTH_VERSION_6 = "135";

        /// <summary>
        /// Additional info limits port 208, format 200 version 6 of the OEM traceability feature
        /// </summary>
        private const string ADDITIONAL_INFO_FORMAT_200_MAX_LENGTH_VERSION_6 = "155";

        /// <summary>
        /// Additional info limits port 208, format 4 version 6 of the OEM traceability feature
        /// </summary>
        private const string ADDITIONAL_INFO_FORMAT_4_MAX_LENGTH_VERSION_6 = "111";

        /// <summary>
        /// Additional info limits port 208, format 5 version 6 of the OEM traceability feature
        /// </summary>
        private const string ADDITIONAL_INFO_FORMAT_5_MAX_LENGTH_VERSION_6 = "53";

        /// <summary>
        /// Maximum value for the port 209
        /// </summary>
        private const int CCT_DEFAULT_MAX_VALUE = 10000;

        /// <summary>
        /// Maximum value for the port 209 in format 3
        /// </summary>
        private const int CCT_FORMAT_3_MAX_VALUE = 17000;

        /// <summary>
        /// Mask port 209
        /// </summary>
        private const int CCT_PART_209_MASK = 0xFFFE;

        /// <summary>
        /// Maximum value for the port 212
        /// </summary>
        private const int NOMINAL_LIGHT_OUTPUT_DEFAULT_MAX_VALUE = 16777215;

        /// <summary>
        /// Maximum value for the port 212 in format 3
        /// </summary>
        private const int NOMINAL_LIGHT_OUTPUT_FORMAT_3_VALUE = 16777215;
        /// <summary>
        /// Fallback key used by the FormatIdentifier setter when the requested format is not in
        /// SupportedContentFormat; that dictionary must contain this key or the fallback lookup
        /// throws.
        /// </summary>
        private const ushort DEFAULT_FORMAT_IDENTIFIER = 0;

        /// <summary>
        /// featureVersion defaults to BaseFormatVersion.Value1, which selects the version 1 column
        /// of limits in the per-format setup methods; any version beyond those those methods name
        /// explicitly falls to their default branches.
        /// </summary>
        public OemTraceabilityViewModelData(string featureId, string readableName, int featureVersion = (int)BaseFormatVersion.Value1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            // Must run before SetupParameters, because every typed property used there indexes
            // Parameters by key and would find no entry otherwise.
            InitializeParameterDictionary();
            SetupParameters();
            // The copy constructor assigns the same two helpers, so a clone is validated and
            // corrected the same way as the instance it came from.
            ValidateModelDelegate = ValidationHelpers.ValidateByFormat;
            CorrectModelDelegate = ValidationHelpers.ValidateModelFields;
            // Repeats the hook already set at the end of SetupParameters; because the hook is a
            // plain assignment, running it twice still leaves a single handler.
            SetupEventForFormatIdentifier();
        }

        /// <summary>
        /// Used only by Clone. Unlike the public constructor it skips SetupParameters, so the
        /// clone's parameter values and limits beyond constructor defaults come from
        /// base.Copy(model).
        /// </summary>
        private OemTraceabilityViewModelData(OemTraceabilityViewModelData model)
            : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            ValidateModelDelegate = ValidationHelpers.ValidateByFormat;
            CorrectModelDelegate = ValidationHelpers.ValidateModelFields;
            // Assigns the reference, so the clone and the source share one SupportedContentFormat
            // dictionary; adding or removing a format on either is seen by both.
            SupportedContentFormat = model.SupportedContentFormat;
            AdditionalInfoLength = model.AdditionalInfoLength;
            HasUseDeviceUid = model.HasUseDeviceUid;
            // Creates fresh Parameter objects, which carry no UpdateBoundaries hook; that is why
            // SetupEventForFormatIdentifier is called right after, before base.Copy fills them.
            InitializeParameterDictionary();
            SetupEventForFormatIdentifier();
            // Runs last so it acts on the new parameter set and the hook is already attached.
            base.Copy(model);
        }

        /// <summary>
        /// Port 0 Supported Content Format for this version of the feature
        /// </summary>
        public Dictionary<ushort, string> SupportedContentFormat { get; set; }

        /// <summary>
        /// Additional info length for this version of the feature
        /// </summary>
        public int AdditionalInfoLength { get; set; }

        /// <summary>
        /// Indicate if the Use device UID has been toggled. It avoids lose configuration when changing the tab
        /// </summary>
        public bool HasUseDeviceUid { get; set; }

        /// <summary>
        /// Each typed property indexes Parameters with its setting key and casts with as; if the
        /// stored parameter has another generic type the result is null rather than an exception,
        /// so the type here must match the one created in InitializeParameterDictionary.
        /// </summary>
        public Parameter<string> Gtin
        {
            get
            {
                return (Parameters[OemTraceabilitySetting.OemGtin] as Parameter<string>);
            }
        }

        public Parameter<string> IdentificationNumber
        {
            get
            {
                return (Parameters[OemTraceabilitySetting.OemIdentificationNumber] as Parameter<string>);
            }
        }

        /// <summary>
        /// Getting returns the stored parameter itself; setting does not replace it but only copies
        /// a value into it, so the incoming parameter's Min, Max and other fields are ignored.
        /// </summary>
        public Parameter<ushort> FormatIdentifier
        {
            get
            {
                return Parameters[OemTraceabilitySetting.FormatIdentifier] as Parameter<ushort>;
            }

            set
            {
                Parameter<ushort> param = Parameters[OemTraceabilitySetting.FormatIdentifier] as Parameter<ushort>;
                // A supported value is kept; otherwise the stored value becomes the key equal to
                // DEFAULT_FORMAT_IDENTIFIER. For example, with only key 0 supported, assigning 3
                // stores 0. Enumerable.First throws InvalidOperationException when no key equals
                // that default.
                param.Value = SupportedContentFormat.ContainsKey(value.Value) ?
                    Convert.ToUInt16(value.Value) :
                    Convert.ToUInt16(SupportedContentFormat.Keys.First(f => f.Equals(DEFAULT_FORMAT_IDENTIFIER)));
            }
        }

        public Parameter<string> AdditionalInfo
        {
            get
            {
                return (Parameters[OemTraceabilitySetting.AdditionalInfo] as Parameter<string>);
            }
        }

        public Parameter<string> LuminaireColor
        {
            get
            {
                return (Parameters[OemTraceabilitySetting.LuminaireColor] as Parameter<string>);
            }
        }

        public Parameter<bool> UseDeviceUid
        {
            get
            {
                return (Parameters[OemTraceabilitySetting.UseDeviceUid] as Parameter<bool>);
            }
        }

        public Parameter<string> LuminaireDateOfManufacture
        {
            get
            {
                return (Parameters[OemTraceabilitySetting.LuminaireDateOfManufacture] as Parameter<string>);
            }
        }

        /// <summary>
        /// Its value on this instance, not on the compared one, decides in
        /// EqualsViewModelFromDevice whether LuminaireDateOfManufacture takes part in the
        /// comparison.
        /// </summary>
        public Parameter<bool> UseDynamicDateIndicator
        {
            get
            {
                return (Parameters[OemTraceabilitySetting.UseDynamicDateIndicator] as Parameter<bool>);
            }
        }

        public Parameter<string> LuminaireManufacturerName
        {
            get
            {
                return (Parameters[OemTraceabilitySetting.LuminaireManufacturerName] as Parameter<string>);
            }
        }

        public Parameter<string> LuminaireStyle
        {
            get
            {
                return (Parameters[OemTraceabilitySetting.LuminaireStyle] as Parameter<string>);
            }
        }

        public Parameter<int> NominalInputPower
        {
            get
            {
                return (Parameters[OemTraceabilitySetting.NominalInputPower] as Parameter<int>);
            }
        }

        public Parameter<int> MinAcMainsVoltage
        {
            get
            {
                return (Parameters[OemTraceabilitySetting.MinAcMainsVoltage] as Parameter<int>);
            }
        }

        public Parameter<int> MaxAcMainsVoltage
        {
            get
            {
                return (Parameters[OemTraceabilitySetting.MaxAcMainsVoltage] as Parameter<int>);
            }
        }

        public Parameter<int> PowerMinDimLevel
        {
            get
            {
                return (Parameters[OemTraceabilitySetting.PowerMinDimLevel] as Parameter<int>);
            }
        }

        public Parameter<int> InputPowerAtNominalInputPower
        {
            get
            {
                return (Parameters[OemTraceabilitySetting.InputPowerAtNominalInputPower] as Parameter<int>);
            }
        }

        public Parameter<int> InputPowerAtPhysicalMinLevel
        {
            get
            {
                return (Parameters[OemTraceabilitySetting.InputPowerAtPhysicalMinLevel] as Parameter<int>);
            }
        }

        public Parameter<int> DaliDimLevelPfZeroDotNine
        {
            get
            {
                return (Parameters[OemTraceabilitySetting.DaliDimLevelPfZeroDotNine] as Parameter<int>);
            }
        }

        public Parameter<int> DaliDimLevelPfZeroDotEight
        {
            get
            {
                return (Parameters[OemTraceabilitySetting.DaliDimLevelPfZeroDotEight] as Parameter<int>);
            }
        }

        public Parameter<int> DaliDimLevelPfZeroDotSeven
        {
            get
            {
                return (Parameters[OemTraceabilitySetting.DaliDimLevelPfZeroDotSeven] as Parameter<int>);
            }
        }

        public Parameter<int> LuminaireLightSource
        {
            get
            {
                return (Parameters[OemTraceabilitySetting.LuminaireLightSource] as Parameter<int>);
            }
        }

        public Parameter<int> LuminaireColorCode
        {
            get
            {
                return (Parameters[OemTraceabilitySetting.LuminaireColorCode] as Parameter<int>);
            }
        }

        /// <summary>
        /// Its Max is rewritten by the per-format setup methods each time
        /// CheckBoundariesBasedOnParameter selects a known format.
        /// </summary>
        public Parameter<int> NominalLightOutput
        {
            get
            {
                return (Parameters[OemTraceabilitySetting.NominalLightOutput] as Parameter<int>);
            }
        }

        /// <summary>
        /// Default Max is CCT_DEFAULT_MAX_VALUE (10000); the format 3, 4 and 5 setup methods raise
        /// it to CCT_FORMAT_3_MAX_VALUE (17000).
        /// </summary>
        public Parameter<int> Cct
        {
            get
            {
                return (Parameters[OemTraceabilitySetting.Cct] as Parameter<int>);
            }
        }

        public Parameter<int> Cri
        {
            get
            {
                return (Parameters[OemTraceabilitySetting.Cri] as Parameter<int>);
            }
        }

        public Parameter<int> DistributionType
        {
            get
            {
                return (Parameters[OemTraceabilitySetting.DistributionType] as Parameter<int>);
            }
        }

        public Parameter<string> LightDistribution
        {
            get
            {
                return (Parameters[OemTraceabilitySetting.LightDistribution] as Parameter<string>);
            }
        }

        public Parameter<bool> IndependentOccupancySensorPresent
        {
            get
            {
                return (Parameters[OemTraceabilitySetting.IndependentOccupancySensorPresent] as Parameter<bool>);
            }
        }

        public Parameter<bool> ZenmetixDevicePresent
        {
            get
            {
                return (Parameters[OemTraceabilitySetting.ZenmetixDevicePresent] as Parameter<bool>);
            }
        }

        public Parameter<string> ServiceTag
        {
            get
            {
                return (Parameters[OemTraceabilitySetting.ServiceTag] as Parameter<string>);
            }
        }

        public Parameter<string> LuminaireDesignation
        {
            get
            {
                return (Parameters[OemTraceabilitySetting.LuminaireDesignation] as Parameter<string>);
            }
        }

        public Parameter<string> LuminaireIdentification
        {
            get
            {
                return (Parameters[OemTraceabilitySetting.LuminaireIdentification] as Parameter<string>);
            }
        }

        public Parameter<string> OemName
        {
            get
            {
                return (Parameters[OemTraceabilitySetting.OemName] as Parameter<string>);
            }
        }

        public Parameter<string> CustomerStockingNumber
        {
            get
            {
                return (Parameters[OemTraceabilitySetting.CustomerStockingNumber] as Parameter<string>);
            }
        }

        public Parameter<int> LampCurrentAt100ArcPower
        {
            get
            {
                return (Parameters[OemTraceabilitySetting.LampCurrentAt100ArcPower] as Parameter<int>);
            }
        }

        public Parameter<string> FreeUseCharacters
        {
            get
            {
                return (Parameters[OemTraceabilitySetting.FreeUseCharacters] as Parameter<string>);
            }
        }

        /// <summary>
        /// Produces a new instance through the private copy constructor, which shares the
        /// SupportedContentFormat dictionary with this one.
        /// </summary>
        public override object Clone()
        {
            return new OemTraceabilityViewModelData(this);
        }

        /// <summary>
        /// Copies into an existing instance without rebuilding Parameters, so the current parameter
        /// objects and the FormatIdentifier hook stay in place while base.Copy updates them.
        /// </summary>
        public override void Copy(FeatureViewModel model)
        {
            if (model is OemTraceabilityViewModelData tmp)
            {
                // Reference assignment, as in the copy constructor: both instances then share one
                // format dictionary.
                SupportedContentFormat = tmp.SupportedContentFormat;
                AdditionalInfoLength = tmp.AdditionalInfoLength;
                HasUseDeviceUid = tmp.HasUseDeviceUid;
                base.Copy(model);
                // Raised only after the plain properties and the base parameters have all been
                // copied, so listeners see a complete state.
                InvokeViewModelChanged(false);
            }
            else
            {
                // Any model of another type is rejected; the message text comes from the string
                // table entry 32808.
                throw new ArgumentException(StringTable.GetString(32808));
            }
        }

        /// <summary>
        /// Returns false at once for another type. Version and HasEnabled always count;
        /// FeatureEnabled counts only with compareEnable; HasUseDeviceUid and the parameters count
        /// only with compareConfiguration.
        /// </summary>
        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            if (!(other is OemTraceabilityViewModelData tmp))
            {
                return false;
            }

            // Starts the result from the version check and narrows it with &=, so one mismatch
            // keeps it false for the remaining steps.
            bool equal = FeatureVersion == tmp.FeatureVersion;
            equal &= HasEnabled == tmp.HasEnabled;
            if (compareEnable)
            {
                equal &= FeatureEnabled == tmp.FeatureEnabled;
            }

            // Without configuration comparison the result rests only on version, HasEnabled and,
            // if asked, FeatureEnabled.
            if (!compareConfiguration)
            {
                return equal;
            }

            // Checked only while all earlier checks still match; a mismatch here leads straight to
            // the early return below, so no parameters are compared.
            if (equal)
            {
                equal &= HasUseDeviceUid == tmp.HasUseDeviceUid;
            }

            if (!equal)
            {
                return equal;
            }

            // Collects setting keys left out of the parameter comparison. Only
            // LuminaireDateOfManufacture can be added, and only when this instance's
            // UseDynamicDateIndicator is true; tmp's flag is not read.
            List<string> forbiddenParameters = new List<string>();
            if (UseDynamicDateIndicator.Value)
            {
                forbiddenParameters.Add(OemTraceabilitySetting.LuminaireDateOfManufacture);
            }

            // With an exclusion the keys go to ParametersAreEqualExcept; otherwise
            // EqualsWithParams gets both flags. For example, with the dynamic date on, the date
            // key is passed as the only one to leave out.
            equal &= forbiddenParameters.Any() ? ParametersAreEqualExcept(forbiddenParameters, tmp) : EqualsWithParams(tmp, compareEnable, compareConfiguration);
            return equal;
        }

        /// <summary>
        /// Sealed, so the call from the constructors cannot reach a derived override. It replaces
        /// the whole Parameters dictionary, dropping the old parameter objects and any hook
        /// attached to them.
        /// </summary>
        public sealed override void InitializeParameterDictionary()
        {
            // Keys are the setting names; a collection initializer calls Add, so two equal setting
            // names would throw ArgumentException here. Units are attached only to the numeric and
            // date parameters that show one.
            var dic = new Dictionary<string, Parameter>
            {
                { OemTraceabilitySetting.OemGtin, new Parameter<string>(OemTraceabilitySetting.OemGtin, Strings.SixthMessage, false, 48, false)},
                { OemTraceabilitySetting.UseDeviceUid, new Parameter<bool>(OemTraceabilitySetting.UseDeviceUid, string.Empty, true, 1, false)},
                { OemTraceabilitySetting.LuminaireDateOfManufacture, new Parameter<string>(OemTraceabilitySetting.LuminaireDateOfManufacture, string.Empty, true, 1, false) { Unit = FeatureGenericStrings.ViewModel_YYWW } },
                { OemTraceabilitySetting.UseDynamicDateIndicator, new Parameter<bool>(OemTraceabilitySetting.UseDynamicDateIndicator, string.Empty, true, 1, false)},
                { OemTraceabilitySetting.LuminaireManufacturerName, new Parameter<string>(OemTraceabilitySetting.LuminaireManufacturerName, string.Empty, true, 1, false)},
                { OemTraceabilitySetting.LuminaireStyle, new Parameter<string>(OemTraceabilitySetting.LuminaireStyle, string.Empty, true, 1, false)},
                { OemTraceabilitySetting.OemIdentificationNumber, new Parameter<string>(OemTraceabilitySetting.OemIdentificationNumber, Strings.SeventhMessage, false, ulong.MaxValue, false)},
                { OemTraceabilitySetting.FormatIdentifier, new Parameter<ushort>(OemTraceabilitySetting.FormatIdentifier, Strings.FifthMessage, true, 1, false)},
                { OemTraceabilitySetting.AdditionalInfo, new Parameter<string>(OemTraceabilitySetting.AdditionalInfo, Strings.FourthMessage, true, 1, false) },
                { OemTraceabilitySetting.LuminaireColor, new Parameter<string>(OemTraceabilitySetting.LuminaireColor, Strings.EighthMessage, true, 1, false)},
                { OemTraceabilitySetting.NominalInputPower, new Parameter<int>(OemTraceabilitySetting.NominalInputPower, string.Empty, false, 1, false) { Unit = FeatureGenericStrings.ViewModel_Watts } },
                { OemTraceabilitySetting.MinAcMainsVoltage, new Parameter<int>(OemTraceabilitySetting.MinAcMainsVoltage, string.Empty, false, 1, false) { Unit = FeatureGenericStrings.ViewModel_Volts } },
                { OemTraceabilitySetting.MaxAcMainsVoltage, new Parameter<int>(OemTraceabilitySetting.MaxAcMainsVoltage, string.Empty, false, 1, false) { Unit = FeatureGenericStrings.ViewModel_Volts } },
                { OemTraceabilitySetting.PowerMinDimLevel, new Parameter<int>(OemTraceabilitySetting.PowerMinDimLevel, string.Empty, false, 1, false) { Unit = FeatureGenericStrings.ViewModel_Watts } },
                { OemTraceabilitySetting.InputPowerAtNominalInputPower, new Parameter<int>(OemTraceabilitySetting.InputPowerAtNominalInputPower, string.Empty, false, 1, false) { Unit = FeatureGenericStrings.ViewModel_Percentage } },
                { OemTraceabilitySetting.InputPowerAtPhysicalMinLevel, new Parameter<int>(OemTraceabilitySetting.InputPowerAtPhysicalMinLevel, string.Empty, false, 1, false) { Unit = FeatureGenericStrings.ViewModel_Percentage } },
                { OemTraceabilitySetting.DaliDimLevelPfZeroDotNine, new Parameter<int>(OemTraceabilitySetting.DaliDimLevelPfZeroDotNine, string.Empty, false, 1, false)},
                { OemTraceabilitySetting.DaliDimLevelPfZeroDotEight, new Parameter<int>(OemTraceabilitySetting.DaliDimLevelPfZeroDotEight, string.Empty, false, 1, false)},
                { OemTraceabilitySetting.DaliDimLevelPfZeroDotSeven, new Parameter<int>(OemTraceabilitySetting.DaliDimLevelPfZeroDotSeven, string.Empty, false, 1, false)},
                { OemTraceabilitySetting.LuminaireLightSource, new Parameter<int>(OemTraceabilitySetting.LuminaireLightSource, string.Empty, false, 1, false) },
                { OemTraceabilitySetting.LuminaireColorCode, new Parameter<int>(OemTraceabilitySetting.LuminaireColorCode, Strings.EighthMessage, false , 1, false)},
                { OemTraceabilitySetting.NominalLightOutput, new Parameter<int>(OemTraceabilitySetting.NominalLightOutput, string.Empty, false, 1, false) { Unit = FeatureGenericStrings.ViewModel_Lumens } },
                { OemTraceabilitySetting.Cct, new Parameter<int>(OemTraceabilitySetting.Cct, string.Empty, false, 1, true) { Unit = FeatureGenericStrings.ViewModel_Kelvin } },
                { OemTraceabilitySetting.Cri, new Parameter<int>(OemTraceabilitySetting.Cri, string.Empty, false, 0, false)},
                { OemTraceabilitySetting.DistributionType, new Parameter<int>(OemTraceabilitySetting.DistributionType, string.Empty, false, 0, false)},
                { OemTraceabilitySetting.LightDistribution, new Parameter<string>(OemTraceabilitySetting.LightDistribution, string.Empty, true, 1, false)},
                { OemTraceabilitySetting.IndependentOccupancySensorPresent, new Parameter<bool>(OemTraceabilitySetting.IndependentOccupancySensorPresent ,string.Empty, true, 1, false)},
                { OemTraceabilitySetting.ZenmetixDevicePresent, new Parameter<bool>(OemTraceabilitySetting.ZenmetixDevicePresent ,string.Empty, true, 1, false)},
                { OemTraceabilitySetting.ServiceTag, new Parameter<string>(OemTraceabilitySetting.ServiceTag, string.Empty, true, 1, false)},
                { OemTraceabilitySetting.LuminaireDesignation, new Parameter<string>(OemTraceabilitySetting.LuminaireDesignation,string.Empty, true, 1, false)},
                { OemTraceabilitySetting.LuminaireIdentification, new Parameter<string>(OemTraceabilitySetting.LuminaireIdentification, string.Empty, true, 1, false)},
                { OemTraceabilitySetting.OemName, new Parameter<string>(OemTraceabilitySetting.OemName, string.Empty, true, 1, false)},
                { OemTraceabilitySetting.CustomerStockingNumber, new Parameter<string>(OemTraceabilitySetting.CustomerStockingNumber, string.Empty, true, 1, false) },
                { OemTraceabilitySetting.LampCurrentAt100ArcPower, new Parameter<int>(OemTraceabilitySetting.LampCurrentAt100ArcPower,string.Empty, false, 1, false) },
                { OemTraceabilitySetting.FreeUseCharacters ,new Parameter<string>(OemTraceabilitySetting.FreeUseCharacters, string.Empty, true, 1, false)}
            };
            // Assigned once, after the dictionary is complete, so no property lookup ever sees a
            // partly filled set.
            Parameters = dic;
        }

        /// <summary>
        /// Init of the parameters values and limits
        /// </summary>
        private void SetupParameters()
        {
            // Starts from a state where the device UID toggle has not been set; the copy paths
            // carry this flag over from the source model instead.
            HasUseDeviceUid = false;
            // Only one format is supported at this point; the format identifier limits below are
            // derived from this dictionary's keys.
            SupportedContentFormat = new Dictionary<ushort, string>
            {
                { (ushort)OemTraceabilityFormatIdentifier.Format0, FeatureGenericStrings.OemRanges_Port_208_Format_0 }
            };
            // Parses the version 1, format 0 limit, giving 42, whatever FeatureVersion the
            // instance was built with.
            AdditionalInfoLength = int.Parse(ADDITIONAL_INFO_FORMAT_0_MAX_LENGTH_VERSION_1);
            Gtin.Max = OemTraceabilityEnum.Port196MaxLength.ToString();
            Gtin.Min = OemTraceabilityEnum.Port196MaxLength.ToString();
            Gtin.Value = OemTraceabilityEnum.Port196DefaultValue.ToString();

            UseDeviceUid.Min = false;
            UseDeviceUid.Max = true;
            UseDeviceUid.Value = false;
            LuminaireDateOfManufacture.Value = string.Empty;
            LuminaireDateOfManufacture.Max = OemTraceabilityEnum.Port208Version2MaxLength.ToString();
            LuminaireDateOfManufacture.Min = OemTraceabilityEnum.Port196MaxLength.ToString();
            UseDynamicDateIndicator.Value = false;
            UseDynamicDateIndicator.Max = true;
            UseDynamicDateIndicator.Min = false;

            LuminaireManufacturerName.Value = string.Empty;
            LuminaireManufacturerName.Max = OemTraceabilityEnum.Port195MaxLength.ToString();
            LuminaireManufacturerName.Min = OemTraceabilityEnum.Port196MaxLength.ToString();
            LuminaireStyle.Value = string.Empty;
            LuminaireStyle.Max = OemTraceabilityEnum.Port200MaxLength.ToString();
            LuminaireStyle.Min = OemTraceabilityEnum.Port196MaxLength.ToString();

            IdentificationNumber.Max = OemTraceabilityEnum.Port193Version1MaxLength.ToString();
            IdentificationNumber.Min = OemTraceabilityEnum.Port196MaxLength.ToString();
            IdentificationNumber.Value = OemTraceabilityEnum.Port192DefaultValue.ToString();

            // With the single Format0 entry, Max, Min and Value all equal that one key. If more
            // formats were added, Max and Min would span the smallest and largest keys.
            FormatIdentifier.Max = SupportedContentFormat.Keys.Max();
            FormatIdentifier.Min = SupportedContentFormat.Keys.Min();
            FormatIdentifier.Value = SupportedContentFormat.Keys.Min();

            // The string parameters hold their length limits as text, which is why the
            // ADDITIONAL_INFO constants are strings; this starts at the version 1, format 0 limit
            // of 42.
            AdditionalInfo.Value = string.Empty;
            AdditionalInfo.Max = ADDITIONAL_INFO_FORMAT_0_MAX_LENGTH_VERSION_1;
            AdditionalInfo.Min = OemTraceabilityEnum.Port196MaxLength.ToString();
            LuminaireColor.Value = string.Empty;
            LuminaireColor.Max = OemTraceabilityEnum.Port210MaxLength.ToString();
            LuminaireColor.Min = OemTraceabilityEnum.Port196MaxLength.ToString();

            ServiceTag.Value = string.Empty;
            ServiceTag.Max = OemTraceabilityEnum.Port217MaxLength.ToString();
            ServiceTag.Min = OemTraceabilityEnum.Port196MaxLength.ToString();

            LuminaireDesignation.Value = string.Empty;
            LuminaireDesignation.Max = OemTraceabilityEnum.Port215MaxLength.ToString();
            LuminaireDesignation.Min = OemTraceabilityEnum.Port196MaxLength.ToString();
            NominalInputPower.Value = OemTraceabilityEnum.Port204MinValue;
            NominalInputPower.Max = OemTraceabilityEnum.Port204MinValue;
            NominalInputPower.Min = OemTraceabilityEnum.Port211MinValue;

            MinAcMainsVoltage.Value = OemTraceabilityEnum.Port205MinValue;
            MinAcMainsVoltage.Max = OemTraceabilityEnum.Port209MaxValue;
            MinAcMainsVoltage.Min = OemTraceabilityEnum.Port209MinValue;
            MaxAcMainsVoltage.Value = OemTraceabilityEnum.Port205MinValue;
            MaxAcMainsVoltage.Max = OemTraceabilityEnum.Port209MaxValue;
            MaxAcMainsVoltage.Min = OemTraceabilityEnum.Port209MinValue;
            PowerMinDimLevel.Value = OemTraceabilityEnum.Port205MinValue;
            PowerMinDimLevel.Max = OemTraceabilityEnum.Port205MinValue;
            PowerMinDimLevel.Min = OemTraceabilityEnum.Port211MinValue;

            InputPowerAtNominalInputPower.Value = OemTraceabilityEnum.Port202MinValue;
            InputPowerAtNominalInputPower.Max = OemTraceabilityEnum.Port202Version2MaxValue;
            InputPowerAtNominalInputPower.Min = OemTraceabilityEnum.Port202MinValue;
            InputPowerAtPhysicalMinLevel.Value = OemTraceabilityEnum.Port203MinValue;
            InputPowerAtPhysicalMinLevel.Max = OemTraceabilityEnum.Port203Version2MaxValue;
            InputPowerAtPhysicalMinLevel.Min = OemTraceabilityEnum.Port203MinValue;

            DaliDimLevelPfZeroDotNine.Value = OemTraceabilityEnum.Port203MinValue;
            DaliDimLevelPfZeroDotNine.Max = OemTraceabilityEnum.Port212DefaultMaxValue;
            DaliDimLevelPfZeroDotNine.Min = OemTraceabilityEnum.Port203MinValue;
            DaliDimLevelPfZeroDotEight.Value = OemTraceabilityEnum.Port203MinValue;
            DaliDimLevelPfZeroDotEight.Max = OemTraceabilityEnum.Port212DefaultMaxValue;
            DaliDimLevelPfZeroDotEight.Min = OemTraceabilityEnum.Port206Version1MinValue;
            DaliDimLevelPfZeroDotSeven.Value = OemTraceabilityEnum.Port206Version1MinValue;
            DaliDimLevelPfZeroDotSeven.Max = OemTraceabilityEnum.Port212DefaultMaxValue;
            DaliDimLevelPfZeroDotSeven.Min = OemTraceabilityEnum.Port206Version1MinValue;

            LuminaireLightSource.Value = OemTraceabilityEnum.Port211MinValue;
            LuminaireLightSource.Max = OemTraceabilityEnum.Port211MaxValue;
            LuminaireLightSource.Min = OemTraceabilityEnum.Port211MinValue;
            LuminaireColorCode.Value = OemTraceabilityEnum.Port211MinValue;
            LuminaireColorCode.Max = OemTraceabilityEnum.Port211MaxValue;
            LuminaireColorCode.Min = OemTraceabilityEnum.Port211MinValue;

            // Starts at the largest allowed value, 16777215, which is also the value of
            // NOMINAL_LIGHT_OUTPUT_DEFAULT_MAX_VALUE.
            NominalLightOutput.Value = NOMINAL_LIGHT_OUTPUT_DEFAULT_MAX_VALUE;
            NominalLightOutput.Max = NOMINAL_LIGHT_OUTPUT_DEFAULT_MAX_VALUE;
            NominalLightOutput.Min = OemTraceabilityEnum.Port211MinValue;
            Cct.Value = OemTraceabilityEnum.Port204MinValue;
            // Format 3, 4 and 5 raise this to 17000; formats 0, 1 and 200 restore 10000.
            Cct.Max = CCT_DEFAULT_MAX_VALUE;
            Cct.Min = OemTraceabilityEnum.Port211MinValue;
            Cri.Value = OemTraceabilityEnum.Port217DefaultValue;
            Cri.Max = OemTraceabilityEnum.Port202Version2MaxValue;
            Cri.Min = OemTraceabilityEnum.Port211MinValue;

            DistributionType.Value = OemTraceabilityEnum.Port217DefaultValue;
            // The allowed range spans from the Undefined member to the
            // DistributionTypeLightElementStandalone member of DistributionTypeEnum, converted to
            // int.
            DistributionType.Max = (int)DistributionTypeEnum.DistributionTypeLightElementStandalone;
            DistributionType.Min = (int)DistributionTypeEnum.Undefined;
            IndependentOccupancySensorPresent.Value = false;

            LuminaireIdentification.Value = string.Empty;
            LuminaireIdentification.Max = OemTraceabilityEnum.Port215DefaultValue.ToString();
            LuminaireIdentification.Min = OemTraceabilityEnum.Port196MaxLength.ToString();
            ZenmetixDevicePresent.Value = false;

            LightDistribution.Value = string.Empty;
            LightDistribution.Max = OemTraceabilityEnum.Port210MaxLength.ToString();
            LightDistribution.Min = OemTraceabilityEnum.Port196MaxLength.ToString();
            OemName.Value = string.Empty;
            OemName.Max = OemTraceabilityEnum.Port214MaxLength.ToString();
            OemName.Min = OemTraceabilityEnum.Port196MaxLength.ToString();
            CustomerStockingNumber.Value = string.Empty;
            CustomerStockingNumber.Max = OemTraceabilityEnum.Port214DefaultValue.ToString();
            CustomerStockingNumber.Min = OemTraceabilityEnum.Port196MaxLength.ToString();

            LampCurrentAt100ArcPower.Value = OemTraceabilityEnum.Port212DefaultValue;
            LampCurrentAt100ArcPower.Max = OemTraceabilityEnum.Port212DefaultValue;
            LampCurrentAt100ArcPower.Min = OemTraceabilityEnum.Port203MinValue;

            FreeUseCharacters.Value = string.Empty;
            FreeUseCharacters.Max = OemTraceabilityEnum.Port213MaxLength.ToString();
            FreeUseCharacters.Min = OemTraceabilityEnum.Port196MaxLength.ToString();

            // Attached only after every default is in place, so the values set above were assigned
            // while no format hook was on FormatIdentifier.
            SetupEventForFormatIdentifier();
        }

        /// <summary>
        /// Assigns, not adds, the handler; each call replaces any earlier one. It must follow every
        /// InitializeParameterDictionary call, since a new dictionary brings new parameter objects.
        /// </summary>
        private void SetupEventForFormatIdentifier()
        {
            FormatIdentifier.UpdateBoundaries = CheckBoundariesBasedOnParameter;
        }

        /// <summary>
        /// Set the max length of the additional info for format 0, depending on the version of the feature
        /// </summary>
        private void SetupAdditionalInfoLengthForFormat0()
        {
            // Chooses the format 0 text limit by feature version; for example version 2 gives
            // "81", version 4 gives "236", and any version not listed uses the version 6 value
            // "236".
            switch (base.FeatureVersion)
            {
                case (int)BaseFormatVersion.Value1:
                    AdditionalInfo.Max = ADDITIONAL_INFO_FORMAT_0_MAX_LENGTH_VERSION_1;
                    break;
                case (int)BaseFormatVersion.Value2:
                    AdditionalInfo.Max = ADDITIONAL_INFO_FORMAT_0_MAX_LENGTH_VERSION_2;
                    break;
                case (int)BaseFormatVersion.Value3:
                    AdditionalInfo.Max = ADDITIONAL_INFO_FORMAT_0_MAX_LENGTH_VERSION_3;
                    break;
                case (int)BaseFormatVersion.Value4:
                    AdditionalInfo.Max = ADDITIONAL_INFO_FORMAT_0_MAX_LENGTH_VERSION_4;
                    break;
                case (int)BaseFormatVersion.Value5:
                    AdditionalInfo.Max = ADDITIONAL_INFO_FORMAT_0_MAX_LENGTH_VERSION_5;
                    break;
                default:
                    AdditionalInfo.Max = ADDITIONAL_INFO_FORMAT_0_MAX_LENGTH_VERSION_6;
                    break;
            }

            // Resets the limits a previous format 3, 4 or 5 selection may have raised.
            Cct.Max = CCT_DEFAULT_MAX_VALUE;
            NominalLightOutput.Max = NOMINAL_LIGHT_OUTPUT_DEFAULT_MAX_VALUE;
        }

        /// <summary>
        /// Set the max length of the additional info for format 1, depending on the version of the feature
        /// </summary>
        private void SetupAdditionalInfoLengthForFormat1()
        {
            // Same scheme for format 1; for example version 3 gives "70" and any version not
            // listed gives "205".
            switch (base.FeatureVersion)
            {
                case (int)BaseFormatVersion.Value1:
                    AdditionalInfo.Max = ADDITIONAL_INFO_FORMAT_1_MAX_LENGTH_VERSION_1;
                    break;
                case (int)BaseFormatVersion.Value2:
                    AdditionalInfo.Max = ADDITIONAL_INFO_FORMAT_1_MAX_LENGTH_VERSION_2;
                    break;
                case (int)BaseFormatVersion.Value3:
                    AdditionalInfo.Max = ADDITIONAL_INFO_FORMAT_1_MAX_LENGTH_VERSION_3;
                    break;
                case (int)BaseFormatVersion.Value4:
                    AdditionalInfo.Max = ADDITIONAL_INFO_FORMAT_1_MAX_LENGTH_VERSION_4;
                    break;
                case (int)BaseFormatVersion.Value5:
                    AdditionalInfo.Max = ADDITIONAL_INFO_FORMAT_1_MAX_LENGTH_VERSION_5;
                    break;
                default:
                    AdditionalInfo.Max = ADDITIONAL_INFO_FORMAT_1_MAX_LENGTH_VERSION_6;
                    break;
            }

            Cct.Max = CCT_DEFAULT_MAX_VALUE;
            NominalLightOutput.Max = NOMINAL_LIGHT_OUTPUT_DEFAULT_MAX_VALUE;
        }

        /// <summary>
        /// Set the max length of the additional info for format 3, depending on the version of the feature
        /// </summary>
        private void SetupAdditionalInfoLengthForFormat3()
        {
            // Only versions 3 to 5 are named; version 1 or 2 land in the default branch and get
            // the version 6 value "135". For versions 3 and 5 the limit is "0".
            switch (base.FeatureVersion)
            {
                case (int)BaseFormatVersion.Value3:
                    AdditionalInfo.Max = ADDITIONAL_INFO_FORMAT_3_MAX_LENGTH_VERSION_3;
                    break;
                case (int)BaseFormatVersion.Value4:
                    AdditionalInfo.Max = ADDITIONAL_INFO_FORMAT_3_MAX_LENGTH_VERSION_4;
                    break;
                case (int)BaseFormatVersion.Value5:
                    AdditionalInfo.Max = ADDITIONAL_INFO_FORMAT_3_MAX_LENGTH_VERSION_5;
                    break;
                default:
                    AdditionalInfo.Max = ADDITIONAL_INFO_FORMAT_3_MAX_LENGTH_VERSION_6;
                    break;
            }

            // Raises the Cct limit to 17000; NominalLightOutput keeps 16777215, as its format 3
            // constant equals the default one.
            Cct.Max = CCT_FORMAT_3_MAX_VALUE;
            NominalLightOutput.Max = NOMINAL_LIGHT_OUTPUT_FORMAT_3_VALUE;
        }

        /// <summary>
        /// Set the max length of the additional info for the formats 200-255, depending on the version of the feature
        /// </summary>
        private void SetupAdditionalInfoLengthForFormat200()
        {
            // Versions 3 to 6 each have a constant; any other version takes its limit from string
            // table entry 33638.
            switch (base.FeatureVersion)
            {
                case (int)BaseFormatVersion.Value3:
                    AdditionalInfo.Max = ADDITIONAL_INFO_FORMAT_200_MAX_LENGTH_VERSION_3;
                    break;
                case (int)BaseFormatVersion.Value4:
                    AdditionalInfo.Max = ADDITIONAL_INFO_FORMAT_200_MAX_LENGTH_VERSION_4;
                    break;
                case (int)BaseFormatVersion.Value5:
                    AdditionalInfo.Max = ADDITIONAL_INFO_FORMAT_200_MAX_LENGTH_VERSION_5;
                    break;
                case (int)BaseFormatVersion.Value6:
                    AdditionalInfo.Max = ADDITIONAL_INFO_FORMAT_200_MAX_LENGTH_VERSION_6;
                    break;
                default:
                    // The limit is whatever text that entry holds; it must be a number to act as a
                    // length limit like the other entries.
                    AdditionalInfo.Max = StringTable.GetString(33638);
                    break;
            }

            Cct.Max = CCT_DEFAULT_MAX_VALUE;
            NominalLightOutput.Max = NOMINAL_LIGHT_OUTPUT_DEFAULT_MAX_VALUE;
        }

        /// <summary>
        /// Set the max length of the additional info for format 4
        /// </summary>
        private void SetupAdditionalInfoLengthForFormat4()
        {
            // Format 4 uses one limit, "111", for every feature version, and raises Cct.Max to
            // 17000.
            AdditionalInfo.Max = ADDITIONAL_INFO_FORMAT_4_MAX_LENGTH_VERSION_6;
            Cct.Max = CCT_FORMAT_3_MAX_VALUE;
            NominalLightOutput.Max = NOMINAL_LIGHT_OUTPUT_DEFAULT_MAX_VALUE;
        }

        /// <summary>
        /// Set the max length of the additional info for format 5
        /// </summary>
        private void SetupAdditionalInfoLengthForFormat5()
        {
            // Format 5 uses one limit, "53", for every feature version, and raises Cct.Max to
            // 17000 like format 4.
            AdditionalInfo.Max = ADDITIONAL_INFO_FORMAT_5_MAX_LENGTH_VERSION_6;
            Cct.Max = CCT_FORMAT_3_MAX_VALUE;
            NominalLightOutput.Max = NOMINAL_LIGHT_OUTPUT_DEFAULT_MAX_VALUE;
        }

        /// <summary>
        /// The FormatIdentifier.UpdateBoundaries handler. It reads the current format value and
        /// rewrites the limits that depend on it; it does not change AdditionalInfoLength or any
        /// parameter value.
        /// </summary>
        private void CheckBoundariesBasedOnParameter()
        {
            // Bracketed by SuspendEvents and ResumeEvents so the several Max changes are made as
            // one batch; ResumeEvents is not in a finally block, so a throw here skips it.
            SuspendEvents();
            // The ushort value is compared with int constants; each constant is converted for the
            // comparison, so the cases match numerically.
            switch (FormatIdentifier.Value)
            {
                case (int)OemTraceabilityFormatIdentifier.Format0:
                    SetupAdditionalInfoLengthForFormat0();
                    break;
                case (int)OemTraceabilityFormatIdentifier.Format1:
                    SetupAdditionalInfoLengthForFormat1();
                    break;
                case (int)OemTraceabilityFormatIdentifier.Format3:
                    SetupAdditionalInfoLengthForFormat3();
                    break;
                // Only the exact value of RangeInf200Sup255.Up reaches the format 200 setup; other
                // values in the wider range go to the default branch.
                case (int)RangeInf200Sup255.Up:
                    SetupAdditionalInfoLengthForFormat200();
                    break;
                case (int)OemTraceabilityFormatIdentifier.Format4:
                    SetupAdditionalInfoLengthForFormat4();
                    break;
                case (int)OemTraceabilityFormatIdentifier.Format5:
                    SetupAdditionalInfoLengthForFormat5();
                    break;
                // Unlisted formats get the version 6, format 200 limit "155" but keep Cct.Max and
                // NominalLightOutput.Max as they were; after format 3, for example, Cct.Max stays
                // 17000.
                default:
                    AdditionalInfo.Max = ADDITIONAL_INFO_FORMAT_200_MAX_LENGTH_VERSION_6;
                    break;
            }

            // Reached on every branch, since no case returns early.
            ResumeEvents();
        }
    }
}
