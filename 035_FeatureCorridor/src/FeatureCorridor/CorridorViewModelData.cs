using System.Collections.Generic;
using FeatureGenerics.ViewModel;
using Utility;

namespace FeatureCorridor
{
    /// <summary>
    /// View model data of the corridor mode feature: normal and background level, fade, prolong,
    /// activation and fade delay time (each one device byte), and whether the prolong time is
    /// infinite.
    /// </summary>
    public class CorridorViewModelData : FeatureViewModel
    {
        private bool _prolongTimeInfinite;

        public CorridorViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            // The enabled flag came with the last version (the converter adds it on the way up).
            HasEnabled = featureVersion >= VersionNumber.Version4;
            InitializeParameterDictionary();
        }

        private CorridorViewModelData(CorridorViewModelData model)
            : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            HasEnabled = model.HasEnabled;
            HasFadeDelayTime = model.HasFadeDelayTime;
            _prolongTimeInfinite = model._prolongTimeInfinite;
            InitializeParameterDictionary();
            base.Copy(model);
        }

        public Parameter<int> NormalLevel => (Parameter<int>)Parameters[FeatureSet.CorridorMode.NormalLevel];

        public Parameter<int> BackGroundLevel => (Parameter<int>)Parameters[FeatureSet.CorridorMode.BackgroundLevel];

        public Parameter<int> FadeTime => (Parameter<int>)Parameters[FeatureSet.CorridorMode.FadeTime];

        public Parameter<int> ProlongTime => (Parameter<int>)Parameters[FeatureSet.CorridorMode.ProlongTime];

        public Parameter<int> ActivationTime => (Parameter<int>)Parameters[FeatureSet.CorridorMode.ActivationTime];

        public Parameter<int> FadeDelayTime => (Parameter<int>)Parameters[FeatureSet.CorridorMode.FadeDelayTime];

        /// <summary>
        /// Set from the feature version when the view model is initialised (CorridorPropertyMapper).
        /// </summary>
        public bool HasFadeDelayTime { get; set; }

        public bool ProlongTimeInfinite
        {
            get => _prolongTimeInfinite;
            set
            {
                if (_prolongTimeInfinite != value)
                {
                    _prolongTimeInfinite = value;
                    InvokeViewModelChanged(false);
                }
            }
        }

        public override object Clone()
        {
            return new CorridorViewModelData(this);
        }

        public override void Copy(FeatureViewModel model)
        {
            var corridorModel = model as CorridorViewModelData;
            if (corridorModel != null)
            {
                HasFadeDelayTime = corridorModel.HasFadeDelayTime;
                _prolongTimeInfinite = corridorModel._prolongTimeInfinite;
            }

            base.Copy(model);
        }

        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            var corridorModel = other as CorridorViewModelData;
            if (corridorModel == null)
            {
                return false;
            }

            if (compareConfiguration && corridorModel.ProlongTimeInfinite != ProlongTimeInfinite)
            {
                return false;
            }

            return EqualsWithParams(other, compareEnable, compareConfiguration);
        }

        public sealed override void InitializeParameterDictionary()
        {
            Parameters = new Dictionary<string, Parameter>
            {
                { FeatureSet.CorridorMode.NormalLevel, NewByteParameter(FeatureSet.CorridorMode.NormalLevel) },
                { FeatureSet.CorridorMode.BackgroundLevel, NewByteParameter(FeatureSet.CorridorMode.BackgroundLevel) },
                { FeatureSet.CorridorMode.FadeTime, NewByteParameter(FeatureSet.CorridorMode.FadeTime) },
                { FeatureSet.CorridorMode.ProlongTime, NewByteParameter(FeatureSet.CorridorMode.ProlongTime) },
                { FeatureSet.CorridorMode.ActivationTime, NewByteParameter(FeatureSet.CorridorMode.ActivationTime) },
                { FeatureSet.CorridorMode.FadeDelayTime, NewByteParameter(FeatureSet.CorridorMode.FadeDelayTime) }
            };
        }

        private static Parameter<int> NewByteParameter(string name)
        {
            var parameter = new Parameter<int>(name, name);
            parameter.Min = byte.MinValue;
            parameter.Max = byte.MaxValue;
            return parameter;
        }
    }
}
