using System.Collections.Generic;
using FeatureGenerics.ViewModel;
using Utility;

namespace FeatureLumiStep
{
    /// <summary>
    /// Model of LumiStep: the enabled flag, the dim period (hours of dimming that end at 6:00) and
    /// the dim level held during it.
    /// </summary>
    public class LumiStepViewModelData : FeatureViewModel
    {
        public LumiStepViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            HasEnabled = true;
            InitializeParameterDictionary();
            ValidateModelDelegate = LumiStepModelValidator.ValidateModel;
        }

        private LumiStepViewModelData(LumiStepViewModelData model)
            : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            InitializeParameterDictionary();
            ValidateModelDelegate = LumiStepModelValidator.ValidateModel;
            base.Copy(model);
        }

        public Parameter<int> DimPeriod => (Parameter<int>)Parameters[FeatureSet.LumiStep.DimPeriod];

        public Parameter<int> DimLevel => (Parameter<int>)Parameters[FeatureSet.LumiStep.DimLevel];

        public override object Clone()
        {
            return new LumiStepViewModelData(this);
        }

        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            if (!(other is LumiStepViewModelData))
            {
                return false;
            }

            return base.EqualsWithParams(other, compareEnable, compareConfiguration);
        }

        public sealed override void InitializeParameterDictionary()
        {
            var dimPeriod = new Parameter<int>(FeatureSet.LumiStep.DimPeriod);
            dimPeriod.Min = LumiStepViewModelDefaults.MinDimPeriod;
            dimPeriod.Max = LumiStepViewModelDefaults.MaxDimPeriod;
            dimPeriod.Value = LumiStepViewModelDefaults.MinDimPeriod;

            var dimLevel = new Parameter<int>(FeatureSet.LumiStep.DimLevel);
            dimLevel.Min = LumiStepViewModelDefaults.MinDimLevel;
            dimLevel.Max = LumiStepViewModelDefaults.MaxDimLevel;
            dimLevel.Value = LumiStepViewModelDefaults.MaxDimLevel;

            Parameters = new Dictionary<string, Parameter>
            {
                { FeatureSet.LumiStep.DimPeriod, dimPeriod },
                { FeatureSet.LumiStep.DimLevel, dimLevel }
            };
        }
    }

    /// <summary>
    /// Dim periods a LumiStep schedule can take, with their display texts, and the dim level range.
    /// A period counts the hours of dimming back from 6:00 (LumiStepScriptBase.BuildDimScenes), so
    /// every period from 1 to 23 hours gives its own start hour.
    /// </summary>
    public static class LumiStepViewModelDefaults
    {
        internal const int MinDimPeriod = 1;
        internal const int MaxDimPeriod = 23;
        internal const int MinDimLevel = 0;
        internal const int MaxDimLevel = 100;

        public static Dictionary<int, string> Configurations
        {
            get
            {
                var configurations = new Dictionary<int, string>();
                for (int period = MinDimPeriod; period <= MaxDimPeriod; period++)
                {
                    configurations.Add(period, period.ToString());
                }
                return configurations;
            }
        }
    }

    /// <summary>
    /// Applies the device's LumiStep limits to the view model.
    /// </summary>
    internal static class LumiStepBinder
    {
        internal static void ApplyProperties(DeviceLayerInterface.IDeviceProperties properties, FeatureViewModel viewModel, NetworkLayout.NetworkNode readNode)
        {
            var model = viewModel as LumiStepViewModelData;
            var lumiStepProperties = properties as DeviceLayerInterface.FeatureProperties.IPropertiesLumiStep;
            if (model == null || lumiStepProperties?.MinimumDimLevel == null)
            {
                return;
            }

            model.DimLevel.Min = lumiStepProperties.MinimumDimLevel.Value;
        }
    }
}
