/*
 * Builds the view model for a 1-10V minimum dim level feature. The constructor fills a
 * string-keyed dictionary of typed parameters through InitializeParameterDictionary, then sets
 * each parameter's Min, Max and default Value from pooled constants or from the fade time table,
 * and installs the validation and correction delegates. Typed properties read the same dictionary
 * entries back by key. Clone and Copy carry the feature flags and the curve and fade tables
 * between instances, and the GetSelected methods turn a parameter's byte value into a display
 * label with a fallback.
 */
namespace FeatureMinDimLevel1To10V
{
    using System.Collections.Generic;
    using System.Linq;

    using FeatureGenerics;
    using FeatureGenerics.ViewModel;

    /// <summary>
    /// Holds the parameters of the minimum dim level feature plus feature flags that are kept
    /// outside the parameter dictionary; those flags are carried over by both copy paths.
    /// </summary>
    public class MinDimLevel1To10VViewModelData : FeatureViewModel
    {
        /// <summary>
        /// Curves above the linear ones (the reversed curves) came with feature version 11 (see
        /// MinDimLevelFeatureBinder.ApplyCurves and the version 11 conversion).
        /// </summary>
        public const int FEATURE_VERSION_ADDED_CURVE_SELECTION = 11;

        /// <summary>
        /// featureVersion defaults to 1 and featureIdExtension to null, and both are passed
        /// straight to the base constructor.
        /// </summary>
        public MinDimLevel1To10VViewModelData(
            string featureId,
            string readableName,
            int featureVersion = 1,
            int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            // Must run before the Min/Max/Value block below, because every cast there reads an
            // entry this call creates; with the order reversed, those lookups would find no
            // parameter to configure.
            this.InitializeParameterDictionary();

            // All six boolean flags test the same pooled constant against zero, so they always
            // start with one shared value.
            this.HasEnabled = ConstantPool.GetValue(9) != 0;
            this.HasDimToOff = ConstantPool.GetValue(9) != 0;
            this.HasFastFade = ConstantPool.GetValue(9) != 0;
            this.HasDimOffThreshold = ConstantPool.GetValue(9) != 0;
            this.HasFadeOnFadeOff = ConstantPool.GetValue(9) != 0;
            this.HasDimOffEnabled = ConstantPool.GetValue(9) != 0;
            // Unlike the flags above, this int takes the pooled constant itself, not a comparison
            // with zero.
            this.HasMinDimCurrentLevel = ConstantPool.GetValue(9);

            // Each getter on the defaults class builds a new dictionary, so this instance owns its
            // own tables and can change them without touching other instances.
            this.AvailableCurves = MinDimLevel1To10VViewModelDefaults.CurveSelectionDefaults;
            this.AvailableFadeTimes = MinDimLevel1To10VViewModelDefaults.FadeTimeDefaults;

            ((Parameter<int>)this.Parameters[ParameterKeys.LightLevelKey]).Min = ConstantPool.GetValue(9);
            ((Parameter<int>)this.Parameters[ParameterKeys.LightLevelKey]).Max = ConstantPool.GetValue(17);
            ((Parameter<int>)this.Parameters[ParameterKeys.LightLevelKey]).Value = ConstantPool.GetValue(9);
            ((Parameter<int>)this.Parameters[ParameterKeys.MinDimCurrentLevelKey]).Min = ConstantPool.GetValue(9);
            ((Parameter<int>)this.Parameters[ParameterKeys.MinDimCurrentLevelKey]).Max = ConstantPool.GetValue(17);
            ((Parameter<int>)this.Parameters[ParameterKeys.MinDimCurrentLevelKey]).Value = ConstantPool.GetValue(9);
            ((Parameter<int>)this.Parameters[ParameterKeys.EnableMinDimCurrentLevelKey]).Min = ConstantPool.GetValue(9);
            ((Parameter<int>)this.Parameters[ParameterKeys.EnableMinDimCurrentLevelKey]).Max = ConstantPool.GetValue(7);
            ((Parameter<int>)this.Parameters[ParameterKeys.EnableMinDimCurrentLevelKey]).Value = ConstantPool.GetValue(9);
            ((Parameter<byte>)this.Parameters[ParameterKeys.CurveSelectionKey]).Min = (byte)ConstantPool.GetValue(9);
            ((Parameter<byte>)this.Parameters[ParameterKeys.CurveSelectionKey]).Max = (byte)ConstantPool.GetValue(11);
            ((Parameter<byte>)this.Parameters[ParameterKeys.CurveSelectionKey]).Value = (byte)ConstantPool.GetValue(9);
            ((Parameter<bool>)this.Parameters[ParameterKeys.EnabledDimToOffKey]).Min = ConstantPool.GetValue(9) != 0;
            ((Parameter<bool>)this.Parameters[ParameterKeys.EnabledDimToOffKey]).Max = ConstantPool.GetValue(7) != 0;
            ((Parameter<bool>)this.Parameters[ParameterKeys.EnabledDimToOffKey]).Value = ConstantPool.GetValue(9) != 0;

            // Another fresh copy of the fade table, used only to derive the fade on and fade off
            // bounds.
            Dictionary<byte, string> fadeTime = MinDimLevel1To10VViewModelDefaults.FadeTimeDefaults;
            // The bounds come from the smallest and largest keys, not from the order the entries
            // were listed in. For keys {2, 0, 5}, Min gives 0 and Max gives 5. The table must not
            // be empty, or Min and Max throw.
            var minFadeTime = fadeTime.Keys.Min();
            var maxFadeTime = fadeTime.Keys.Max();
            ((Parameter<byte>)this.Parameters[ParameterKeys.FadeOnTimeKey]).Min = minFadeTime;
            ((Parameter<byte>)this.Parameters[ParameterKeys.FadeOnTimeKey]).Max = maxFadeTime;
            ((Parameter<byte>)this.Parameters[ParameterKeys.FadeOnTimeKey]).Value = (byte)ConstantPool.GetValue(9);
            ((Parameter<byte>)this.Parameters[ParameterKeys.FadeOffTimeKey]).Min = minFadeTime;
            ((Parameter<byte>)this.Parameters[ParameterKeys.FadeOffTimeKey]).Max = maxFadeTime;
            ((Parameter<byte>)this.Parameters[ParameterKeys.FadeOffTimeKey]).Value = (byte)ConstantPool.GetValue(10);

            ((Parameter<bool>)this.Parameters[ParameterKeys.EnabledFastFadeKey]).Min = ConstantPool.GetValue(9) != 0;
            ((Parameter<bool>)this.Parameters[ParameterKeys.EnabledFastFadeKey]).Max = ConstantPool.GetValue(7) != 0;
            ((Parameter<bool>)this.Parameters[ParameterKeys.EnabledFastFadeKey]).Value = ConstantPool.GetValue(9) != 0;
            ((Parameter<bool>)this.Parameters[ParameterKeys.DimOffEnabledKey]).Min = ConstantPool.GetValue(9) != 0;
            ((Parameter<bool>)this.Parameters[ParameterKeys.DimOffEnabledKey]).Max = ConstantPool.GetValue(7) != 0;
            ((Parameter<bool>)this.Parameters[ParameterKeys.DimOffEnabledKey]).Value = ConstantPool.GetValue(9) != 0;

            // The delegates point at static methods. The copy constructor assigns them again
            // instead of reading them from the source, so every instance uses the same validation
            // and correction methods.
            this.ValidateModelDelegate = MinDimValidation.ValidateViewModel;

            this.CorrectModelDelegate = MinDimValidation.ValidateViewModelInput;
        }

