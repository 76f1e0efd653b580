using FeatureClo;
using FeatureGenerics.ViewModel;
using System;
using System.Collections.Generic;
using Utility;

namespace FeatureCloMultiChannel
{
    /// <summary>
    /// View model for the multi-channel CLO feature, after the dual-channel one: one scene list per
    /// channel (six), the number of active channels, and the limits StepValue, MaxBurningHours and
    /// MaxDimLevel passed to every scene.
    /// </summary>
    public class CloMultiChannelViewModelData : FeatureViewModel
    {
        private const int MIN_NUMBER_CHANNELS_SUPPORTED = 1;
        private const int MAX_NUMBER_CHANNELS_SUPPORTED = 6;

        public CloMultiChannelViewModelData(string featureId, string readableName, int featureVersion = 1,
            int? featureIdExtension = null) :
            base(featureId, readableName, featureVersion, featureIdExtension)
        {
            _enabled = true;
            StepValue = 15;
            MaxBurningHours = 15;
            MaxDimLevel = 126;
            MinNumberOfChannels = MIN_NUMBER_CHANNELS_SUPPORTED;
            MaxNumberOfChannels = MAX_NUMBER_CHANNELS_SUPPORTED;
            ValidateModelDelegate = CloScheduleValidator.ValidateChannelSchedules;
            CorrectModelDelegate = CloScheduleValidator.RepairChannelSchedules;
            InitializeParameterDictionary();
        }

        /// <summary>
        /// Copy constructor behind Clone: limits and dictionary first, then base.Copy fills them.
        /// </summary>
        private CloMultiChannelViewModelData(CloMultiChannelViewModelData model) : base(
            model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            CopyLimits(model);
            ValidateModelDelegate = CloScheduleValidator.ValidateChannelSchedules;
            CorrectModelDelegate = CloScheduleValidator.RepairChannelSchedules;
            InitializeParameterDictionary();
            base.Copy(model);
        }

        public int StepValue { get; set; }

        public int MaxBurningHours { get; set; }

        public int MaxDimLevel { get; set; }

        public int MinNumberOfChannels { get; set; }

        public int MaxNumberOfChannels { get; set; }

        public Parameter<int> NumberOfActiveChannels =>
            (Parameter<int>)Parameters[FeatureSet.CloMultiChannel.NumberOfActiveChannels];

        public ContainerParameter<CLOScene> ChannelOneSchedule => Schedule(FeatureSet.CloMultiChannel.ChannelOneSettings);

        public ContainerParameter<CLOScene> ChannelTwoSchedule => Schedule(FeatureSet.CloMultiChannel.ChannelTwoSettings);

        public ContainerParameter<CLOScene> ChannelThreeSchedule => Schedule(FeatureSet.CloMultiChannel.ChannelThreeSettings);

        public ContainerParameter<CLOScene> ChannelFourSchedule => Schedule(FeatureSet.CloMultiChannel.ChannelFourSettings);

        public ContainerParameter<CLOScene> ChannelFiveSchedule => Schedule(FeatureSet.CloMultiChannel.ChannelFiveSettings);

        public ContainerParameter<CLOScene> ChannelSixSchedule => Schedule(FeatureSet.CloMultiChannel.ChannelSixSettings);

        public override object Clone()
        {
            return new CloMultiChannelViewModelData(this);
        }

        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable = true,
            bool compareConfiguration = true)
        {
            if (!(other is CloMultiChannelViewModelData))
            {
                return false;
            }

            return EqualsWithParams(other, compareEnable, compareConfiguration);
        }

        /// <summary>
        /// Throws ArgumentException for any other model type. The limits are copied before
        /// base.Copy so the copied scenes are checked against the new limits.
        /// </summary>
        public override void Copy(FeatureViewModel model)
        {
            if (!(model is CloMultiChannelViewModelData otherModel))
            {
                throw new ArgumentException("Cannot copy view models, because they are not from the same type.");
            }

            CopyLimits(otherModel);
            base.Copy(otherModel);
            InvokeViewModelChanged(false);
        }

        /// <summary>
        /// Replaces the whole dictionary: the active-channel count and six empty schedules.
        /// </summary>
        public sealed override void InitializeParameterDictionary()
        {
            Parameters = new Dictionary<string, Parameter>
            {
                {
                    FeatureSet.CloMultiChannel.NumberOfActiveChannels,
                    new Parameter<int>(FeatureSet.CloMultiChannel.NumberOfActiveChannels, "")
                    {
                        Min = MinNumberOfChannels,
                        Max = MaxNumberOfChannels,
                        Value = MaxNumberOfChannels
                    }
                }
            };
            foreach (var name in new[]
                     {
                         FeatureSet.CloMultiChannel.ChannelOneSettings, FeatureSet.CloMultiChannel.ChannelTwoSettings,
                         FeatureSet.CloMultiChannel.ChannelThreeSettings, FeatureSet.CloMultiChannel.ChannelFourSettings,
                         FeatureSet.CloMultiChannel.ChannelFiveSettings, FeatureSet.CloMultiChannel.ChannelSixSettings
                     })
            {
                Parameters.Add(name, new ContainerParameter<CLOScene>(name, ""));
            }
        }

        private ContainerParameter<CLOScene> Schedule(string name)
        {
            return (ContainerParameter<CLOScene>)Parameters[name];
        }

        private void CopyLimits(CloMultiChannelViewModelData model)
        {
            StepValue = model.StepValue;
            MaxBurningHours = model.MaxBurningHours;
            MaxDimLevel = model.MaxDimLevel;
            MinNumberOfChannels = model.MinNumberOfChannels;
            MaxNumberOfChannels = model.MaxNumberOfChannels;
        }
    }
}
