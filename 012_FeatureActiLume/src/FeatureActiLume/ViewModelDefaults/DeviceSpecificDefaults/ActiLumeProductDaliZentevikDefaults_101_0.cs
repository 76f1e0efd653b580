/*
 * Writes DALI product defaults into an IPartActiLume and derives a group-based phase value; its
 * methods have the same signatures as IActiLumeProductDeviceSpecificDefaults. Unlike the 1_0 and
 * 2_0 variants, it sets the round-robin flags from the part's last selected mode. It also masks
 * the phase result with 0xFC instead of 0xF8, and it adds a per-group check of whether a property
 * is supported.
 */
namespace FeatureActiLume.ViewModelDefaults.DeviceSpecificDefaults
{
    using System;
    using System.Linq;
    using System.Reflection;
    using FeatureActiLume.Definitions;
    using FeatureActiLume.Models;
    using FeatureActiLume.ViewModelInterfaces;
    using static FeatureActiLume.Definitions.Constants;

    public class ActiLumeProductDaliZentevikDefaults_101_0
    {
        public void SetProductMetaDataToDefaults(IPartActiLume part)
        {
            part.MainsVoltage = (int)MainsVoltageDefaultValueDaliZentevik;
        }
        public void SetProductDalDaliDataDefaults(IPartActiLume part)
        {
            part.DynamicLightingFadeRate = (int)DynamicLightingFadeRateDefaultValueDali;
            part.DynamicLightingFadeRateForceApply = DynamicLightingFadeRateForceApplyDefaultValueDali;
            part.DynamicLightingPhaseTimeOffset = (int)DynamicLightingPhaseTimeOffsetDefaultValueDali;
            part.DynamicLightingChannelMix = DynamicLightingChannelMixDefaultValueDali;
            {
                var roundRobin = DynamicLightingRoundRobinDefaultValueDali;
                // Both flags follow VolatileLastSelectedMode: GroupBased sets elements 0 and 1 to
                // true, and any other mode sets them to false. Any further elements keep the
                // default's values, and the array must have at least two elements.
                if (part.VolatileLastSelectedMode == (int)DynamicLightingMode.GroupBased)
                {
                    roundRobin[0] = true;
                    roundRobin[1] = true;
                }
                else
                {
                    roundRobin[0] = false;
                    roundRobin[1] = false;
                }
                part.DynamicLightingRoundRobin = roundRobin;
            }
            part.DynamicLightingNudge = DynamicLightingNudgeDefaultValueDali;
            part.DynamicLightingReportActual = DynamicLightingReportActualDefaultValueDali;
            part.DynamicLightingSaveState = (int)DynamicLightingSaveStateDefaultValueDali;
            part.DynamicLightingPersistMode = DynamicLightingPersistModeDefaultValueDali;
            part.DynamicLightingRgbwOutput = DynamicLightingRgbwOutputDefaultValueDali;
        }
        /// <summary>
        /// Example: with element 0 of the round-robin flags true and three matching channel A
        /// phases, the result is (248 - 3) &amp; 0xFC = 245 &amp; 0xFC = 244. With zero matching
        /// phases it is 248.
        /// </summary>
        public int CalculateGroupBasedDynamicLightingPhases(int[][] ArrayOfDynamicLightingModePhases, bool[] DynamicLightingGroupBasedRoundRobin)
        {
            int[][] phases = ArrayOfDynamicLightingModePhases;
            bool[] groupBasedRoundRobin = DynamicLightingGroupBasedRoundRobin;
            // Each phase row needs at least ten elements. Both counts are always taken, using mask
            // 0x2 on element 8 for A and on element 9 for B, but only the count chosen by the
            // round-robin flag is returned.
            int phaseCountChannelA = phases.Where(p => Convert.ToBoolean(p[8] & 0x2)).Count(); // bit 4
            int phaseCountChannelB = phases.Where(p => Convert.ToBoolean(p[9] & 0x2)).Count(); // bit 4
            // all lit ~ count 0, up to 7 -> 8 states, means there 8 counts for one round to play through,
            // but 0 = infinity ....., up to 9 -> 10 phases total => max count 248 or 28-1 or 256-8 or 0x100-0x08 or 0b1111 1000
            return groupBasedRoundRobin[0] ? (0xF8 - phaseCountChannelA) & 0xFC : (0xF8 - phaseCountChannelB) & 0xFC;
        }
        /// <summary>
        /// The group test runs first and short-circuits, so for groups other than 2 and 3 the type
        /// is never read and the result is true. False comes back only for
        /// DynamicLightingPhaseTimeOffsetMacrosCount, reflected from IPartActiLumeDisplay, in group
        /// 2 or 3.
        /// </summary>
        public bool CheckWhetherPropertyIsSupported(PropertyInfo type, int group = 0, int? eauValue = null)
        {
            // eauValue is ignored on this controlgear type
            // macro language support features were introduced in DAL version 2.0 => Bank 3
            if ((group == 2 || group == 3) && ((type.ReflectedType.Name == nameof(IPartActiLumeDisplay)) && (type.Name == nameof(IPartActiLumeDisplay.DynamicLightingPhaseTimeOffsetMacrosCount))))
            {
                return false;
            }
            return true;
        }
    }
}
