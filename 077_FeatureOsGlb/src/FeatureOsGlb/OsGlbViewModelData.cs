using System.Collections.Generic;
using FeatureGenerics.ViewModel;
using Utility;

namespace FeatureOsGlb
{
    /// <summary>
    /// The two OsGlb settings, keyed by their FeatureSet names as the data handler, the script and
    /// 110's view read them.
    /// </summary>
    public class OsGlbViewModelData : FeatureViewModel
    {
        public OsGlbViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            InitializeParameterDictionary();
            // The behaviour is one byte on the device; no narrower range is known.
            GroupLightBehavior.Min = byte.MinValue;
            GroupLightBehavior.Max = byte.MaxValue;
            // The feature has no enable switch of its own: the handler reads and writes only the
            // two settings.
            HasEnabled = false;
        }

        private OsGlbViewModelData(OsGlbViewModelData model)
            : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            InitializeParameterDictionary();
            HasEnabled = model.HasEnabled;
            base.Copy(model);
        }

        public Parameter<bool> OccupancySharingEnabled => (Parameter<bool>)Parameters[FeatureSet.OsGlb.OccupancySharingEnabled];

        public Parameter<byte> GroupLightBehavior => (Parameter<byte>)Parameters[FeatureSet.OsGlb.GroupLightBehavior];

        public override object Clone()
        {
            return new OsGlbViewModelData(this);
        }

        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            if (!(other is OsGlbViewModelData))
            {
                return false;
            }

            return EqualsWithParams(other, compareEnable, compareConfiguration);
        }

        public sealed override void InitializeParameterDictionary()
        {
            Parameters = new Dictionary<string, Parameter>
            {
                { FeatureSet.OsGlb.OccupancySharingEnabled, new Parameter<bool>(FeatureSet.OsGlb.OccupancySharingEnabled, FeatureLongName.OccSharing) },
                { FeatureSet.OsGlb.GroupLightBehavior, new Parameter<byte>(FeatureSet.OsGlb.GroupLightBehavior, FeatureLongName.GroupLightBehavior) }
            };
        }
    }
}
