/*
 * Holds the occupancy and daylight feature's settings as typed parameters stored under short keys
 * in the base Parameters dictionary, and gives each one its range and default. The public
 * constructor sets the validation and correction delegates, builds the dictionary, and then
 * applies the limits. Only version 2 and later get limits for occupancy mode and eco level. Three
 * values live outside the dictionary and are copied by hand on Clone and Copy. Comparison with a
 * device model checks ProlongTimeInfinite before the base parameter comparison.
 */
using System;
using System.Collections.Generic;
using FeatureGenerics;
using FeatureGenerics.ViewModel;
using DeviceLayerInterface;
using FeatureGenerics.Validator;

namespace FeatureOccupancyDaylight
{
    public class OccupancyDaylightViewModelData : FeatureViewModel
    {
        #region OccupancyDaylightFeatureParameterStrings
        /// <summary>
        /// Each key is used both as the dictionary key and as the key passed to its Parameter, so
        /// renaming one changes both lookup and identity.
        /// </summary>
        private static class ParameterKeys
        {
            public static string HoldTimeKey { get { return "h"; } }
            public static string ProlongTimeKey { get { return "i"; } }
            public static string GraceFadingKey { get { return "j"; } }
            public static string BackgroundLightLevelKey { get { return "k"; } }
            public static string LedIndicatorKey { get { return "l"; } }
            public static string OccupancyKey { get { return "m"; } }
            public static string DaylightBasedControlKey { get { return "n"; } }
            public static string OccupancyModeKey { get { return "o"; } }
            public static string EcoLevelKey { get { return "p"; } }
        }
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public OccupancyDaylightViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null) : 
            base(featureId, readableName, featureVersion, featureIdExtension)
        {
            ValidateModelDelegate = OccupancyDaylightValidator.ValidateViewModel;

            // Both delegates come from OccupancyDaylightValidator and are set before the
            // parameters exist; the copy constructor sets them the same way.
            CorrectModelDelegate = OccupancyDaylightValidator.Validate;

            // This must run before the limit assignments below, since each lookup indexes
            // Parameters and a missing key throws KeyNotFoundException.
            InitializeParameterDictionary();

            HoldTimeMultiplyFactor = Constants.uk(0);

            (Parameters[ParameterKeys.HoldTimeKey] as Parameter<int>).Min = 1;
            (Parameters[ParameterKeys.HoldTimeKey] as Parameter<int>).Max = Constants.nq(10);
            (Parameters[ParameterKeys.HoldTimeKey] as Parameter<int>).Value = Constants.nq(17);

            (Parameters[ParameterKeys.ProlongTimeKey] as Parameter<int>).Min = 0;
            (Parameters[ParameterKeys.ProlongTimeKey] as Parameter<int>).Max = Constants.nq(3);
            (Parameters[ParameterKeys.ProlongTimeKey] as Parameter<int>).Value = 0;

            (Parameters[ParameterKeys.GraceFadingKey] as Parameter<int>).Min = 0;
            (Parameters[ParameterKeys.GraceFadingKey] as Parameter<int>).Max = Constants.nq(11);
            (Parameters[ParameterKeys.GraceFadingKey] as Parameter<int>).Value = 0;

            (Parameters[ParameterKeys.BackgroundLightLevelKey] as Parameter<int>).Min = 0;
            (Parameters[ParameterKeys.BackgroundLightLevelKey] as Parameter<int>).Max = Constants.nq(12);
            (Parameters[ParameterKeys.BackgroundLightLevelKey] as Parameter<int>).Value = Constants.nq(18);

            (Parameters[ParameterKeys.LedIndicatorKey] as Parameter<bool>).Value = true;
            (Parameters[ParameterKeys.OccupancyKey] as Parameter<bool>).Value = true;
            (Parameters[ParameterKeys.DaylightBasedControlKey] as Parameter<bool>).Value = true;

            // All nine entries exist for every version, because InitializeParameterDictionary adds
            // them all, but version 1 leaves occupancy mode and eco level with whatever the
            // Parameter constructor gives them.
            if (featureVersion >= 2)
            {
                (Parameters[ParameterKeys.OccupancyModeKey] as Parameter<byte>).Min = 0;
                (Parameters[ParameterKeys.OccupancyModeKey] as Parameter<byte>).Max = 2;
                (Parameters[ParameterKeys.OccupancyModeKey] as Parameter<byte>).Value = 0;

                (Parameters[ParameterKeys.EcoLevelKey] as Parameter<byte>).Min = (byte)Constants.nq(8);
                (Parameters[ParameterKeys.EcoLevelKey] as Parameter<byte>).Max = (byte)Constants.nq(12);
                (Parameters[ParameterKeys.EcoLevelKey] as Parameter<byte>).Value = (byte)Constants.nq(12);
            }

            // This flag is not a Parameter, so it is set here and compared on its own in
            // EqualsViewModelFromDevice.
            ProlongTimeInfinite = false;
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="model"></param>
        private OccupancyDaylightViewModelData(OccupancyDaylightViewModelData model) : 
            base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            // The copy constructor does not chain to the public one, so the source's limits and
            // values come in through base.Copy rather than the defaults.
            ValidateModelDelegate = OccupancyDaylightValidator.ValidateViewModel;

            CorrectModelDelegate = OccupancyDaylightValidator.Validate;

            HoldTimeMultiplyFactor = model.HoldTimeMultiplyFactor;

            ProlongTimeInfinite = model.ProlongTimeInfinite;
            // HasScriptV2Values is carried over only here; the Copy override below leaves the
            // target's flag as it was.
            HasScriptV2Values = model.HasScriptV2Values;

            // Fresh Parameter objects are created before base.Copy fills them from model.
            InitializeParameterDictionary();

            // Calling base.Copy skips the override, which would also raise InvokeViewModelChanged
            // from inside the constructor.
            base.Copy(model);
        }

