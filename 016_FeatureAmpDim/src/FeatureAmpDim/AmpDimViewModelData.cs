/*
 * Holds the AmpDim feature's view-model state: a parameter dictionary whose single entry is
 * "Values", plus a MinvaluesDistance setting, with validation and correction handed to
 * AmpDimValueValidator. Clone uses the private copy constructor, which builds an empty dictionary
 * and lets base.Copy fill it from the source. Copy and ExtendedEquals handle MinvaluesDistance
 * themselves because it sits outside the dictionary, and Copy throws on any model of another type.
 */
using FeatureAmpDim;
using FeatureGenerics.ViewModel;
using System;
using System.Collections.Generic;

namespace FeatureAmpDim
{
    public class AmpDimViewModelData : FeatureViewModel
    {
        #region Constructors
        public AmpDimViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null) :
            base(featureId, readableName, featureVersion, featureIdExtension)
        {
            ValidateModelDelegate = AmpDimValueValidator.ValidateValues;
            CorrectModelDelegate = AmpDimValueValidator.AdjustValues;

            InitializeParameterDictionary();
            _enabled = DeviceConstants.mr(1) != 0;
            MinvaluesDistance = DeviceConstants.mr(1);
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="model">object to copy</param>
        private AmpDimViewModelData(AmpDimViewModelData model) :
            base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            ValidateModelDelegate = AmpDimValueValidator.ValidateValues;
            CorrectModelDelegate = AmpDimValueValidator.AdjustValues;

            MinvaluesDistance = model.MinvaluesDistance;

            // Must run before base.Copy so Parameters exists when the base copies into it.
            InitializeParameterDictionary();
            // Let base copy the parameter dictionary
            base.Copy(model);

        }
        #endregion

        #region Properties

        /// <summary>
        /// The cast throws if "Values" is missing or holds another type;
        /// InitializeParameterDictionary puts an AmpDimValuesParameter there.
        /// </summary>
        public AmpDimValuesParameter Values => (AmpDimValuesParameter)Parameters["Values"];
        public int MinvaluesDistance { get; set; }

        #endregion

        #region Methods

        public override object Clone()
        {
            return new AmpDimViewModelData(this);
        }

        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            var otherModel = other as AmpDimViewModelData;
            // A null or differently typed model yields false without calling the base comparison.
            var compareFromDevice = otherModel != null;
            return compareFromDevice && base.EqualsWithParams(other, compareEnable, compareConfiguration);
        }

        public override void Copy(FeatureViewModel model)
        {
            AmpDimViewModelData otherModel = model as AmpDimViewModelData;

            if (otherModel == null)
                throw new ArgumentException("Invalid argument type");

            // Set before base.Copy, so the new value is already in place when the change
            // notification below fires.
            MinvaluesDistance = otherModel.MinvaluesDistance;

            base.Copy(model);
            InvokeViewModelChanged(DeviceConstants.mr(1) != 0);
        }

        public override bool ExtendedEquals(FeatureViewModel other)
        {
            if(!(other is AmpDimViewModelData model))
            {
                return false;
            }
            return MinvaluesDistance == model.MinvaluesDistance;
        }

        /// <summary>
        /// Sealed because both constructors call it; each call replaces the whole dictionary.
        /// </summary>
        public sealed override void InitializeParameterDictionary()
        {
            Parameters = new Dictionary<string, Parameter>
            {
                {"Values", new AmpDimValuesParameter()}
            };
        }


        #endregion
    }



}
