using FeatureGenerics.ViewModel;

namespace FeatureMtpIndoor.Lite
{
    /// <summary>
    /// Model of MTP Lite: the feature's enabled flag only.
    /// </summary>
    public class MTPLiteViewModelData : FeatureViewModel
    {
        public MTPLiteViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
        }

        private MTPLiteViewModelData(MTPLiteViewModelData model)
            : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            base.Copy(model);
        }

        public override object Clone()
        {
            return new MTPLiteViewModelData(this);
        }

        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            if (!(other is MTPLiteViewModelData))
            {
                return false;
            }

            return base.EqualsWithParams(other, compareEnable, compareConfiguration);
        }

        public override void InitializeParameterDictionary()
        {
        }
    }
}
