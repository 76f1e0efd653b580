/*
 * View-model state for the ALO feature: one percentage parameter, "AloVal", plus AOC and PWM
 * settings and their per-point lists. Both constructors rebuild the parameter dictionary before
 * anything reads AloValue, and both install the PwmWidthValidator delegates for correcting and
 * checking the model. Clone goes through the private copy constructor, and Copy overwrites an
 * existing instance and then raises a view-model change. The two point lists are passed by
 * reference, not copied, in both Clone and Copy.
 */
using System;
using System.Collections.Generic;
using DeviceLayerInterface.FeatureProperties;
using FeatureGenerics;
using FeatureGenerics.Validator;
using FeatureGenerics.ViewModel;

namespace FeatureAlo
{
    public class AloViewModelData : FeatureViewModel
    {
        private const int FIXED_PWM_PERIOD = 4000;
        private static class ParameterNames
        {
            public static string AloParameterName => @"AloVal";
        }

        public List<int> AocValues { get; set; } = new List<int>();
        public List<int> PwmWidthValues { get; set; } = new List<int>();

        /// <summary>
        /// Starts the ALO value at 5 within the range 0 to 5, disabled, with a PWM period of 4000.
        /// PwmWidth is computed from this instance after those limits are set.
        /// </summary>
        public AloViewModelData(
            string featureId,
            string readableName,
            int featureVersion = 1,
            int? featureIdExtension = default
            ) : base(
                featureId,
                readableName,
                featureVersion,
                featureIdExtension)
        {
            this.InitializeParameterDictionary();

            (Parameters[ParameterNames.AloParameterName] as Parameter<Int32>).Value = 5;
            (Parameters[ParameterNames.AloParameterName] as Parameter<Int32>).Max = 5;
            (Parameters[ParameterNames.AloParameterName] as Parameter<Int32>).Min = 0;
            PwmWidth = AloUtility.CalculatePwmWidthValue(this);
            _enabled = false;
            CorrectModelDelegate = PwmWidthValidator.RecalculatePwmWidth;
            ValidateModelDelegate = PwmWidthValidator.CheckPwmWidthStatus;
            PwmPeriod = 4000;
        }

        /// <summary>
        /// PwmWidth is recomputed from the source by AloUtility rather than copied. The AocValues
        /// and PwmWidthValues lists become the same List objects as the source's, so adding to or
        /// clearing one instance's list also changes the clone's.
        /// </summary>
        private AloViewModelData(AloViewModelData model)
            : base(
                model.FeatureId,
                model.ReadableName,
                model.FeatureVersion,
                featureIdExtension: model.FeatureIdExtension)
        {
            this.InitializeParameterDictionary();

            PwmWidth = AloUtility.CalculatePwmWidthValue(model);
            NumberOfPoints = model.NumberOfPoints;
            base.Copy(model);
            PwmWidthValues = model.PwmWidthValues;
            PwmPeriod = model.PwmPeriod;
            this.ValidateModelDelegate = PwmWidthValidator.CheckPwmWidthStatus;
            this.AocValue = model.AocValue;
            this.CorrectModelDelegate = PwmWidthValidator.RecalculatePwmWidth;
            this.AocEnabled = model.AocEnabled;
            this.PwmEnabled = model.PwmEnabled;
            this.AocValues = model.AocValues;
            this.IsAloWrite = model.IsAloWrite;
        }

        public Parameter<Int32> AloValue => Parameters[ParameterNames.AloParameterName] as Parameter<Int32>;
        public Boolean IsAloWrite { get; set; }
        public Int32 AocValue { get; set; }
        public Int32 NumberOfPoints { get; set; }
        public Int32 PwmWidth { get; set; }
        public Int32 PwmPeriod { get; set; }
        public Boolean PwmEnabled { get; set; }
        public Boolean AocEnabled { get; set; }

        public override Object Clone()
        {
            return new AloViewModelData(this);
        }

        /// <summary>
        /// Any other type, or null, compares as unequal. For an ALO model the comparison is left to
        /// EqualsWithParams with the same flags.
        /// </summary>
        public override Boolean EqualsViewModelFromDevice(
            FeatureViewModel other,
            Boolean compareEnable,
            Boolean compareConfiguration
            )
        {
            var aloBase = other as AloViewModelData;

            if (aloBase is null)
            {
                return false;
            }

            return this.EqualsWithParams(
                other,
                compareEnable,
                compareConfiguration
                );
        }

        /// <summary>
        /// The hard cast throws InvalidCastException for any other view-model type, and a null
        /// model fails when its first field is read. As in the copy constructor, the two lists are
        /// shared with the source, not duplicated.
        /// </summary>
        public override void Copy(FeatureViewModel model)
        {
            var amodel = (AloViewModelData) model;

            PwmWidthValues = amodel.PwmWidthValues;
            AocValues = amodel.AocValues;
            IsAloWrite = amodel.IsAloWrite;
            AocValue = amodel.AocValue;
            PwmEnabled = amodel.PwmEnabled;
            AocEnabled = amodel.AocEnabled;
            base.Copy(amodel);
            PwmWidth = amodel.PwmWidth;
            NumberOfPoints = amodel.NumberOfPoints;
            PwmPeriod = amodel.PwmPeriod;

            // Raised last, so listeners only see the model after every field and the base state
            // have been copied.
            this.InvokeViewModelChanged(true);
        }

        /// <summary>
        /// Replaces Parameters with a fresh dictionary holding only the "AloVal" entry, which drops
        /// any earlier parameter objects. Both constructors call it before they touch AloValue.
        /// </summary>
        public sealed override void InitializeParameterDictionary()
        {
            Dictionary<string, Parameter> dictionary = new Dictionary<string, Parameter>();

            Dictionary<string, Parameter> dictionaries = dictionary;

            String key = ParameterNames.AloParameterName;
            var param = new Parameter<Int32>(ParameterNames.AloParameterName, Strings.AloValueLabel, false, 12, true);
            param.Unit = FeatureGenericStrings.ViewModel_Percentage;
            dictionaries.Add(key, param);

            this.Parameters = dictionary;
        }

        protected override void ParameterChanged(object sender, ParameterChangedEventArgs eventArgs)
        {
            // Parameter changes reach the base handler only while FireEvents is set; otherwise
            // they are ignored here.
            if (base.FireEvents)
                base.ParameterChanged(sender, eventArgs);
        }
    }
}