        /// <summary>
        /// Used only by Clone. It builds a new parameter dictionary before anything is copied into
        /// it, so the clone holds its own Parameter objects rather than the source's.
        /// </summary>
        private MinDimLevel1To10VViewModelData(MinDimLevel1To10VViewModelData model)
            : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            this.InitializeParameterDictionary();

            // Calls the base implementation directly, not this class's Copy override, so no view
            // model changed notification fires during construction.
            base.Copy(model);
            this.OriginalMinDimLevel = model.OriginalMinDimLevel;
            // Copying the dictionaries means that later edits to the clone's tables never reach
            // the source.
            this.AvailableCurves = new Dictionary<byte, string>(model.AvailableCurves);
            this.AvailableFadeTimes = new Dictionary<byte, string>(model.AvailableFadeTimes);
            this.HasCurveSelection = model.HasCurveSelection;
            this.HasDimToOff = model.HasDimToOff;
            this.HasFastFade = model.HasFastFade;
            this.HasDimOffThreshold = model.HasDimOffThreshold;
            this.HasFadeOnFadeOff = model.HasFadeOnFadeOff;
            this.HasDimOffEnabled = model.HasDimOffEnabled;
            this.EnabledDimtoOffthreshold = model.EnabledDimtoOffthreshold;
            // Of the typed parameters, this is the only Value this constructor copies explicitly.
            // The rest depend on what base.Copy carries over.
            this.EnabledFastFade.Value = model.EnabledFastFade.Value;
            this.HasMinDimCurrentLevel = model.HasMinDimCurrentLevel;
            this.ValidateModelDelegate = MinDimValidation.ValidateViewModel;
            this.CorrectModelDelegate = MinDimValidation.ValidateViewModelInput;
        }

