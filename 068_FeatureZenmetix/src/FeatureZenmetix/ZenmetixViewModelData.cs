using System.Collections.Generic;
using FeatureGenerics.ViewModel;
using Utility;

namespace FeatureZenmetix
{
    /// <summary>
    /// Model of the Zenmetix sensor input: mode, active and inactive dim levels, polarity, fade and
    /// delay times and the output-off switch. The ranges are the ones the script accepts.
    /// </summary>
    public class ZenmetixViewModelData : FeatureViewModel
    {
        public ZenmetixViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            HasEnabled = true;
            InitializeParameterDictionary();
            ValidateModelDelegate = ZenmetixModelValidator.Validate;
        }

        private ZenmetixViewModelData(ZenmetixViewModelData model)
            : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            InitializeParameterDictionary();
            ValidateModelDelegate = ZenmetixModelValidator.Validate;
            base.Copy(model);
        }

        public Parameter<int> Mode => (Parameter<int>)Parameters[FeatureSet.Zenmetix.Mode];
        public Parameter<int> ActiveDimLevel => (Parameter<int>)Parameters[FeatureSet.Zenmetix.ActiveDimLevel];
        public Parameter<int> InactiveDimLevel => (Parameter<int>)Parameters[FeatureSet.Zenmetix.InactiveDimLevel];
        public Parameter<int> Polarity => (Parameter<int>)Parameters[FeatureSet.Zenmetix.Polarity];
        public Parameter<int> FadeOnTime => (Parameter<int>)Parameters[FeatureSet.Zenmetix.FadeOnTime];
        public Parameter<int> HoldOffDelay => (Parameter<int>)Parameters[FeatureSet.Zenmetix.HoldOffDelay];
        public Parameter<int> FadeOffTime => (Parameter<int>)Parameters[FeatureSet.Zenmetix.FadeOffTime];
        public Parameter<int> SwitchOffDelay => (Parameter<int>)Parameters[FeatureSet.Zenmetix.SwitchOffDelay];
        public Parameter<bool> EnableOutputOff => (Parameter<bool>)Parameters[FeatureSet.Zenmetix.EnableOutputOff];

        /// <summary>
        /// Factor from a stored dim level to percent: version 1 data holds hundredths of a percent
        /// (FeatureVersionConverter multiplies them by 0.01 for version 2).
        /// </summary>
        public double ActiveDimLevelMultiplyFactor => FeatureVersion == 1 ? 0.01 : 1;

        public double InactiveDimLevelMultiplyFactor => ActiveDimLevelMultiplyFactor;

        public override object Clone()
        {
            return new ZenmetixViewModelData(this);
        }

        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            if (!(other is ZenmetixViewModelData))
            {
                return false;
            }

            return base.EqualsWithParams(other, compareEnable, compareConfiguration);
        }

        public sealed override void InitializeParameterDictionary()
        {
            Parameters = new Dictionary<string, Parameter>
            {
                { FeatureSet.Zenmetix.Mode, Ranged(FeatureSet.Zenmetix.Mode, 0, ColumnIndexer.pd(12)) },
                { FeatureSet.Zenmetix.ActiveDimLevel, Ranged(FeatureSet.Zenmetix.ActiveDimLevel, ColumnIndexer.vj(1), ColumnIndexer.pd(13)) },
                { FeatureSet.Zenmetix.InactiveDimLevel, Ranged(FeatureSet.Zenmetix.InactiveDimLevel, ColumnIndexer.vj(1), ColumnIndexer.pd(13)) },
                { FeatureSet.Zenmetix.Polarity, Ranged(FeatureSet.Zenmetix.Polarity, 0, 1) },
                { FeatureSet.Zenmetix.FadeOnTime, Ranged(FeatureSet.Zenmetix.FadeOnTime, ColumnIndexer.pd(1), ColumnIndexer.pd(15)) },
                { FeatureSet.Zenmetix.HoldOffDelay, Ranged(FeatureSet.Zenmetix.HoldOffDelay, ColumnIndexer.pd(1), ColumnIndexer.pd(17)) },
                { FeatureSet.Zenmetix.FadeOffTime, Ranged(FeatureSet.Zenmetix.FadeOffTime, ColumnIndexer.pd(1), ColumnIndexer.pd(15)) },
                { FeatureSet.Zenmetix.SwitchOffDelay, Ranged(FeatureSet.Zenmetix.SwitchOffDelay, ColumnIndexer.pd(1), ColumnIndexer.pd(17)) },
                { FeatureSet.Zenmetix.EnableOutputOff, new Parameter<bool>(FeatureSet.Zenmetix.EnableOutputOff) }
            };
        }

        private static Parameter<int> Ranged(string name, int min, int max)
        {
            var parameter = new Parameter<int>(name);
            parameter.Min = min;
            parameter.Max = max;
            parameter.Value = min;
            return parameter;
        }
    }

    public sealed class ZenmetixViewModel : ZenmetixViewModelData
    {
        public ZenmetixViewModel(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            SubscribeEvents();
        }

        public override void Copy(FeatureViewModel model)
        {
            UnsubscribeEvents();
            base.Copy(model);
            SubscribeEvents();
            InvokeViewModelChanged(false);
        }
    }

    /// <summary>
    /// The sensor modes (as the summary shows them: 0 occupancy sensor, 1 photocell).
    /// </summary>
    public static class ZenmetixViewModelDefaults
    {
        public static Dictionary<int, string> Modes => new Dictionary<int, string>
        {
            { 0, Strings.ModeOccupancySensor },
            { 1, Strings.ModePhotocell }
        };
    }
}
