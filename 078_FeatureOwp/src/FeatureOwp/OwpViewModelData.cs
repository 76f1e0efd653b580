/*
 * Holds the Owp feature state for one device: a list of sub-features with their selection flags,
 * two enabled-state flags, and eight string parameters for four passwords and their verify
 * entries. The public constructor builds the feature list and the parameter dictionary, then
 * clears every parameter. Clone and Copy clone each feature into a new list before the base class
 * copies the shared state. SetEnabledFeatures turns a list of ids into selection flags, keeping
 * Alo and AloMin paired, then raises change events. ExtendedEquals compares the features in order.
 */
using FeatureGenerics.ViewModel;
using FeatureGenerics.Validator;
using System;
using System.Collections.Generic;
using System.Linq;
using Utility;

namespace FeatureOwp
{
    public class OwpViewModelData : FeatureViewModel
    {
        /// <summary>
        /// Equal to byte.MaxValue, which is 255.
        /// </summary>
        public const int MAX_OWP_0_1_VALUE = byte.MaxValue;

        /// <summary>
        /// Copy replaces this list rather than editing it, so a reference taken before a Copy still
        /// points at the old list.
        /// </summary>
        public List<OwpFeature> Features { private set; get; }
        public bool EnabledIsRead { set; get; }

        public bool IsEnabledInDriver { set; get; }

