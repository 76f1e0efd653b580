/*
 * Writes DALI product defaults into an IPartActiLume and derives a group-based phase value; the
 * method bodies match the 1_0 product defaults. The round-robin flags come straight from the
 * default, and the phase count is masked with 0xF8.
 */
namespace FeatureActiLume.ViewModelDefaults.DeviceSpecificDefaults
{
    using System;
    using System.Linq;
    using FeatureActiLume.Definitions;
    using FeatureActiLume.Models;
    using FeatureActiLume.ViewModelInterfaces;
    using static FeatureActiLume.Definitions.Constants;

    public class ActiLumeProductDaliZentevikDefaults_2_0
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
            part.DynamicLightingRoundRobin = DynamicLightingRoundRobinDefaultValueDali;
            part.DynamicLightingNudge = DynamicLightingNudgeDefaultValueDali;
            part.DynamicLightingReportActual = DynamicLightingReportActualDefaultValueDali;
            part.DynamicLightingSaveState = (int)DynamicLightingSaveStateDefaultValueDali;
            part.DynamicLightingPersistMode = DynamicLightingPersistModeDefaultValueDali;
            part.DynamicLightingRgbwOutput = DynamicLightingRgbwOutputDefaultValueDali;
        }

        /// <summary>
        /// Example: one matching phase gives (248 - 1) &amp; 0xF8 = 247 &amp; 0xF8 = 240, and eight
        /// give 240 as well. Zero gives 248.
        /// </summary>
        public int CalculateGroupBasedDynamicLightingPhases(int[][] ArrayOfDynamicLightingModePhases, bool[] DynamicLightingGroupBasedRoundRobin)
        {
            int[][] phases = ArrayOfDynamicLightingModePhases;
            bool[] groupBasedRoundRobin = DynamicLightingGroupBasedRoundRobin;
            int phaseCount = 0;
            // Only the channel chosen by element 0 of the round-robin flags is counted: element 8
            // of each row when it is true, element 9 otherwise. Each row must have at least ten
            // elements.
            _ = groupBasedRoundRobin[0] ? phaseCount = phases.Where(p => Convert.ToBoolean(p[8] & 0x2)).Count() : phaseCount = phases.Where(p => Convert.ToBoolean(p[9] & 0x2)).Count(); // bit 4
            // all lit ~ count 0, up to 7 -> 8 states, means there 8 counts for one round to play through,
            // but 0 = infinity ....., up to 9 -> 10 phases total => max count 248 or 28-1 or 256-8 or 0x100-0x08 or 0b1111 1000
            return (0xF8 - phaseCount) & 0xF8;
        }
    }
}
