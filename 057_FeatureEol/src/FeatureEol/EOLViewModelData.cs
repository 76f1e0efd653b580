/*
 * The view model holding one bounded integer EOL parameter, plus validation and correction
 * delegates taken from EOLModelValidator. Parameters is built by InitializeParameterDictionary
 * before anything reads EOLValue, because EOLValue looks its entry up there. Clone goes through
 * the private copy constructor, which rebuilds parameters and then calls Copy, and Copy raises a
 * view-model-changed notification.
 */
using System.Collections.Generic;
using CommLayer;
using FeatureGenerics.Interfaces;
using FeatureGenerics.ViewModel;
using Utility;
using FeatureGenerics.Validator;
using static FeatureEol.Strings;

namespace FeatureEol
{
    public class EOLViewModelData : FeatureViewModel
    {
        #region Parameter names

        /// <summary>
        /// The key comes from the resource loader on each access, and the same key is used both to
        /// build and to look up the parameter dictionary.
        /// </summary>
        private static class ParameterKeys
        {
            public static string EolValueKey => ResourceStringLoader.GetString(20019);
        }

        #endregion

        /// <summary>
        /// These match the script's range and step checks: 127500 is 255 steps of 500.
        /// </summary>
        private const int MAX_EOL_VALUE = 127500;
        private const int STEPSIZE_EOL_VALUE = 500;

        public EOLViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            //Initialize parameters.
            InitializeParameterDictionary();

            _enabled = false;
            EOLValue.Max = MAX_EOL_VALUE;
            EOLValue.Min = 0;
            EOLValue.Value = BankConstants.lt(17);

            ValidateModelDelegate = EOLModelValidator.ValidateEolValue;
            CorrectModelDelegate = EOLModelValidator.CloneNormalizedEol;
        }

        /// <summary>
        /// Used only by Clone; delegates and parameters are set up first so that Copy has a
        /// parameter set to fill from the source model.
        /// </summary>
        private EOLViewModelData(EOLViewModelData model)
            : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            ValidateModelDelegate = EOLModelValidator.ValidateEolValue;
            InitializeParameterDictionary();

            CorrectModelDelegate = EOLModelValidator.CloneNormalizedEol;

            Copy(model);
        }

        public int StepSize => STEPSIZE_EOL_VALUE;

        /// <summary>
        /// The cast throws InvalidCastException if the entry under this key is not a
        /// Parameter&lt;int&gt;.
        /// </summary>
        public Parameter<int> EOLValue => (Parameter<int>)Parameters[ParameterKeys.EolValueKey];

        /// <summary>
        /// Clones this instance
        /// </summary>
        public override object Clone()
        {
            return new EOLViewModelData(this);
        }

        /// <summary>
        /// Compares 2 ViewModels 
        /// </summary>
        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            EOLViewModelData _other = other as EOLViewModelData;

            if (_other == null)
            {
                return false;
            }

            // Reached only when other is an EOLViewModelData; any other type gives false above.
            return EqualsWithParams(other, compareEnable, compareConfiguration);
        }

        /// <summary>
        /// Copy the base, as well as all additional values from the given model into the current instance
        /// </summary>
        public override void Copy(FeatureViewModel model)
        {
            base.Copy(model);

            InvokeViewModelChanged(true);
        }

        /// <summary>
        /// Implements the specific comparison code. Only check all relevant/design params, not the ECU-provided read-only params.
        /// </summary>
        public override bool ExtendedEquals(FeatureViewModel other)
        {
            EOLViewModelData local_other = other as EOLViewModelData;

            if (local_other == null)
            {
                return false;
            }

            // StepSize is a constant, so any two EOLViewModelData instances compare equal here.
            return (this.StepSize == local_other.StepSize);
        }

        #region Helpers
        /// <summary>
        /// Sets up the dictionary of Parameters.
        /// </summary>
        public override sealed void InitializeParameterDictionary()
        {
            // The single entry is capped at MAX_EOL_VALUE and shown in hours.
            Dictionary<string, Parameter> param = new Dictionary<string, Parameter>
            {
                {ParameterKeys.EolValueKey, new Parameter<int>(ParameterKeys.EolValueKey, Strings.libEOL_EOLValue, true, MAX_EOL_VALUE, true){Unit = FeatureGenerics.FeatureGenericStrings.ViewModel_Hours}},
            };

            Parameters = param;
        }
        #endregion Helpers
    }
}