        /// <summary>
        /// Unlike the other Has flags, the public constructor never sets this one. It changes only
        /// through Copy, the copy constructor or its setter.
        /// </summary>
        public bool HasCurveSelection { get; set; }

        public int OriginalMinDimLevel { get; set; }

        public bool HasDimToOff { get; set; }

        public bool HasFastFade { get; set; }

        public bool HasDimOffThreshold { get; set; }

        public bool HasFadeOnFadeOff { get; set; }

        public bool HasDimOffEnabled { get; set; }

        /// <summary>
        /// Although it is named like a flag, this is an int that the constructor sets to a pooled
        /// constant. Both copy paths copy it as is.
        /// </summary>
        public int HasMinDimCurrentLevel { get; set; }

        public int MinimumMinDimCurrentLevel { get; set; }

        public int MaximumMinDimCurrentLevel { get; set; }

        public int DefaultMinDimCurrentLevel { get; set; }

        /// <summary>
        /// Each typed accessor looks up its key on every get and casts the entry. The cast type
        /// must match the type created in InitializeParameterDictionary, or the get throws
        /// InvalidCastException.
        /// </summary>
        public Parameter<int> EnableMinDimCurrentLevel
        {
            get { return (Parameter<int>)this.Parameters[ParameterKeys.EnableMinDimCurrentLevelKey]; }
        }

        public Parameter<int> LightLevel
        {
            get { return (Parameter<int>)this.Parameters[ParameterKeys.LightLevelKey]; }
        }

        public Parameter<int> MinDimCurrentLevel
        {
            get { return (Parameter<int>)this.Parameters[ParameterKeys.MinDimCurrentLevelKey]; }
        }

        public Parameter<byte> CurveSelection
        {
            get { return (Parameter<byte>)this.Parameters[ParameterKeys.CurveSelectionKey]; }
        }

        public Parameter<bool> EnabledDimToOff
        {
            get { return (Parameter<bool>)this.Parameters[ParameterKeys.EnabledDimToOffKey]; }
        }

        public Parameter<byte> FadeOnTime
        {
            get { return (Parameter<byte>)this.Parameters[ParameterKeys.FadeOnTimeKey]; }
        }

