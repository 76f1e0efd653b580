/*
 * Holds five read-only text parameters for a ComBox feature in a dictionary keyed by looked-up
 * strings, with typed accessors over it. The public constructor builds the dictionary and blanks
 * every value. Clone goes through a private constructor that builds a fresh dictionary and copies
 * the source's data into it instead. Copy and the device comparison defer to the base class,
 * adding a change notification and a type check.
 */
namespace FeatureComBox
{
	using FeatureGenerics;
	using FeatureGenerics.ViewModel;
	using System.Collections.Generic;

	public class ComBoxReadOnlyViewModelData : FeatureViewModel
	{
        /// <summary>
        /// Each key is fetched through ResourceLookup on every access, not cached; the dictionary,
        /// SetDefaults and the accessors all go through these same properties.
        /// </summary>
        private static class ParameterIds
        {
            public static string CtcIdKey
            {
                get
                {
                    return ResourceLookup.mn(10404);
                }
            }

            public static string CommercialDesignation10NcKey
            {
                get
                {
                    return ResourceLookup.mn(10462);
                }
            }

            public static string CommercialDesignationLlcKey
            {
                get
                {
                    return ResourceLookup.mn(10436);
                }
            }

            public static string SwVersionKey
            {
                get
                {
                    return ResourceLookup.mn(10477);
                }
            }

            public static string ModemHwSwVersionKey
            {
                get
                {
                    return ResourceLookup.mn(10267);
                }
            }
        }

		private void SetDefaults()
		{
			// Resets all five values to empty strings; the dictionary must already be built, or
			// the lookups throw KeyNotFoundException.
			HasEnabled = ConfigValues.mq(0) != 0;
			((Parameter<string>)Parameters[ParameterIds.CtcIdKey]).Value = string.Empty;
			((Parameter<string>)Parameters[ParameterIds.CommercialDesignation10NcKey]).Value = string.Empty;
			((Parameter<string>)Parameters[ParameterIds.CommercialDesignationLlcKey]).Value = string.Empty;
			((Parameter<string>)Parameters[ParameterIds.SwVersionKey]).Value = string.Empty;
			((Parameter<string>)Parameters[ParameterIds.ModemHwSwVersionKey]).Value = string.Empty;
		}

        public ComBoxReadOnlyViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            // Order matters here: SetDefaults indexes Parameters, so the dictionary has to exist
            // first.
            InitializeParameterDictionary();
            SetDefaults();
        }

        private ComBoxReadOnlyViewModelData(ComBoxReadOnlyViewModelData model)
            : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            InitializeParameterDictionary();
            // Calling base.Copy directly skips this class's Copy override, so cloning raises no
            // view-model change notification, and SetDefaults is not run here.
            base.Copy(model);
        }

        /// <summary>
        /// Each accessor casts the stored entry, so replacing an entry with a different Parameter
        /// type would make this throw InvalidCastException.
        /// </summary>
        public Parameter<string> CtcId
        {
            get
            {
                return (Parameter<string>)Parameters[ParameterIds.CtcIdKey];
            }
        }

        public Parameter<string> CommercialDesignation10Nc
        {
            get
            {
                return (Parameter<string>)Parameters[ParameterIds.CommercialDesignation10NcKey];
            }
        }

        public Parameter<string> CommercialDesignationLlc
        {
            get
            {
                return (Parameter<string>)Parameters[ParameterIds.CommercialDesignationLlcKey];
            }
        }

        public Parameter<string> SwVersion
        {
            get
            {
                return (Parameter<string>)Parameters[ParameterIds.SwVersionKey];
            }
        }

        public Parameter<string> ModemHwSwVersion
        {
            get
            {
                return (Parameter<string>)Parameters[ParameterIds.ModemHwSwVersionKey];
            }
        }

        public override object Clone()
        {
            return new ComBoxReadOnlyViewModelData(this);
        }

        public override void Copy(FeatureViewModel model)
        {
            base.Copy(model);
            // Raised only after base.Copy has returned, so handlers run against the copied state.
            InvokeViewModelChanged(ConfigValues.mq(0) != 0);
        }

        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            // The as-cast yields null both for a null argument and for any other view-model type,
            // so both fall through to the fixed result below; a subclass instance still takes the
            // parameter comparison.
            if (other as ComBoxReadOnlyViewModelData != null)
            {
                return EqualsWithParams(other, compareEnable, compareConfiguration);
            }

            return ConfigValues.mq(0) != 0;
        }

        /// <summary>
        /// Sealed, so the call from the constructors cannot reach a subclass override. It replaces
        /// Parameters with a new dictionary rather than clearing the old one. Every entry gets its
        /// key, a label from Strings and the same three config-derived arguments.
        /// </summary>
        public sealed override void InitializeParameterDictionary()
        {
            Parameters = new Dictionary<string, Parameter>
            {
                {
                    ParameterIds.CtcIdKey, new Parameter<string>(ParameterIds.CtcIdKey, Strings.LabelTextRc, ConfigValues.mq(1) != 0, (ulong)ConfigValues.mq(19), ConfigValues.mq(0) != 0)
                },
                {
                    ParameterIds.CommercialDesignation10NcKey, new Parameter<string>(ParameterIds.CommercialDesignation10NcKey, Strings.LabelTextRb, ConfigValues.mq(1) != 0, (ulong)ConfigValues.mq(19), ConfigValues.mq(0) != 0)
                },
                {
                    ParameterIds.CommercialDesignationLlcKey, new Parameter<string>(ParameterIds.CommercialDesignationLlcKey, Strings.LabelTextRd, ConfigValues.mq(1) != 0, (ulong)ConfigValues.mq(19), ConfigValues.mq(0) != 0)
                },
                {
                    ParameterIds.SwVersionKey, new Parameter<string>(ParameterIds.SwVersionKey, Strings.LabelTextRf, ConfigValues.mq(1) != 0, (ulong)ConfigValues.mq(19), ConfigValues.mq(0) != 0)
                },
                {
                    ParameterIds.ModemHwSwVersionKey, new Parameter<string>(ParameterIds.ModemHwSwVersionKey, Strings.LabelTextRe, ConfigValues.mq(1) != 0, (ulong)ConfigValues.mq(19), ConfigValues.mq(0) != 0)
                }
            };
        }
    }
}
