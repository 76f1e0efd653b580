/*
 * Copies optional device properties onto an AocDualChannelViewModelData. The public
 * InitializeViewModel rejects a null model or a model of another type, then hands off to a private
 * overload. That overload applies only the properties that have a value and leaves model defaults
 * for the rest. It then calls SetMinMax, which sets channel limits on a clone of Currents and
 * copies the result back into the model.
 */
using System;
using System.Collections.Generic;
using DeviceLayerInterface.FeatureProperties;
using FeatureGenerics.ViewModel;

namespace FeatureAocDualChannel
{
    /// <summary>
    /// Transforms device layer interface properties and casted model to view model data
    /// </summary>
    internal static class AocViewModelInitializer
    {
        /// <summary>
        /// Maps (transform) data from 'properties' parameter to 'model'
        /// </summary>
        /// <param name="properties">Data source</param>
        /// <param name="model">Data target</param>
        internal static void InitializeViewModel(DeviceLayerInterface.IDeviceProperties properties, FeatureViewModel model)
        {
            if (model == null)
            {
                throw new ArgumentException(FeatureGenerics.FeatureGenericStrings.Validator_ViewModelIsNull);
            }

            var value = model as AocDualChannelViewModelData;
            if (value == null)
            {
                throw new InvalidCastException(string.Format(
                    FeatureGenerics.FeatureGenericStrings.Validator_ViewModelTypeIncorrect,
                    model.FeatureId));
            }

            // Properties that do not implement IPropertiesAocDualChannel arrive here as null, so
            // the overload returns and the model stays unchanged.
            InitializeViewModel(properties as IPropertiesAocDualChannel, value);
        }

        private static void InitializeViewModel(IPropertiesAocDualChannel properties, AocDualChannelViewModelData model)
        {
            if (properties == null)
            {
                return;
            }

            if (properties.MultiChannelMaxNumberOfChannels.HasValue)
            {
                // The maximum becomes both the active-channel count's upper bound and its starting
                // value, so the count starts at the largest allowed number.
                model.NumberOfActiveChannels.Max = properties.MultiChannelMaxNumberOfChannels.Value;
                model.NumberOfActiveChannels.Value = properties.MultiChannelMaxNumberOfChannels.Value;
                model.MaxNumberOfChannels = properties.MultiChannelMaxNumberOfChannels.Value;
            }

            if (properties.MultiChannelMinNumberOfChannels.HasValue)
            {
                model.NumberOfActiveChannels.Min = properties.MultiChannelMinNumberOfChannels.Value;
                model.MinNumberOfChannels = properties.MultiChannelMinNumberOfChannels.Value;
            }

            if (properties.MultiChannelAocEnableHide.HasValue)
            {
                // Only the value 1 turns EnableHide on; 0 or any other number turns it off.
                model.EnableHide = properties.MultiChannelAocEnableHide.Value == 1;
            }

            if (properties.MultiChannelAocMinCurrentSum.HasValue)
            {
                model.SumMinValue = properties.MultiChannelAocMinCurrentSum.Value;
            }

            if (properties.MultiChannelAocMaxCurrentSum.HasValue)
            {
                model.SumMaxValue = properties.MultiChannelAocMaxCurrentSum.Value;
            }

            if (properties.MultiChannelAocDefaultCurrentChannel1.HasValue)
            {
                // Currents must already hold a channel at index 0 when this property is present,
                // and one at index 1 for the next.
                model.Currents.Parameters[0].Channel.Value = properties.MultiChannelAocDefaultCurrentChannel1.Value;
            }

            if (properties.MultiChannelAocDefaultCurrentChannel2.HasValue)
            {
                model.Currents.Parameters[1].Channel.Value = properties.MultiChannelAocDefaultCurrentChannel2.Value;
            }

            SetMinMax(properties, model);
        }

        private static void SetMinMax(IPropertiesAocDualChannel aocmcProperties, AocDualChannelViewModelData model)
        {
            // The limits are changed on a clone, and the final Copy puts them onto model.Currents.
            var parameter = (ContainerParameter<AocChannel>)model.Currents.Clone();

            // The entries are ordered as minimum and maximum for channel 1, then minimum and
            // maximum for channel 2; each channel uses one pair.
            var miMaBy = new List<int?>()
            {
                aocmcProperties.MultiChannelAocMinCurrentChannel1, aocmcProperties.MultiChannelAocMaxCurrentChannel1,
                aocmcProperties.MultiChannelAocMinCurrentChannel2, aocmcProperties.MultiChannelAocMaxCurrentChannel2,
            };

            // pFC moves forward by two per channel: channel 1 reads entries 0 and 1, and channel 2
            // reads entries 2 and 3.
            var pFC = 0;

            foreach (var channel in parameter.Parameters)
            {
                int minimum = 0, maximum = 0;
                bool hasMinimum = false, hasMaximum = false;

                if (miMaBy[pFC].HasValue)
                {
                    minimum = miMaBy[pFC].Value;
                    hasMinimum = true;
                }

                pFC += 1;

                if (miMaBy[pFC].HasValue)
                {
                    maximum = miMaBy[pFC].Value;
                    hasMaximum = true;
                }

                // Limits change only when both ends are given; for example, a minimum of 5 with no
                // maximum leaves that channel's Min and Max as they were.
                if (hasMinimum && hasMaximum)
                {
                    channel.Channel.Min = minimum;
                    channel.Channel.Max = maximum;
                }
                pFC += 1;
            }

            model.Currents.Copy(parameter);
        }
    }
}