        /// <summary>
        /// If the value is true, it indicates that the version of the model used was higher than version 1. Values supporting V2 to be set on the device
        /// </summary>
        public bool HasScriptV2Values { get; set; }

        /// <summary>
        /// Kept outside Parameters, so both copy paths copy it by hand, and
        /// EqualsViewModelFromDevice does not compare it.
        /// </summary>
        public double HoldTimeMultiplyFactor { get; set; }
        public bool ProlongTimeInfinite { get; set; }
        #region Properties
        /// <summary>
        /// Each property looks up the live entry, so after the dictionary is rebuilt it returns the
        /// new object; the as cast yields null if the entry has another type.
        /// </summary>
        public Parameter<int> HoldTime { get { return (Parameters[ParameterKeys.HoldTimeKey] as Parameter<int>); } }
        public Parameter<int> ProlongTime { get { return (Parameters[ParameterKeys.ProlongTimeKey] as Parameter<int>); } }
        public Parameter<int> GraceFading { get { return (Parameters[ParameterKeys.GraceFadingKey] as Parameter<int>); } }
        public Parameter<int> BackgroundLightLevel { get { return (Parameters[ParameterKeys.BackgroundLightLevelKey] as Parameter<int>); } }

        public Parameter<bool> LedIndicator { get { return (Parameters[ParameterKeys.LedIndicatorKey] as Parameter<bool>); } }
        public Parameter<bool> Occupancy { get { return (Parameters[ParameterKeys.OccupancyKey] as Parameter<bool>); } }
        public Parameter<bool> DaylightBasedControl { get { return (Parameters[ParameterKeys.DaylightBasedControlKey] as Parameter<bool>); } }

        public Parameter<byte> OccupancyMode { get { return (Parameters[ParameterKeys.OccupancyModeKey] as Parameter<byte>); } }
        public Parameter<byte> EcoLevel { get { return (Parameters[ParameterKeys.EcoLevelKey] as Parameter<byte>); } }

        #endregion

        public override object Clone()
        {
            // Goes through the private copy constructor, so the clone keeps HasScriptV2Values,
            // which Copy would not transfer.
            return new OccupancyDaylightViewModelData(this);
        }

        /// <summary>
        /// Any other type, including null, throws ArgumentException. A ProlongTimeInfinite mismatch
        /// returns false whatever compareEnable and compareConfiguration say, while
        /// HoldTimeMultiplyFactor and HasScriptV2Values are never compared.
        /// </summary>
        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            var tempModel = other as OccupancyDaylightViewModelData;

