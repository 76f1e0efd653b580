/*
 * Holds the two byte parameters of the Dali207 feature, FastFadeTime and DimmingCurve, in the base
 * Parameters dictionary. It wires Dali207ModelValidator in as the validate and correct delegates.
 * The public constructor enables the feature, builds the dictionary, and sets the starting limits
 * and values. Clone goes through a private copy constructor that builds a fresh dictionary and
 * then copies state from the source.
 */
using FeatureGenerics.ViewModel;
using FeatureGenerics.Validator;
using System.Collections.Generic;
using static Utility.FeatureSet;

namespace FeatureDali207
{
    public class Dali207ViewModelData : FeatureViewModel
    {
        public Dali207ViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null) : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            HasEnabled = true;
            InitializeParameterDictionary();
            InitializeParameterLimits();
            ValidateModelDelegate = new ViewModelValidator.ValidateModel(Dali207ModelValidator.ValidateModel);
            CorrectModelDelegate = new ViewModelValidator.CorrectModel(Dali207ModelValidator.CorrectModel);
        }

        /// <summary>
        /// Unlike the public constructor, this one neither calls InitializeParameterLimits nor sets
        /// HasEnabled before base.Copy. Calling FeatureViewModel.Copy directly also skips the
        /// InvokeViewModelChanged raised by this class's Copy.
        /// </summary>
        private Dali207ViewModelData(Dali207ViewModelData model) : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            ValidateModelDelegate = new ViewModelValidator.ValidateModel(Dali207ModelValidator.ValidateModel);
            CorrectModelDelegate = new ViewModelValidator.CorrectModel(Dali207ModelValidator.CorrectModel);
            InitializeParameterDictionary();
            base.Copy(model);
        }

        /// <summary>
        /// Both casts require the dictionary from InitializeParameterDictionary: the key must be
        /// present and hold a Parameter&lt;byte&gt;.
        /// </summary>
        public Parameter<byte> FastFadeTime => (Parameter<byte>)Parameters[Dali207.FastFadeTime];
        public Parameter<byte> DimmingCurve => (Parameter<byte>)Parameters[Dali207.DimmingCurve];

        public override object Clone()
        {
            return new Dali207ViewModelData(this);
        }

        public override void Copy(FeatureViewModel model)
        {
            // Models of any other type are rejected before any state is copied.
            if (!(model is Dali207ViewModelData m)) throw new System.ArgumentException("Model_Param_ArgumentException");

            base.Copy(model);
            InvokeViewModelChanged(true);
        }

        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            // A model of another type counts as equal, so only a Dali207ViewModelData is compared
            // parameter by parameter.
            return other is Dali207ViewModelData m ? EqualsWithParams(m, compareEnable, compareConfiguration) : true;
        }

        /// <summary>
        /// Each call assigns a new dictionary with new Parameter objects, so the copy constructor
        /// does not share them with its source.
        /// </summary>
        public sealed override void InitializeParameterDictionary()
        {
            Parameters = new Dictionary<string, Parameter>
            {
                { Dali207.FastFadeTime, new Parameter<byte>(Dali207.FastFadeTime, Strings.FastFadeTimeDescription, true, Dali207.MaskUI, false) },
                { Dali207.DimmingCurve, new Parameter<byte>(Dali207.DimmingCurve, Strings.DimmingCurveDescription, true, Dali207.MaskUI, false) },
            };
        }

        /// <summary>
        /// Must run after InitializeParameterDictionary, because these properties read from
        /// Parameters. Both parameters start at 3.
        /// </summary>
        private void InitializeParameterLimits()
        {
            FastFadeTime.Max = 28;
            FastFadeTime.Min = 3;
            FastFadeTime.Value = 3;
            DimmingCurve.Max = 0;
            DimmingCurve.Min = 3;
            DimmingCurve.Value = 3;
        }
    }
}
