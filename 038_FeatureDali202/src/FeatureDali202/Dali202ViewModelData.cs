/*
 * Holds the seven byte-sized emergency-test parameters for the settings view. The protected
 * constructor builds the parameter dictionary and then fills it with factory limits and defaults.
 * Clone uses a private copy constructor that builds a fresh dictionary and copies values from the
 * source through base.Copy. Copy and EqualsViewModelFromDevice accept only another
 * Dali202ViewModelData: Copy throws on any other type, while the comparison returns false. Typed
 * properties read each parameter back out of the shared Parameters dictionary by its FeatureSet
 * key.
 */
using FeatureGenerics.ViewModel;
using System;
using System.Collections.Generic;
using Utility;

namespace FeatureDali202
{
    public class Dali202ViewModelData : FeatureViewModel
    {
        /// <summary>
        /// InitializeParameterDictionary must run before InitializeFactoryParameterDictionary,
        /// because the factory step indexes Parameters and would throw on missing keys. HasEnabled
        /// is set false here and ProlongTimeMultiplyFactor starts at 0.50.
        /// </summary>
        protected Dali202ViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null) : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            HasEnabled = false;
            ProlongTimeMultiplyFactor = 0.50;
            InitializeParameterDictionary();
            InitializeFactoryParameterDictionary();
        }

        /// <summary>
        /// Skips the factory defaults: the new dictionary gets its values from the source model
        /// through base.Copy instead. ProlongTimeMultiplyFactor is copied by hand.
        /// </summary>
        private Dali202ViewModelData(Dali202ViewModelData model) : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            ProlongTimeMultiplyFactor = model.ProlongTimeMultiplyFactor;
            InitializeParameterDictionary();
            base.Copy(model);
        }

        /// <summary>
        /// Set to 0.50 by the protected constructor and carried over by the copy constructor.
        /// </summary>
        public double ProlongTimeMultiplyFactor { get; set; }

        /// <summary>
        /// Each typed accessor throws if its key is missing from Parameters or if the stored entry
        /// is not a Parameter&lt;byte&gt;.
        /// </summary>
        public Parameter<byte> EmergencyLevel => (Parameter<byte>)Parameters[FeatureSet.Dali202.EmergencyLevel];

        public Parameter<byte> ProlongTime => (Parameter<byte>)Parameters[FeatureSet.Dali202.ProlongTime];

        public Parameter<byte> FunctionTestInterval => (Parameter<byte>)Parameters[FeatureSet.Dali202.FunctionTestInterval];

        public Parameter<byte> DurationTestInterval => (Parameter<byte>)Parameters[FeatureSet.Dali202.DurationTestInterval];

        public Parameter<byte> TestExecutionTimeout => (Parameter<byte>)Parameters[FeatureSet.Dali202.TestExecutionTimeout];

        public Parameter<byte> LampEmergencyTime => (Parameter<byte>)Parameters[FeatureSet.Dali202.LampEmergencyTime];

        public Parameter<byte> LampTotalOperationTime => (Parameter<byte>)Parameters[FeatureSet.Dali202.LampTotalOperationTime];

        /// <summary>
        /// Returns a separate instance with its own Parameters dictionary, built through the
        /// private copy constructor.
        /// </summary>
        public override object Clone()
        {
            return new Dali202ViewModelData(this);
        }

        /// <summary>
        /// Type-checks first, so a model of another type throws before any value is copied. After
        /// base.Copy, the change event is raised with false.
        /// </summary>
        public override void Copy(FeatureViewModel model)
        {
            var dali202Model = model as Dali202ViewModelData;
            if (dali202Model == null)
            {
                throw new ArgumentException("Invalid object dali202Model, cannot copy data");
            }

            base.Copy(model);
            InvokeViewModelChanged(false);
        }

        /// <summary>
        /// A model of another type compares as unequal, not as an error; otherwise the comparison
        /// is left to EqualsWithParams with the same two flags.
        /// </summary>
        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            var dali202Model = other as Dali202ViewModelData;
            if (dali202Model == null)
            {
                return false;
            }

            return base.EqualsWithParams(dali202Model, compareEnable, compareConfiguration);
        }

        /// <summary>
        /// Because this override is sealed, the call from the constructors always runs this
        /// version. It replaces Parameters with a new dictionary holding the seven keys read by the
        /// typed properties above.
        /// </summary>
        public sealed override void InitializeParameterDictionary()
        {
            Parameters = new Dictionary<string, Parameter>
            {
                {
                    FeatureSet.Dali202.EmergencyLevel, new Parameter<byte>(FeatureSet.Dali202.EmergencyLevel,
                    Strings.LocalizedMessage2, true, 4, false)
                },
                {
                    FeatureSet.Dali202.ProlongTime,
                    new Parameter<byte>(FeatureSet.Dali202.ProlongTime, Strings.LocalizedMessage6, true, 4, false)
                },
                {
                    FeatureSet.Dali202.FunctionTestInterval,
                    new Parameter<byte>(FeatureSet.Dali202.FunctionTestInterval, Strings.LocalizedMessage3, true, 4, false)
                },
                {
                    FeatureSet.Dali202.DurationTestInterval,
                    new Parameter<byte>(FeatureSet.Dali202.DurationTestInterval, Strings.LocalizedMessage1, true, 4, false)
                },
                {
                    FeatureSet.Dali202.TestExecutionTimeout,
                    new Parameter<byte>(FeatureSet.Dali202.TestExecutionTimeout, Strings.LocalizedMessage7, true, 4, false)
                },
                {
                    FeatureSet.Dali202.LampEmergencyTime,
                    new Parameter<byte>(FeatureSet.Dali202.LampEmergencyTime, Strings.LocalizedMessage4, true, 4, false)
                },
                {
                    FeatureSet.Dali202.LampTotalOperationTime,
                    new Parameter<byte>(FeatureSet.Dali202.LampTotalOperationTime, Strings.LocalizedMessage5, true, 4, false)
                },
            };
        }

        /// <summary>
        /// Sets Max, then Min, then Value for each parameter. Every key used here must already
        /// exist in Parameters, or the indexer throws. Max follows the settings control's limits
        /// where it has one; the lamp times, which it only shows, keep 5.
        /// </summary>
        private void InitializeFactoryParameterDictionary()
        {
            ((Parameter<byte>)Parameters[FeatureSet.Dali202.EmergencyLevel]).Max = 254;
            ((Parameter<byte>)Parameters[FeatureSet.Dali202.EmergencyLevel]).Min = 0;
            ((Parameter<byte>)Parameters[FeatureSet.Dali202.EmergencyLevel]).Value = 6;

            ((Parameter<byte>)Parameters[FeatureSet.Dali202.ProlongTime]).Max = 255;
            ((Parameter<byte>)Parameters[FeatureSet.Dali202.ProlongTime]).Min = 0;
            ((Parameter<byte>)Parameters[FeatureSet.Dali202.ProlongTime]).Value = 0;

            ((Parameter<byte>)Parameters[FeatureSet.Dali202.FunctionTestInterval]).Max = 255;
            ((Parameter<byte>)Parameters[FeatureSet.Dali202.FunctionTestInterval]).Min = 0;
            ((Parameter<byte>)Parameters[FeatureSet.Dali202.FunctionTestInterval]).Value = 7;

            ((Parameter<byte>)Parameters[FeatureSet.Dali202.DurationTestInterval]).Max = 97;
            ((Parameter<byte>)Parameters[FeatureSet.Dali202.DurationTestInterval]).Min = 0;
            ((Parameter<byte>)Parameters[FeatureSet.Dali202.DurationTestInterval]).Value = 9;

            ((Parameter<byte>)Parameters[FeatureSet.Dali202.TestExecutionTimeout]).Max = 255;
            ((Parameter<byte>)Parameters[FeatureSet.Dali202.TestExecutionTimeout]).Min = 0;
            ((Parameter<byte>)Parameters[FeatureSet.Dali202.TestExecutionTimeout]).Value = 7;

            ((Parameter<byte>)Parameters[FeatureSet.Dali202.LampEmergencyTime]).Max = 5;
            ((Parameter<byte>)Parameters[FeatureSet.Dali202.LampEmergencyTime]).Min = 0;
            ((Parameter<byte>)Parameters[FeatureSet.Dali202.LampEmergencyTime]).Value = 0;

            ((Parameter<byte>)Parameters[FeatureSet.Dali202.LampTotalOperationTime]).Max = 5;
            ((Parameter<byte>)Parameters[FeatureSet.Dali202.LampTotalOperationTime]).Min = 0;
            ((Parameter<byte>)Parameters[FeatureSet.Dali202.LampTotalOperationTime]).Value = 0;
        }
    }
}
