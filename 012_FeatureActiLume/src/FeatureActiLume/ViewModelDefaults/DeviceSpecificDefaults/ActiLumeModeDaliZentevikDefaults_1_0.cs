/*
 * Supplies DALI defaults for each lighting mode, keyed by an integer mode. The timer getters
 * ignore the mode and return a Constants value cast to int. Each table getter builds a new
 * Dictionary from mode to a per-group array on every call, then indexes it by mode and, for the
 * two-argument getters, also by group. Array slots that an initializer does not list keep the
 * default 0 or false, so most modes return zeros or falses. A mode missing from a table throws
 * KeyNotFoundException, and a group past the end of the array throws IndexOutOfRangeException.
 */
namespace FeatureActiLume.ViewModelDefaults.DeviceSpecificDefaults
{
    using System.Collections.Generic;
    using FeatureActiLume.Definitions;
    using FeatureActiLume.Models;
    using static FeatureActiLume.Definitions.Constants;

    public class ActiLumeModeDaliZentevikDefaults_1_0 : IActiLumeModeDeviceSpecificDefaults
    {
        /// <summary>
        /// The mode argument is not used, so every mode gets this value, including modes that the
        /// tables below do not list; the grace and retention getters work the same way.
        /// </summary>
        public int GetHoldTimer(int mode)
        {
            return (int)HoldTimerDefaultValueDali;
        }

        public int GetGraceTimer(int mode)
        {
            return (int)GraceTimerDefaultValueDali;
        }

        public int GetRetentionTime(int mode)
        {
            return (int)RetentionTimerDefaultValueDali;
        }

        /// <summary>
        /// Returns true when RetentionFadingDefaultValueDali is non-zero; the mode is ignored.
        /// </summary>
        public bool GetGraceFading(int mode)
        {
            return (int)RetentionFadingDefaultValueDali != 0;
        }

        /// <summary>
        /// Only WaitGo, Panic and GroupBased hold {0, 1}; every other mode returns zeros. A sized
        /// array initializer must list exactly as many elements as its size, so GroupCount has to
        /// be a constant equal to 2. DynamicLightingModeDefaultValueDali and
        /// MaterialTestModeDefaultValueDali sit beside the enum keys, and the initializer calls
        /// Add, so if either one equals an enum value, every call throws ArgumentException.
        /// </summary>
        public int[] GetGroupBasedLinkingValues(int mode)
        {
            // Reading the register value 0230h
            // 55h 61h return the group state on (11111111b) / off (00000000b)
            Dictionary<int, int[]> value = new Dictionary<int, int[]> // default
            {
                { (int)DynamicLightingMode.Area, new int[GroupCount] },
                { (int)DynamicLightingMode.Variant, new int[GroupCount] },
                {  DynamicLightingModeDefaultValueDali, new int[GroupCount] },
                { (int)DynamicLightingMode.Zone, new int[GroupCount] },
                { (int)DynamicLightingMode.Time, new int[GroupCount] },
                { (int)DynamicLightingMode.WaitGo, new int[GroupCount] { 0, 1 } },
                { (int)DynamicLightingMode.Stage, new int[GroupCount] },
                { (int)DynamicLightingMode.Off, new int[GroupCount] },
                { (int)DynamicLightingMode.Manual, new int[GroupCount] },
                { (int)DynamicLightingMode.Demo, new int[GroupCount] },
                { (int)DynamicLightingMode.Daylight, new int[GroupCount] },
                { (int)DynamicLightingMode.Panic, new int[GroupCount] { 0, 1 } },
                {  MaterialTestModeDefaultValueDali, new int[GroupCount] },
                { (int)DynamicLightingMode.Tunable, new int[GroupCount] },
                {  (int)DynamicLightingMode.Calibration, new int[GroupCount] },
                {  (int)DynamicLightingMode.GroupBased, new int[GroupCount] { 0, 1 } },
            };
            // Returns the newly built array itself, so a caller that edits it does not change what
            // the next call returns.
            return value[mode];
        }

        /// <summary>
        /// Example: mode MaterialTestModeDefaultValueDali with group 0 or 1 returns true; every
        /// other mode returns false for any group inside the array.
        /// </summary>
        public bool GetDaylightOverride(int mode, int group)
        {
            // Daylight Regulation group value 0178 h
            // bits 5..0 map to channels 5..0
            // where the bits are either set to 1b to indicate that
            // the daylight regulation override is enabled, or
            // 0b to indicate that the daylight regulation override is disabled
            Dictionary<int, bool[]> value = new Dictionary<int, bool[]> // default
            {
                {  DynamicLightingModeDefaultValueDali, new bool[UnicastChannels] },
                { (int)DynamicLightingMode.Area, new bool[UnicastChannels] },
                { (int)DynamicLightingMode.Variant, new bool[UnicastChannels] },
                { (int)DynamicLightingMode.Zone, new bool[UnicastChannels] },
                { (int)DynamicLightingMode.Time, new bool[UnicastChannels] },
                { (int)DynamicLightingMode.WaitGo, new bool[UnicastChannels] },
                { (int)DynamicLightingMode.Stage, new bool[UnicastChannels] },
                { (int)DynamicLightingMode.Off, new bool[UnicastChannels] },
                { (int)DynamicLightingMode.Manual, new bool[UnicastChannels] },
                { (int)DynamicLightingMode.Demo, new bool[UnicastChannels] },
                { (int)DynamicLightingMode.Daylight, new bool[UnicastChannels] },
                { (int)DynamicLightingMode.Panic, new bool[UnicastChannels] },
                {  MaterialTestModeDefaultValueDali, new bool[UnicastChannels] { true, true } },
                { (int)DynamicLightingMode.Tunable, new bool[UnicastChannels] },
                {  (int)DynamicLightingMode.Calibration, new bool[UnicastChannels] },
                {  (int)DynamicLightingMode.GroupBased, new bool[UnicastChannels] },
            };
            return value[mode][group];
        }