        public Parameter<byte> FadeOffTime
        {
            get { return (Parameter<byte>)this.Parameters[ParameterKeys.FadeOffTimeKey]; }
        }

        public Parameter<bool> EnabledFastFade
        {
            get { return (Parameter<bool>)this.Parameters[ParameterKeys.EnabledFastFadeKey]; }
        }

        /// <summary>
        /// This plain int is separate from the EnabledDimToOff parameter and is not part of the
        /// parameter dictionary. Both copy paths copy it.
        /// </summary>
        public int EnabledDimtoOffthreshold { get; set; }

        public Dictionary<byte, string> AvailableCurves { get; set; }

        public Dictionary<byte, string> AvailableFadeTimes { get; set; }

        /// <summary>
        /// Returns a deep enough copy that the parameters and both label tables are new objects,
        /// built through the private copy constructor.
        /// </summary>
        public override object Clone()
        {
            return new MinDimLevel1To10VViewModelData(this);
        }

        /// <summary>
        /// Reads the current AvailableCurves, which callers can replace through its setter. A
        /// CurveSelection value with no entry in that table returns a fixed label instead of
        /// throwing.
        /// </summary>
        public string GetSelectedCurve()
        {
            if (this.AvailableCurves.ContainsKey(this.CurveSelection.Value))
            {
                return this.AvailableCurves[this.CurveSelection.Value];
            }

            return Strings.MaximumCurrentLevelLabel;
        }

        /// <summary>
        /// Shares the AvailableFadeTimes table with GetSelectedFadeOffTime. Both methods fall back
        /// to the same label when the byte has no entry.
        /// </summary>
        public string GetSelectedFadeOnTime()
        {
            if (this.AvailableFadeTimes.ContainsKey(this.FadeOnTime.Value))
            {
                return this.AvailableFadeTimes[this.FadeOnTime.Value];
            }

            return Strings.ProductNameLabel;
        }

        /// <summary>
        /// Same lookup as GetSelectedFadeOnTime, keyed by FadeOffTime.Value instead.
        /// </summary>
        public string GetSelectedFadeOffTime()
        {
            if (this.AvailableFadeTimes.ContainsKey(this.FadeOffTime.Value))
            {
                return this.AvailableFadeTimes[this.FadeOffTime.Value];
            }

            return Strings.ProductNameLabel;
        }

