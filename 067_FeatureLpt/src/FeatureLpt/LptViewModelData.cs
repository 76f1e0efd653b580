/*
 * Holds an LPT feature as a view model with three byte parameters (execution state, test id and
 * test result), stored in the base class's parameter dictionary under their property names. The
 * constructors build that dictionary before anything reads it through the typed accessors.
 * Validate sets allowed values and ranges from LptViewModelDefaults and AvailableTestId.
 * EqualsViewModelFromDevice leaves the test result out of the configuration check.
 */
using FeatureGenerics.Validator;
using FeatureGenerics.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FeatureLpt
{
    public class LptViewModelData : FeatureViewModel
    {
        /// <summary>
        /// nameof keeps each key equal to its accessor property's name, so the dictionary entries
        /// and the three accessors stay matched.
        /// </summary>
        private static class ParameterNames
        {
            public static string ExecutionStateKey => nameof(ExecutionState);
            public static string TestIdKey => nameof(TestId);
            public static string TestResultKey => nameof(TestResult);
        }

        /// <summary>
        /// Test ids that TestId accepts. Validate copies them into a new restrictions dictionary
        /// only when it runs, so ids added to this list later are not picked up.
        /// </summary>
        public List<byte> AvailableTestId { get; set; } = new List<byte>();

        public LptViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            // This must come before Validate, which reaches the parameters through accessors that
            // index this dictionary.
            InitializeParameterDictionary();

            this.ValidateModelDelegate = ValidationHandlers.ValidateModel;
            this.CorrectModelDelegate = ValidationHandlers.CorrectModel;
            Validate();
        }

        /// <summary>
        /// Clone uses this constructor. It calls base.Copy directly rather than the override, so
        /// there is no type check and no InvokeViewModelChanged, and Validate is not run.
        /// AvailableTestId is assigned by reference, so both instances share one list.
        /// </summary>
        private LptViewModelData(LptViewModelData model) : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            InitializeParameterDictionary();

            ValidateModelDelegate = ValidationHandlers.ValidateModel;
            CorrectModelDelegate = ValidationHandlers.CorrectModel;
            AvailableTestId = model.AvailableTestId;
            base.Copy(model);
        }

        /// <summary>
        /// Each accessor indexes Parameters and casts the entry. It throws if the key is missing or
        /// the entry is not a Parameter&lt;byte&gt;.
        /// </summary>
        public Parameter<byte> ExecutionState => (Parameter<byte>)this.Parameters[ParameterNames.ExecutionStateKey];
        public Parameter<byte> TestId => (Parameter<byte>)this.Parameters[ParameterNames.TestIdKey];
        public Parameter<byte> TestResult => (Parameter<byte>)this.Parameters[ParameterNames.TestResultKey];

        /// <summary>
        /// A deep copy that returns a <see cref="LptViewModelData"/> instance
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            return new LptViewModelData(this);
        }

        /// <summary>
        /// Performs a deep copy of this object, it's parameters, and
        /// values from the given <see cref="FeatureViewModel"/>
        /// </summary>
        /// <param name="model"></param>
        public override void Copy(FeatureViewModel model)
        {
            // A null model or any other model type fails this pattern and raises ArgumentException
            // before any field is changed.
            if (!(model is LptViewModelData data)) 
                throw new ArgumentException(Strings.ModelTypeMismatchMessage);

            AvailableTestId = data.AvailableTestId;

            base.Copy(model);
            InvokeViewModelChanged(false);
        }

        /// <summary>
        /// Compare feature objects that compares the parameters and the base
        /// and has the ability to skip compare on Configuration and Enable values.
        /// </summary>
        /// <param name="other"></param>
        /// <param name="compareEnable"><c>True</c> if checking if Enable is equal</param>
        /// <param name="compareConfiguration"><c>True</c> if checking if the parameters are equal excluding the test result</param>
        /// <returns><i><c>true</c> if all of the enabled class objects in both instances are equal; otherwise, <c>false</c></i></returns>
        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            if (!(other is LptViewModelData that))
            {
                return false;
            }

            // HasEnabled and FeatureVersion are always compared, whatever the flags say. Each
            // later check is and-ed into retVal.
            bool retVal = HasEnabled == that.HasEnabled;

            retVal &= FeatureVersion == that.FeatureVersion;

            if (compareEnable)
            {
                retVal &= FeatureEnabled == that.FeatureEnabled;
            }

            if (compareConfiguration)
            {
                // TestResult is excluded, so two models that differ only in their test result
                // still count as equal here.
                retVal &= ParametersAreEqualExcept(new List<string>() { ParameterNames.TestResultKey }, that);
            }

            return retVal;
        }

        public sealed override void InitializeParameterDictionary()
        {
            this.Parameters = new Dictionary<string, Parameter>()
            {
                { ParameterNames.ExecutionStateKey, new Parameter<byte>(ParameterNames.ExecutionStateKey,"", true, (ulong) BitField.ExecutionState, false) },
                { ParameterNames.TestIdKey, new Parameter<byte>(ParameterNames.TestIdKey,"", true, (ulong) BitField.ExecutionState, false)},
                { ParameterNames.TestResultKey, new Parameter<byte>(ParameterNames.TestResultKey,"", true, (ulong) BitField.ExecutionState, false)}
            };
        }

        private void Validate()
        {
            // The range comes from the keys of the same defaults, and the value starts at the
            // smallest key. Each read of the defaults property builds a fresh dictionary.
            ExecutionState.ValueRestrictions = LptViewModelDefaults.ExecutionStateDefaults;
            {
                ExecutionState.Max = LptViewModelDefaults.ExecutionStateDefaults.Keys.Max();
                ExecutionState.Min = LptViewModelDefaults.ExecutionStateDefaults.Keys.Min();
                ExecutionState.Value = LptViewModelDefaults.ExecutionStateDefaults.Keys.Min();
            }

            TestId.ValueRestrictions = new Dictionary<byte, string>();
            // Each available id becomes a key with null as its text. With an empty list the
            // restrictions stay empty.
            AvailableTestId.ForEach(s => TestId.ValueRestrictions.AddOrUpdate(s, null));

            // The range does not depend on AvailableTestId. For example, with NumberOfTests of 8,
            // ids run from 0 to 7.
            TestId.Max = LptConstants.NumberOfTests - 1;
            TestId.Min = 0;
            TestId.Value = 0;

            TestResult.ValueRestrictions = LptViewModelDefaults.TestResultDefaults;
            {
                TestResult.Max = LptViewModelDefaults.TestResultDefaults.Keys.Max();
                TestResult.Min = LptViewModelDefaults.TestResultDefaults.Keys.Min();
                TestResult.Value = LptViewModelDefaults.TestResultDefaults.Keys.Min();
            }
        }
    }
}