        public OwpViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = default(int?)) : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            ValidateModelDelegate = FeatureViewModelValidator.ValidateViewModel;
            Features = new List<OwpFeature>();
            // The dictionary must exist before ValidateModel runs, because that method indexes all
            // eight entries and would throw KeyNotFoundException otherwise.
            InitializeParameterDictionary();
            ValidateModel();
        }

        private OwpViewModelData(OwpViewModelData model) :
            base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            ValidateModelDelegate = FeatureViewModelValidator.ValidateViewModel;

            // The copy gets its own list built from each source feature's Clone, so the two models
            // do not share one list.
            Features = new List<OwpFeature> (
                from x in model.Features
                select x.Clone());
            IsEnabledInDriver = model.IsEnabledInDriver;
            EnabledIsRead = model.EnabledIsRead;
            // Unlike the public constructor, this path does not call ValidateModel; it builds a
            // fresh dictionary and leaves the remaining state to base.Copy.
            InitializeParameterDictionary();
            base.Copy(model);
        }



        public override object Clone()
        {
            return new OwpViewModelData(this);
        }

        public void SetEnabledFeatures(List<string> enabledFeatureIds, bool featuresReadFromDevice = false)
        {
			// Holds the input ids without duplicates, plus the partner of Alo or AloMin; for
			// example, input [Alo] becomes [Alo, AloMin], and [AloMin, Alo] stays at two entries.
			List<string> OffIds = new List<string>();
			foreach (string feature in enabledFeatureIds)
            {
				if (!OffIds.Contains(feature))
				{
					OffIds.Add(feature);
				}
				if (feature == FeatureSet.Alo.FeatureId)
				{
					if (!OffIds.Contains(FeatureSet.AloMin.FeatureId))
					{
						OffIds.Add(FeatureSet.AloMin.FeatureId);
					}
				}
				else if (feature == FeatureSet.AloMin.FeatureId)
				{
					if (!OffIds.Contains(FeatureSet.Alo.FeatureId))
					{
						OffIds.Add(FeatureSet.Alo.FeatureId);
					}
				}
			}
			foreach (OwpFeature owpFeature in Features)
            {
                // Features whose id is absent from the list are deselected, so each call replaces
                // the whole selection rather than only adding to it.
                owpFeature.Selected = OffIds.Contains(owpFeature.FeatureId);

                // The check uses the ids applied in this pass, so it sees the new selection of
                // every feature in the list; Owp turns on here only
                // if one of those is true, and is never forced off by this branch.
                if(owpFeature.FeatureId == Utility.FeatureSet.Owp.FeatureId)
                {
                    if (Features.Any(x => OffIds.Contains(x.FeatureId)))
                    {
                        owpFeature.Selected = true;
                    }
                }
            }

            // The view model change is raised before the enabled change, with the same false
            // argument that Copy passes.
            InvokeViewModelChanged(false);
            InvokeFeatureEnabledChanged();
        }

        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            var vm = other as OwpViewModelData;

            if (vm == null)
                return false;

            // Only the type is checked here; the Features list is compared in ExtendedEquals, not
            // in this method.
            return (base.EqualsWithParams(other, compareEnable, compareConfiguration));
        }

        public override void Copy(FeatureViewModel model)
        {
            var m = model as OwpViewModelData;
            if (m == null)
            {
                throw new ArgumentException(string.Format(FeatureGenerics.FeatureGenericStrings.Validator_ViewModelTypeIncorrect, "OwpViewModelData"));
            }
            Features = new List<OwpFeature> (
                from x in m.Features
                select x.Clone());
            IsEnabledInDriver = m.IsEnabledInDriver;
            EnabledIsRead = m.EnabledIsRead;
            // base.Copy runs after the features and flags are set, and the change event comes
            // last, once all the state has been copied.
            base.Copy(model);
            InvokeViewModelChanged(false);
        }

        public override bool ExtendedEquals(FeatureViewModel other)
        {
            var vm = other as OwpViewModelData;

            if (vm == null)
                return false;

            // SequenceEqual compares position by position using the element type's equality, so
            // the same features in another order, or lists of different lengths, are unequal.
            return  (Features.SequenceEqual(vm.Features));
       }
        
        /// <summary>
        /// Each accessor casts its dictionary entry, relying on the keys and
        /// Parameter&lt;string&gt; types built in InitializeParameterDictionary.
        /// </summary>
        public Parameter<string> Password0 => (Parameter<string>)Parameters[ParameterNames.Password0Name];
        public Parameter<string> Password1 => (Parameter<string>)Parameters[ParameterNames.Password1Name];
        public Parameter<string> Password2 => (Parameter<string>)Parameters[ParameterNames.Password2Name];
        public Parameter<string> Password3 => (Parameter<string>)Parameters[ParameterNames.Password3Name];
        public Parameter<string> Verify0 => (Parameter<string>)Parameters[ParameterNames.Verify0Name];
        public Parameter<string> Verify1 => (Parameter<string>)Parameters[ParameterNames.Verify1Name];
        public Parameter<string> Verify2 => (Parameter<string>)Parameters[ParameterNames.Verify2Name];
        public Parameter<string> Verify3 => (Parameter<string>)Parameters[ParameterNames.Verify3Name];
        public sealed override void InitializeParameterDictionary()
        {
            // Builds a new dictionary on every call, replacing any earlier one, with eight string
            // parameters whose values start empty.
            Parameters = new Dictionary<string, FeatureGenerics.ViewModel.Parameter>
            {
                {ParameterNames.Password0Name, new Parameter<string>(ParameterNames.Password0Name, string.Empty, true, ParameterSet.ParameterSize, false) },
                {ParameterNames.Password1Name, new Parameter<string>(ParameterNames.Password1Name, string.Empty, true, ParameterSet.ParameterSize, false) },
                {ParameterNames.Password2Name, new Parameter<string>(ParameterNames.Password2Name, string.Empty, true, ParameterSet.ParameterSize, false) },
                {ParameterNames.Password3Name, new Parameter<string>(ParameterNames.Password3Name, string.Empty, true, ParameterSet.ParameterSize, false) },
                {ParameterNames.Verify0Name, new Parameter<string>(ParameterNames.Verify0Name, string.Empty, true, ParameterSet.ParameterSize, false) },
                {ParameterNames.Verify1Name, new Parameter<string>(ParameterNames.Verify1Name, string.Empty, true, ParameterSet.ParameterSize, false) },
                {ParameterNames.Verify2Name, new Parameter<string>(ParameterNames.Verify2Name, string.Empty, true, ParameterSet.ParameterSize, false) },
                {ParameterNames.Verify3Name, new Parameter<string>(ParameterNames.Verify3Name, string.Empty, true, ParameterSet.ParameterSize, false) }
            };
        }

        private void ValidateModel()
        {
            // Resets the enabled flag and empties all eight values, so a newly constructed model
            // starts disabled with no passwords.
            _enabled = false;
            ((Parameter<string>)Parameters[ParameterNames.Password0Name]).Value = String.Empty;
            ((Parameter<string>)Parameters[ParameterNames.Password1Name]).Value = String.Empty;
            ((Parameter<string>)Parameters[ParameterNames.Password2Name]).Value = String.Empty;
            ((Parameter<string>)Parameters[ParameterNames.Password3Name]).Value = String.Empty;

            ((Parameter<string>)Parameters[ParameterNames.Verify0Name]).Value = String.Empty;
            ((Parameter<string>)Parameters[ParameterNames.Verify1Name]).Value = String.Empty;
            ((Parameter<string>)Parameters[ParameterNames.Verify2Name]).Value = String.Empty;
            ((Parameter<string>)Parameters[ParameterNames.Verify3Name]).Value = String.Empty;
        }
    }
}