            if (tempModel == null)
            {
                throw new ArgumentException(GetType() + " is not valid");
            }

            if (this.ProlongTimeInfinite != tempModel.ProlongTimeInfinite)
            {
                return false;
            }
            else
            {
                // The uncast other is passed on, and the two flags select which parameters the
                // base comparison checks.
                return this.EqualsWithParams(other, compareEnable, compareConfiguration);
            }
            
        }

        /// <summary>
        /// Throws ArgumentException for a model of another type, then copies the two non-parameter
        /// values before the parameters.
        /// </summary>
        public override void Copy(FeatureViewModel model)
        {
            var tempModel = model as OccupancyDaylightViewModelData;

            if (tempModel == null)
            {
                throw new ArgumentException(GetType() + " is not valid");
            }

            HoldTimeMultiplyFactor = tempModel.HoldTimeMultiplyFactor;

            ProlongTimeInfinite = tempModel.ProlongTimeInfinite;

            base.Copy(model);

            // Raised only after every value is assigned, so listeners see the complete new state.
            InvokeViewModelChanged(false);
        }

        /// <summary>
        /// It is sealed because the constructors call it, and no subclass can change the virtual
        /// call. Each call replaces the whole dictionary and drops the earlier values.
        /// Dictionary.Add throws on a duplicate key, so the nine keys must stay distinct.
        /// </summary>
        public sealed override void InitializeParameterDictionary()
        {
            var tempDictionary = new Dictionary<string, Parameter>();
            // The unit strings label hold time in half minutes, prolong and grace times in
            // seconds, and the background level as a percentage.
            tempDictionary.Add(ParameterKeys.HoldTimeKey, new Parameter<int>(ParameterKeys.HoldTimeKey, Strings.HoldTimeLabel, true, (ulong)Constants.nq(19), false) { Unit = FeatureGenericStrings.ViewModel_HalfMinutes });
            tempDictionary.Add(ParameterKeys.ProlongTimeKey, new Parameter<int>(ParameterKeys.ProlongTimeKey, Strings.ProlongTimeLabel, true, (ulong)Constants.nq(19), false) { Unit = FeatureGenericStrings.ViewModel_Seconds });
            tempDictionary.Add(ParameterKeys.GraceFadingKey, new Parameter<int>(ParameterKeys.GraceFadingKey, Strings.GraceFadingLabel, true, (ulong)Constants.nq(19), false) { Unit = FeatureGenericStrings.ViewModel_Seconds });
            tempDictionary.Add(ParameterKeys.BackgroundLightLevelKey, new Parameter<int>(ParameterKeys.BackgroundLightLevelKey, Strings.BackgroundLightLevelLabel, true, (ulong)Constants.nq(19), false) { Unit = FeatureGenericStrings.ViewModel_Percentage });
            tempDictionary.Add(ParameterKeys.LedIndicatorKey, new Parameter<bool>(ParameterKeys.LedIndicatorKey, Strings.LedIndicatorLabel, true, (ulong)Constants.nq(19), false));
            tempDictionary.Add(ParameterKeys.OccupancyKey, new Parameter<bool>(ParameterKeys.OccupancyKey, Strings.OccupancyLabel, true, (ulong)Constants.nq(19), false));
            tempDictionary.Add(ParameterKeys.DaylightBasedControlKey, new Parameter<bool>(ParameterKeys.DaylightBasedControlKey, Strings.DaylightBasedControlLabel, true, (ulong)Constants.nq(19), false));
            tempDictionary.Add(ParameterKeys.OccupancyModeKey, new Parameter<byte>(ParameterKeys.OccupancyModeKey, Strings.OccupancyModeLabel, true, (ulong)Constants.nq(19), false));
            tempDictionary.Add(ParameterKeys.EcoLevelKey, new Parameter<byte>(ParameterKeys.EcoLevelKey, Strings.EcoLevelLabel, true, (ulong)Constants.nq(19), false));
            Parameters = tempDictionary;
        }
    }
}
