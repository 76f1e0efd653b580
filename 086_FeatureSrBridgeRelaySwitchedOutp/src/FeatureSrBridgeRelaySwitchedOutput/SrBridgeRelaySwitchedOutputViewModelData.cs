using System;
using System.Collections.Generic;
using FeatureGenerics.ViewModel;
using Utility;

namespace FeatureSrBridgeRelaySwitchedOutput
{
    /// <summary>
    /// View model data of the relay switched output: one byte, the relay behaviour.
    /// </summary>
    public class SrBridgeRelaySwitchedOutputViewModelData : FeatureViewModel
    {
        public SrBridgeRelaySwitchedOutputViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            InitializeParameterDictionary();
            RelayBehavior.Max = byte.MaxValue;
        }

        public Parameter<byte> RelayBehavior
            => (Parameter<byte>)Parameters[FeatureSet.SrBridgeRelaySwitchedOutput.RelayBehavior];

        public override object Clone()
        {
            var clone = new SrBridgeRelaySwitchedOutputViewModelData(FeatureId, ReadableName, FeatureVersion, FeatureIdExtension);
            clone.Copy(this);
            return clone;
        }

        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
            => EqualsWithParams(other, compareEnable, compareConfiguration);

        public sealed override void InitializeParameterDictionary()
        {
            Parameters = new Dictionary<string, Parameter>
            {
                {
                    FeatureSet.SrBridgeRelaySwitchedOutput.RelayBehavior,
                    new Parameter<byte>(FeatureSet.SrBridgeRelaySwitchedOutput.RelayBehavior, FeatureLongName.RelayBehavior)
                }
            };
        }
    }
}
