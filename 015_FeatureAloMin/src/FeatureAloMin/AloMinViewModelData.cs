using System;
using System.Collections.Generic;
using FeatureGenerics;
using FeatureGenerics.ViewModel;
using FeatureAloMin.Resources;
using Utility;

namespace FeatureAloMin
{
    /// <summary>
    /// View model data of the ALO min feature: one percentage value, AloMinValue.
    /// </summary>
    public class AloMinViewModelData : FeatureViewModel
    {
        public AloMinViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            this.InitializeParameterDictionary();
        }

        private AloMinViewModelData(AloMinViewModelData model)
            : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            this.InitializeParameterDictionary();
            base.Copy(model);
        }

        public Parameter<Int32> AloMinValue => Parameters[FeatureSet.AloMin.AloMinValue] as Parameter<Int32>;

        public override Object Clone()
        {
            return new AloMinViewModelData(this);
        }

        public override Boolean EqualsViewModelFromDevice(FeatureViewModel other, Boolean compareEnable, Boolean compareConfiguration)
        {
            if (!(other is AloMinViewModelData))
            {
                return false;
            }

            return this.EqualsWithParams(other, compareEnable, compareConfiguration);
        }

        public sealed override void InitializeParameterDictionary()
        {
            var param = new Parameter<Int32>(FeatureSet.AloMin.AloMinValue, FeatureSet.AloMin.AloMinValue);
            param.Unit = FeatureGenericStrings.ViewModel_Percentage;
            param.Min = 0;
            param.Max = FeatureResources.GetInt32(Features.aloMinMaxValue);

            this.Parameters = new Dictionary<string, Parameter> { { FeatureSet.AloMin.AloMinValue, param } };
        }
    }
}
