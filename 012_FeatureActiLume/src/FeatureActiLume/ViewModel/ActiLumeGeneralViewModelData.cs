/*
 * Holds the ActiLume feature's ten named parameters (region, mode, calibrated setpoint,
 * configuration, HVAC messages, occupancy sharing, fade time, IR channel, burn-in, walk test) in
 * the inherited Parameters dictionary, which InitializeParameterDictionary builds and the typed
 * properties read back by key. The public constructor builds the dictionary and then sets the
 * range of each integer parameter from the default lookup tables. Clone goes through the protected
 * copy constructor, which builds a fresh dictionary before the base copy runs.
 * EqualsViewModelFromDevice compares header fields and, optionally, every parameter.
 * ApplyDeviceSpecificDefaults overwrites all values from one defaults object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FeatureActiLume.ViewModelDefaults;
using FeatureActiLume.ViewModelDefaults.DeviceSpecificDefaults;
using FeatureGenerics;
using FeatureGenerics.ViewModel;

namespace FeatureActiLume.ViewModel
{
    /// <summary>
    /// ActiLume feature general properties
    /// </summary>
    public class ActiLumeGeneralViewModelData : FeatureViewModelWithFullFunctionality
    {
        /// <summary>
        /// Copy constructor used by Clone. FullFunctionality is set first, then the clone gets its
        /// own dictionary of new Parameter objects before base.Copy is called with the source. The
        /// Min and Max setting done by the public constructor does not happen here.
        /// </summary>
        protected ActiLumeGeneralViewModelData(ActiLumeGeneralViewModelData model)
            : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            FullFunctionality = model.FullFunctionality;
            InitializeParameterDictionary();
            base.Copy(model);
        }

        public ActiLumeGeneralViewModelData(string featureId, string readableName, bool fullFunctionality, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            // HasEnabled is always false for this feature, and EqualsViewModelFromDevice compares
            // it first.
            HasEnabled = false;
            FullFunctionality = fullFunctionality;
            InitializeParameterDictionary();

            // Each integer range runs from the smallest to the largest key of its lookup table.
            // For example, keys {1, 2, 5} give Min 1 and Max 5, so values that fall in a gap such
            // as 3 are still inside the range. An empty table would make LINQ Min throw
            // InvalidOperationException.
            var devices = ActiLumeGeneralViewModelDefaults.Regions;
            ((Parameter<int>) Parameters[ParameterNames.RegionParameterName]).Min = devices.Keys.Min();
            ((Parameter<int>) Parameters[ParameterNames.RegionParameterName]).Max = devices.Keys.Max();

            ((Parameter<int>) Parameters[ParameterNames.CalibratedSetpointParameterName]).Min = ActiLumeGeneralViewModelDefaults.MinCalibratedSetpoint;
            ((Parameter<int>) Parameters[ParameterNames.CalibratedSetpointParameterName]).Max = ActiLumeGeneralViewModelDefaults.MaxCalibratedSetpoint;

            var conf = ActiLumeGeneralViewModelDefaults.Configurations;
            ((Parameter<int>) Parameters[ParameterNames.ConfigurationParameterName]).Min = conf.Keys.Min();
            ((Parameter<int>) Parameters[ParameterNames.ConfigurationParameterName]).Max = conf.Keys.Max();

            var xchs = ActiLumeGeneralViewModelDefaults.OccupancyModes;
            ((Parameter<int>) Parameters[ParameterNames.OccupancySharingParameterName]).Min = xchs.Keys.Min();
            ((Parameter<int>) Parameters[ParameterNames.OccupancySharingParameterName]).Max = xchs.Keys.Max();

            var irs = ActiLumeGeneralViewModelDefaults.IrChannels;
            ((Parameter<int>) Parameters[ParameterNames.IrChannelParameterName]).Min = irs.Keys.Min();
            ((Parameter<int>) Parameters[ParameterNames.IrChannelParameterName]).Max = irs.Keys.Max();

            var fades = ActiLumeGeneralViewModelDefaults.FadeTimes;
            ((Parameter<int>) Parameters[ParameterNames.FadeTimeParameterName]).Min = fades.Keys.Min();
            ((Parameter<int>) Parameters[ParameterNames.FadeTimeParameterName]).Max = fades.Keys.Max();

            var modes = ActiLumeGeneralViewModelDefaults.Modes;
            ((Parameter<int>) Parameters[ParameterNames.Mode]).Min = modes.Keys.Min();
            ((Parameter<int>) Parameters[ParameterNames.Mode]).Max = modes.Keys.Max();
        }

        /// <summary>
        /// The same strings serve as dictionary keys and as the parameter names passed to each
        /// Parameter, so the initializer and the typed properties must use these members and never
        /// literals.
        /// </summary>
        private static class ParameterNames
        {
            public static string RegionParameterName
            {
                get { return "Region"; }
            }

            public static string Mode
            {
                get { return "Mode"; }
            }

            public static string CalibratedSetpointParameterName
            {
                get { return "CalibratedSetpoint"; }
            }

            public static string ConfigurationParameterName
            {
                get { return "Configuration"; }
            }

            public static string SendHvacMessagesParameterName
            {
                get { return "SendHvacMessages"; }
            }

            public static string OccupancySharingParameterName
            {
                get { return "OccupancySharing"; }
            }

            public static string FadeTimeParameterName
            {
                get { return "FadeTime"; }
            }

            public static string IrChannelParameterName
            {
                get { return "IrChannel"; }
            }

            public static string BurnInParameterName
            {
                get { return "BurnIn"; }
            }

            public static string WalkTestParameterName
            {
                get { return "WalkTest"; }
            }
        }

        /// <summary>
        /// Each typed property looks its parameter up by key and casts it. A missing key throws
        /// KeyNotFoundException, and a Parameter of the wrong generic type throws
        /// InvalidCastException.
        /// </summary>
        public Parameter<int> Region
        {
            get { return (Parameter<int>) Parameters[ParameterNames.RegionParameterName]; }
        }

        public Parameter<int> Mode
        {
            get { return (Parameter<int>) Parameters[ParameterNames.Mode]; }
        }

        public Parameter<int> CalibratedSetpoint
        {
            get { return (Parameter<int>) Parameters[ParameterNames.CalibratedSetpointParameterName]; }
        }

        public Parameter<int> Configuration
        {
            get { return (Parameter<int>) Parameters[ParameterNames.ConfigurationParameterName]; }
        }

        public Parameter<bool> SendHvacMessages
        {
            get { return (Parameter<bool>) Parameters[ParameterNames.SendHvacMessagesParameterName]; }
        }

        public Parameter<int> OccupancySharing
        {
            get { return (Parameter<int>) Parameters[ParameterNames.OccupancySharingParameterName]; }
        }

        public Parameter<int> FadeTime
        {
            get { return (Parameter<int>) Parameters[ParameterNames.FadeTimeParameterName]; }
        }

        public Parameter<int> IrChannel
        {
            get { return (Parameter<int>) Parameters[ParameterNames.IrChannelParameterName]; }
        }

        public Parameter<bool> BurnIn
        {
            get { return (Parameter<bool>) Parameters[ParameterNames.BurnInParameterName]; }
        }

        public Parameter<bool> WalkTest
        {
            get { return (Parameter<bool>) Parameters[ParameterNames.WalkTestParameterName]; }
        }

        /// <summary>
        /// The copy is built through the protected constructor, so it is a new
        /// ActiLumeGeneralViewModelData with its own parameter dictionary.
        /// </summary>
        public override object Clone()
        {
            return new ActiLumeGeneralViewModelData(this);
        }

        /// <summary>
        /// Any other type gives false. Because the results are combined with &amp;= rather than
        /// &amp;&amp;, every comparison runs even after a mismatch. With both flags false, only
        /// HasEnabled, FeatureVersion and FullFunctionality decide the result.
        /// </summary>
        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            var model = other as ActiLumeGeneralViewModelData;
            if (model == null) return false;

            var result = HasEnabled == model.HasEnabled;
            result &= FeatureVersion == model.FeatureVersion;
            result &= FullFunctionality == model.FullFunctionality;
            if (compareEnable) result &= FeatureEnabled == model.FeatureEnabled;

            // Without compareConfiguration, parameter values are ignored entirely.
            if (!compareConfiguration) return result;
            result &= Region.Equals(model.Region);
            result &= Mode.Equals(model.Mode);
            result &= CalibratedSetpoint.Equals(model.CalibratedSetpoint);
            result &= Configuration.Equals(model.Configuration);
            result &= SendHvacMessages.Equals(model.SendHvacMessages);
            result &= OccupancySharing.Equals(model.OccupancySharing);
            result &= BurnIn.Equals(model.BurnIn);
            result &= WalkTest.Equals(model.WalkTest);
            result &= IrChannel.Equals(model.IrChannel);
            // FadeTime counts only when this model has FullFunctionality. Since FullFunctionality
            // equality was folded in above, two reduced-function models can differ in FadeTime and
            // still be equal.
            if (FullFunctionality) result &= FadeTime.Equals(model.FadeTime);

            return result;
        }

        /// <summary>
        /// Only another ActiLumeGeneralViewModelData is accepted. FullFunctionality is taken first,
        /// then the base copy runs, and the change notification is raised once at the end, after
        /// every value has been copied.
        /// </summary>
        public override void Copy(FeatureViewModel model)
        {
            var newModel = model as ActiLumeGeneralViewModelData;
            if (newModel == null) throw new ArgumentException("model is not a ActiLumeGeneralViewModelData");

            FullFunctionality = newModel.FullFunctionality;

            base.Copy(newModel);
            InvokeViewModelChanged(false);
        }

        public override bool ExtendedEquals(FeatureViewModel other)
        {
            var model = other as ActiLumeGeneralViewModelData;
            // When other is null or of another type, model?.FullFunctionality is a null bool?, and
            // comparing it with a bool yields false.
            var result = FullFunctionality == model?.FullFunctionality;

            return result;
        }

        /// <summary>
        /// Sealed so that the call made from both constructors always runs this body. Each call
        /// replaces Parameters with a new dictionary of default Parameter objects, which drops any
        /// values, Min and Max set before. Region is the only parameter built without the third
        /// argument; the setpoint carries lux and the fade time seconds as units.
        /// </summary>
        public sealed override void InitializeParameterDictionary()
        {
            Parameters = new Dictionary<string, Parameter>
            {
                {ParameterNames.RegionParameterName, new Parameter<int>(ParameterNames.RegionParameterName, Strings.LocalizedText008) },
                {ParameterNames.Mode, new Parameter<int>(ParameterNames.Mode, Strings.LocalizedText006, false) },
                {ParameterNames.CalibratedSetpointParameterName, new Parameter<int>(ParameterNames.CalibratedSetpointParameterName, Strings.LocalizedText002, false){ Unit = FeatureGenericStrings.ViewModel_Lux}},
                {ParameterNames.ConfigurationParameterName, new Parameter<int>(ParameterNames.ConfigurationParameterName, Strings.LocalizedText003, false) },
                {ParameterNames.SendHvacMessagesParameterName, new Parameter<bool>(ParameterNames.SendHvacMessagesParameterName, Strings.LocalizedText009, false) },
                {ParameterNames.OccupancySharingParameterName, new Parameter<int>(ParameterNames.OccupancySharingParameterName, Strings.LocalizedText007, false) },
                {ParameterNames.FadeTimeParameterName, new Parameter<int>(ParameterNames.FadeTimeParameterName, Strings.LocalizedText004, false){Unit = FeatureGenericStrings.ViewModel_Seconds} },
                {ParameterNames.IrChannelParameterName, new Parameter<int>(ParameterNames.IrChannelParameterName, Strings.LocalizedText005, false) },
                {ParameterNames.BurnInParameterName, new Parameter<bool>(ParameterNames.BurnInParameterName, Strings.LocalizedText001, false) },
                {ParameterNames.WalkTestParameterName, new Parameter<bool>(ParameterNames.WalkTestParameterName, Strings.LocalizedText010, false) }
            };
        }

        /// <summary>
        /// Writes all ten values unconditionally, including FadeTime when FullFunctionality is
        /// false. It raises no change notification itself, unlike Copy.
        /// </summary>
        internal void ApplyDeviceSpecificDefaults(IActiLumeGeneralDeviceSpecificDefaults value)
        {
            Region.Value = value.Region;
            Mode.Value = value.Mode;
            CalibratedSetpoint.Value = value.CalibratedSetpoint;
            Configuration.Value = value.Configuration;
            SendHvacMessages.Value = value.SendHvacMessages;
            OccupancySharing.Value = value.OccupancySharing;
            FadeTime.Value = value.FadeTime;
            IrChannel.Value = value.IrChannel;
            BurnIn.Value = value.BurnIn;
            WalkTest.Value = value.WalkTest;
        }
    }
}
