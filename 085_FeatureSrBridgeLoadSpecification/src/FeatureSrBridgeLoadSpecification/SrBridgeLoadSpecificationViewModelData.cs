using System.Collections.Generic;
using FeatureGenerics.ViewModel;
using Utility;

namespace FeatureSrBridgeLoadSpecification
{
    /// <summary>
    /// View model data of the bridge load specification: the power limit (16 bits on the device) and the
    /// minimum lamp detection dim level (one byte); the LFIT and dim level detection flags are the
    /// FeatureViewModel's own LFITEnabled and MinimumLampDetectionDimLevelEnabled.
    /// </summary>
    public class SrBridgeLoadSpecificationViewModelData : FeatureViewModel
    {
        public SrBridgeLoadSpecificationViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            InitializeParameterDictionary();
            PowerLimit.Max = ushort.MaxValue;
            MinimumLampDetectionDimLevel.Max = byte.MaxValue;
        }

        public Parameter<int> PowerLimit
            => (Parameter<int>)Parameters[FeatureSet.SrBridgeLoadSpecification.PowerLimit];

        public Parameter<byte> MinimumLampDetectionDimLevel
            => (Parameter<byte>)Parameters[FeatureSet.SrBridgeLoadSpecification.MinimumLampDetectionDimLevel];

        public override object Clone()
        {
            var clone = new SrBridgeLoadSpecificationViewModel(FeatureId, ReadableName, FeatureVersion, FeatureIdExtension);
            clone.Copy(this);
            return clone;
        }

        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
            => EqualsWithParams(other, compareEnable, compareConfiguration);

        public sealed override void InitializeParameterDictionary()
        {
            Parameters = new Dictionary<string, Parameter>
            {
                { FeatureSet.SrBridgeLoadSpecification.PowerLimit, new Parameter<int>(FeatureSet.SrBridgeLoadSpecification.PowerLimit) },
                { FeatureSet.SrBridgeLoadSpecification.MinimumLampDetectionDimLevel, new Parameter<byte>(FeatureSet.SrBridgeLoadSpecification.MinimumLampDetectionDimLevel) }
            };
        }
    }
}
