/*
 * Holds the Dali207DC settings as six byte parameters, keyed by the same Dali207DC names the
 * script fills, each with a fixed range and default. It plugs in the shared validator for checking
 * and correcting a model. The public constructor builds the dictionary and then sets ranges. Clone
 * goes through a private constructor that rebuilds the dictionary and copies from the source. Copy
 * rejects any other view model type before copying and raising a change notice.
 */
using System;
using System.Collections.Generic;
using FeatureGenerics.ViewModel;
using FeatureGenerics.Validator;
using static Utility.FeatureSet;

namespace FeatureDali207DC
{
    public class Dali207DCViewModelData : FeatureViewModel
    {
        public Dali207DCViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null) :
            base(featureId, readableName, featureVersion, featureIdExtension)
        {
            this.HasEnabled = false;
            // The dictionary must exist before InitializeParameterRanges, whose properties cast
            // entries out of it. Reversing these two calls would fail on the first lookup.
            this.InitializeParameterDictionary();
            this.InitializeParameterRanges();
            this.ValidateModelDelegate = Dali207DCModelValidator.ValidateModel;
            this.CorrectModelDelegate = Dali207DCModelValidator.CorrectModel;
        }

        private Dali207DCViewModelData(Dali207DCViewModelData model) :
            base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            this.ValidateModelDelegate = Dali207DCModelValidator.ValidateModel;
            this.CorrectModelDelegate = Dali207DCModelValidator.CorrectModel;
            this.InitializeParameterDictionary();
            // Calls base.Copy directly rather than the override, so cloning copies values without
            // firing InvokeViewModelChanged.
            base.Copy(model);
        }

        /// <summary>
        /// Each accessor looks its entry up by key and casts it to Parameter&lt;byte&gt;. It throws
        /// if the key is missing or the entry is not a Parameter&lt;byte&gt;.
        /// </summary>
        public Parameter<byte> FastFadeTime { get { return (Parameter<byte>)Parameters[Dali207DC.Channel1FastFadeTime]; } }
        public Parameter<byte> DimmingCurve { get { return (Parameter<byte>)Parameters[Dali207DC.Channel1DimmingCurve]; } }
        public Parameter<byte> FastFadeTime2 { get { return (Parameter<byte>)Parameters[Dali207DC.Channel2FastFadeTime]; } }
        public Parameter<byte> DimmingCurve2 { get { return (Parameter<byte>)Parameters[Dali207DC.Channel2DimmingCurve]; } }
        public Parameter<byte> Channel1 { get { return (Parameter<byte>)Parameters[Dali207DC.Channel1Dali207DC]; } }
        public Parameter<byte> Channel2 { get { return (Parameter<byte>)Parameters[Dali207DC.Channel2Dali207DC]; } }

        public override object Clone()
        {
            return new Dali207DCViewModelData(this);
        }

        public override void Copy(FeatureViewModel model)
        {
            // A null model or one of another type is rejected with ArgumentException before
            // anything is copied.
            var right = model as Dali207DCViewModelData;
            if (right == null)
            {
                throw new ArgumentException("model is not of type Dali207DCFeatureViewModelData");
            }
            base.Copy(model);
            // Listeners are notified only after every value has been copied. The Clone path skips
            // this notice.
            this.InvokeViewModelChanged(false);
        }

        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            var right = other as Dali207DCViewModelData;
            // Null or a different type compares as unequal. Otherwise EqualsWithParams decides,
            // using both compare flags.
            return (right != null) ? this.EqualsWithParams(right, compareEnable, compareConfiguration) : false;
        }

        /// <summary>
        /// Sealed, so a subclass cannot replace it while the constructors call it. Each call
        /// assigns a new dictionary to Parameters. The fade and curve entries take their text from
        /// Strings, and both channel entries share one string table entry.
        /// </summary>
        public sealed override void InitializeParameterDictionary()
        {
            this.Parameters = new Dictionary<string, Parameter>
            {
                {Dali207DC.Channel1FastFadeTime, new Parameter<byte>(Dali207DC.Channel1FastFadeTime, Strings.SecondaryText, 
                    true, (ulong)ConstantTable.lc(6), false)},
                {Dali207DC.Channel1DimmingCurve, new Parameter<byte>(Dali207DC.Channel1DimmingCurve, Strings.PrimaryText,  
                    true, (ulong)ConstantTable.lc(6), false)},
                {Dali207DC.Channel2FastFadeTime, new Parameter<byte>(Dali207DC.Channel2FastFadeTime, Strings.SecondaryText,  
                    true, (ulong)ConstantTable.lc(6), false)},
                {Dali207DC.Channel2DimmingCurve, new Parameter<byte>(Dali207DC.Channel2DimmingCurve, Strings.PrimaryText,  
                    true, (ulong)ConstantTable.lc(6), false)},
                { Dali207DC.Channel1Dali207DC, new Parameter<byte>(Dali207DC.Channel1Dali207DC, StringTable.GetString(26741),  
                    true, (ulong)ConstantTable.lc(6), false)},
                { Dali207DC.Channel2Dali207DC, new Parameter<byte>(Dali207DC.Channel2Dali207DC, StringTable.GetString(26741),  
                    true, (ulong)ConstantTable.lc(6), false)},
            };
        }

        private void InitializeParameterRanges()
        {
            // Fade times run from 0 up to a table-supplied maximum and start at 0.
            this.FastFadeTime.Max = (byte)ConstantTable.lc(3);
            this.FastFadeTime.Min = 0;
            this.FastFadeTime.Value = 0;

            // The dimming curve is a two-way choice, 1 (linear) or 2 (logarithmic), defaulting to 1.
            this.DimmingCurve.Max = 2;
            this.DimmingCurve.Min = 1;
            this.DimmingCurve.Value = 1;

            this.FastFadeTime2.Max = (byte)ConstantTable.lc(3);
            this.FastFadeTime2.Min = 0;
            this.FastFadeTime2.Value = 0;

            this.DimmingCurve2.Max = 2;
            this.DimmingCurve2.Min = 1;
            this.DimmingCurve2.Value = 1;

            // The channel selectors use the same 1-to-2 range and default of 1 as the dimming
            // curves.
            this.Channel1.Max = 2;
            this.Channel1.Min = 1;
            this.Channel1.Value = 1;

            this.Channel2.Max = 2;
            this.Channel2.Min = 1;
            this.Channel2.Value = 1;
        }
    }
}