        /// <summary>
        /// The cast with as gives null for a null argument or for a view model of another type, so
        /// either case returns false without comparing parameters.
        /// </summary>
        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            var otherMinLevelCurrent = other as MinDimLevel1To10VViewModelData;
            if (otherMinLevelCurrent != null)
            {
                return base.EqualsWithParams(otherMinLevelCurrent, compareEnable, compareConfiguration);
            }
            return false;
        }

        /// <summary>
        /// The order is fixed: the base state first, then this class's flags and tables, and the
        /// change notification last, so listeners only see a fully updated model.
        /// </summary>
        public override void Copy(FeatureViewModel model)
        {
            base.Copy(model);

            // A direct cast, so passing any other FeatureViewModel type throws
            // InvalidCastException after base.Copy has already run.
            var modelMinDim = (MinDimLevel1To10VViewModelData)model;

            this.HasCurveSelection = modelMinDim.HasCurveSelection;
            this.OriginalMinDimLevel = modelMinDim.OriginalMinDimLevel;
            this.HasDimToOff = modelMinDim.HasDimToOff;
            this.HasFastFade = modelMinDim.HasFastFade;
            this.HasDimOffThreshold = modelMinDim.HasDimOffThreshold;
            this.HasFadeOnFadeOff = modelMinDim.HasFadeOnFadeOff;
            this.HasDimOffEnabled = modelMinDim.HasDimOffEnabled;
            this.HasMinDimCurrentLevel = modelMinDim.HasMinDimCurrentLevel;
            this.EnabledFastFade.Value = modelMinDim.EnabledFastFade.Value;
            this.EnabledDimtoOffthreshold = modelMinDim.EnabledDimtoOffthreshold;
            // The tables are copied rather than shared, as in the copy constructor, so the two
            // models stay independent.
            this.AvailableCurves = new Dictionary<byte, string>(modelMinDim.AvailableCurves);
            this.AvailableFadeTimes = new Dictionary<byte, string>(modelMinDim.AvailableFadeTimes);
            // The boolean argument comes from the pooled constant compared with zero.
            this.InvokeViewModelChanged(ConstantPool.GetValue(9) != 0);
        }

        /// <summary>
        /// Every call replaces Parameters with a new dictionary, dropping any earlier values.
        /// Sealing the method keeps subclasses from changing the layout that the constructor calls
        /// it for and relies on.
        /// </summary>
        public sealed override void InitializeParameterDictionary()
        {
            var parameters = new Dictionary<string, Parameter>();

            // All nine entries pass the same three pooled-constant arguments. Only the light level
            // (percentage) and the minimum dim current (milliampere) get a Unit. Dictionary.Add
            // throws ArgumentException if two key properties resolve to the same string.
            parameters.Add(ParameterKeys.LightLevelKey, new Parameter<int>(ParameterKeys.LightLevelKey, Strings.DimOffThresholdLabel, ConstantPool.GetValue(7) != 0, (ulong)ConstantPool.GetValue(18), ConstantPool.GetValue(9) != 0) { Unit = FeatureGenericStrings.ViewModel_Percentage });
            parameters.Add(ParameterKeys.MinDimCurrentLevelKey, new Parameter<int>(ParameterKeys.MinDimCurrentLevelKey, Strings.MinDimLevelDescription, ConstantPool.GetValue(7) != 0, (ulong)ConstantPool.GetValue(18), ConstantPool.GetValue(9) != 0) { Unit = FeatureGenericStrings.ViewModel_MilliAmpere });
            parameters.Add(ParameterKeys.CurveSelectionKey, new Parameter<byte>(ParameterKeys.CurveSelectionKey, Strings.CurveSelectionLabel, ConstantPool.GetValue(7) != 0, (ulong)ConstantPool.GetValue(18), ConstantPool.GetValue(9) != 0));
            parameters.Add(ParameterKeys.EnabledDimToOffKey, new Parameter<bool>(ParameterKeys.EnabledDimToOffKey, Strings.MaximumLevelLabel, ConstantPool.GetValue(7) != 0, (ulong)ConstantPool.GetValue(18), ConstantPool.GetValue(9) != 0));
            parameters.Add(ParameterKeys.FadeOnTimeKey, new Parameter<byte>(ParameterKeys.FadeOnTimeKey, Strings.FadeOnFadeOffLabel, ConstantPool.GetValue(7) != 0, (ulong)ConstantPool.GetValue(18), ConstantPool.GetValue(9) != 0));
            parameters.Add(ParameterKeys.FadeOffTimeKey, new Parameter<byte>(ParameterKeys.FadeOffTimeKey, Strings.FastFadeLabel, ConstantPool.GetValue(7) != 0, (ulong)ConstantPool.GetValue(18), ConstantPool.GetValue(9) != 0));
            parameters.Add(ParameterKeys.EnabledFastFadeKey, new Parameter<bool>(ParameterKeys.EnabledFastFadeKey, Strings.DimToOffLabel, ConstantPool.GetValue(7) != 0, (ulong)ConstantPool.GetValue(18), ConstantPool.GetValue(9) != 0));
            parameters.Add(ParameterKeys.DimOffEnabledKey, new Parameter<bool>(ParameterKeys.DimOffEnabledKey, Strings.MaximumLevelLabel, ConstantPool.GetValue(7) != 0, (ulong)ConstantPool.GetValue(18), ConstantPool.GetValue(9) != 0));
            parameters.Add(ParameterKeys.EnableMinDimCurrentLevelKey, new Parameter<int>(ParameterKeys.EnableMinDimCurrentLevelKey, Strings.CurrentLevelLabel, ConstantPool.GetValue(7) != 0, (ulong)ConstantPool.GetValue(18), ConstantPool.GetValue(9) != 0));
            // The dictionary is assigned only after all entries are added, so Parameters never
            // holds a half-built set.
            this.Parameters = parameters;
        }

        /// <summary>
        /// Each key is resolved through StringLookup on every get. InitializeParameterDictionary
        /// and the typed accessors both use these properties, which keeps the stored key and the
        /// lookup key identical.
        /// </summary>
        private static class ParameterKeys
        {
            public static string LightLevelKey
            {
                get { return StringLookup.LookupString(31474); }
            }

            public static string MinDimCurrentLevelKey
            {
                get { return StringLookup.LookupString(31470); }
            }

            public static string CurveSelectionKey
            {
                get { return StringLookup.LookupString(31452); }
            }

            public static string EnabledDimToOffKey
            {
                get { return StringLookup.LookupString(31436); }
            }

            public static string FadeOnTimeKey
            {
                get { return StringLookup.LookupString(31539); }
            }

            public static string FadeOffTimeKey
            {
                get { return StringLookup.LookupString(31532); }
            }

            public static string EnabledFastFadeKey
            {
                get { return StringLookup.LookupString(31518); }
            }

            public static string DimOffEnabledKey
            {
                get { return StringLookup.LookupString(31503); }
            }

            public static string EnableMinDimCurrentLevelKey
            {
                get { return StringLookup.LookupString(31594); }
            }
        }
    }

    /// <summary>
    /// Provides the label tables and the dim level constant that the view model and other feature
    /// code read.
    /// </summary>
    public static class MinDimLevel1To10VViewModelDefaults
    {
        /// <summary>
        /// Lowest light level while the reversed linear curve is selected.
        /// </summary>
        public const int DefaultDimCurveMinDimLevel = 0;

        /// <summary>
        /// Six curves keyed by pooled constants. CurveSelection takes its Min and Max from separate
        /// constants in the constructor, not from these keys. Its Max uses the same pooled constant
        /// as the last entry's key.
        /// </summary>
        public static Dictionary<byte, string> CurveSelectionDefaults
        {
            get
            {
                return new Dictionary<byte, string>
                           {
                               { (byte)ConstantPool.GetValue(9), Strings.CurvedCurveName },
                               { (byte)ConstantPool.GetValue(7), Strings.Linear1To8VCurveName },
                               { (byte)ConstantPool.GetValue(13), Strings.Linear1To9VCurveName },
                               { (byte)ConstantPool.GetValue(14), Strings.Log1To8VCurveName },
                               { (byte)ConstantPool.GetValue(10), Strings.ReversedLinear1To9VCurveName },
                               { (byte)ConstantPool.GetValue(11), Strings.ReversedLinear0To5VCurveName }
                           };
            }
        }

        /// <summary>
        /// Five fade times. The constructor derives the fade on and fade off bounds from this
        /// table's smallest and largest keys. As with the curves, two keys resolving to the same
        /// byte would make the collection initializer throw ArgumentException.
        /// </summary>
        public static Dictionary<byte, string> FadeTimeDefaults
        {
            get
            {
                return new Dictionary<byte, string>
                           {
                               { (byte)ConstantPool.GetValue(9), Strings.ProductDescriptionLabel },
                               { (byte)ConstantPool.GetValue(7), Strings.MinDimLevelTitle },
                               { (byte)ConstantPool.GetValue(13), Strings.DefaultCurveLabel },
                               { (byte)ConstantPool.GetValue(14), Strings.DefaultLevelLabel },
                               { (byte)ConstantPool.GetValue(10), Strings.MinimumCurrentLevelLabel }
                           };
            }
        }
    }
}