        /// <summary>
        /// Variant and MaterialTestModeDefaultValueDali allow switching on groups 0 and 1. WaitGo,
        /// Time, Area, Zone and Stage allow it only on group 0. The other modes,
        /// DynamicLightingModeDefaultValueDali among them, never allow it. Example: (Time, 1) gives
        /// false and (Variant, 1) gives true.
        /// </summary>
        public bool GetDaylightSwitching(int mode, int group)
        {
            // Daylight Switch group value 0179 h
            // bits 5..0 map to channels 5..0
            // where the bits are either set to 1b to indicate
            // that the daylight switch input is enabled (enabled means that switching is allowed),
            // or 0b to indicate that the daylight switch input is disabled (no switching allowed).
            Dictionary<int, bool[]> value = new Dictionary<int, bool[]>
            {
                { (int)DynamicLightingMode.Variant, new bool[UnicastChannels] { true, true } },
                { (int)DynamicLightingMode.WaitGo, new bool[UnicastChannels] { true } },
                { (int)DynamicLightingMode.Time, new bool[UnicastChannels] { true } },
                { (int)DynamicLightingMode.Area, new bool[UnicastChannels] { true } },
                { (int)DynamicLightingMode.Zone, new bool[UnicastChannels] { true } },
                { (int)DynamicLightingMode.Stage, new bool[UnicastChannels] { true } },
                { (int)DynamicLightingMode.Off, new bool[UnicastChannels] },
                { (int)DynamicLightingMode.Manual, new bool[UnicastChannels] },
                { (int)DynamicLightingMode.Demo, new bool[UnicastChannels] },
                { (int)DynamicLightingMode.Daylight, new bool[UnicastChannels] },
                { (int)DynamicLightingMode.Panic, new bool[UnicastChannels] },
                {  MaterialTestModeDefaultValueDali, new bool[UnicastChannels] { true, true } },
                { (int)DynamicLightingMode.Tunable, new bool[UnicastChannels] },
                { (int)DynamicLightingMode.Calibration, new bool[UnicastChannels] },
                { (int)DynamicLightingMode.GroupBased, new bool[UnicastChannels] },
                {  DynamicLightingModeDefaultValueDali, new bool[UnicastChannels] },
            };
            return value[mode][group];
        }

        /// <summary>
        /// The array is sized by ChannelCount but indexed by group. Every listed mode holds 8 at
        /// index 0 except DynamicLightingModeDefaultValueDali, which is all zeros. Index 1 varies
        /// by mode: Area gives 4, Variant 10 and Demo 9, while Zone and
        /// MaterialTestModeDefaultValueDali leave it 0. Example: (Demo, 1) returns 9.
        /// </summary>
        public int GetDaylightRegulationOffset(int mode, int group)
        {
            // bits 13.. 8 (0.. max 63 -> 0%...100%)
            // 0223 h Group Daylight and Group Panic Fallback Offset
            Dictionary<int, int[]> value = new Dictionary<int, int[]> // default
            {
                {  DynamicLightingModeDefaultValueDali, new int[ChannelCount] },
                { (int)DynamicLightingMode.Area, new int[ChannelCount] { 8, 4 } },
                { (int)DynamicLightingMode.Variant, new int[ChannelCount] { 8, 10 } },
                { (int)DynamicLightingMode.Zone, new int[ChannelCount] { 8 } },
                { (int)DynamicLightingMode.Time, new int[ChannelCount] { 8, 4 } },
                { (int)DynamicLightingMode.WaitGo, new int[ChannelCount] { 8, 10 } },
                { (int)DynamicLightingMode.Stage, new int[ChannelCount] { 8, 10 } },
                { (int)DynamicLightingMode.Off, new int[ChannelCount] { 8, 4 } },
                { (int)DynamicLightingMode.Manual, new int[ChannelCount] { 8, 10 } },
                { (int)DynamicLightingMode.Demo, new int[ChannelCount] { 8, 9 } },
                { (int)DynamicLightingMode.Daylight, new int[ChannelCount] { 8, 4 } },
                { (int)DynamicLightingMode.Panic, new int[ChannelCount] { 8, 10 } },
                {  MaterialTestModeDefaultValueDali, new int[ChannelCount] { 8 } },
                { (int)DynamicLightingMode.Tunable, new int[ChannelCount] { 8, 10 } },
                { (int)DynamicLightingMode.Calibration, new int[ChannelCount] { 8, 4 } },
                {  (int)DynamicLightingMode.GroupBased, new int[ChannelCount] { 8, 10 } },
            };
            return value[mode][group];
        }
    }
}
