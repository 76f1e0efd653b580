using System.Collections.Generic;
using FeatureGenerics.ViewModel;
using Utility;

namespace FeatureCodedMainsReceiver
{
    /// <summary>
    /// View model data of the coded mains receiver feature: one control-output byte, ControlOutput.
    /// </summary>
    public class CodedMainsReceiverViewModelData : FeatureViewModel
    {
        public CodedMainsReceiverViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            InitializeParameterDictionary();
        }

        private CodedMainsReceiverViewModelData(CodedMainsReceiverViewModelData model)
            : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            InitializeParameterDictionary();
            base.Copy(model);
        }

        public Parameter<byte> ControlOutput => Parameters[FeatureSet.CodedMainsReceiver.ControlOutput] as Parameter<byte>;

        public override object Clone()
        {
            return new CodedMainsReceiverViewModelData(this);
        }

        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            if (!(other is CodedMainsReceiverViewModelData))
            {
                return false;
            }

            return EqualsWithParams(other, compareEnable, compareConfiguration);
        }

        public sealed override void InitializeParameterDictionary()
        {
            var controlOutput = new Parameter<byte>(FeatureSet.CodedMainsReceiver.ControlOutput, FeatureSet.CodedMainsReceiver.ControlOutput);
            controlOutput.Min = byte.MinValue;
            controlOutput.Max = byte.MaxValue;

            Parameters = new Dictionary<string, Parameter> { { FeatureSet.CodedMainsReceiver.ControlOutput, controlOutput } };
        }
    }
}
