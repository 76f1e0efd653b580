/*
 * Resolves histogram bin lists, temperatures, device compatibility and localized labels for the
 * diagnostics feature. Every bin getter maps a null bin set to 0, asks BinRangesStrategyFactory
 * for a strategy and forwards a single call; the first four pass true to the factory and the rest
 * pass false. The temperature conversions fall back to fixed beta and resistance constants when
 * none is given. ConvertBinRangesToTemperatures ends by adjusting its converted list in place
 * through ApplyV4LoggingStrategy.
 */
using System.Collections.Generic;
using HistogramBins = System.Collections.Generic.List<FeatureDiagnostics.HistogramBinRange>;
using NetworkLayout;
using Resources = Languages.Resources.MultiOneDiagnosticsStrings;
using System.Text;
using System;
using Utility;

namespace FeatureDiagnostics
{
    public static class DiagnosticsUtility
    {
        #region Fields

        /// <summary>
        /// Fallbacks used by both conversion methods when the caller's beta or r is null.
        /// </summary>
        private const int DRIVER_BETA = 3850;
        private const int DRIVER_R = 10000;
        
        /// <summary>
        /// Bin set used whenever a caller passes a null driverBinSet.
        /// </summary>
        private const int DRIVER_BIN_SET = 0;

        #endregion

        #region Internal

        internal static HistogramBins GetLightOnDriverBinRanges(int? driverBinSet)
        {
            int binSet = driverBinSet ?? DRIVER_BIN_SET;
            return BinRangesStrategyFactory.GetStrategy(binSet, true).GetLightOnDriverTemperatureBinRanges();
        }

        internal static HistogramBins GetSteadyStateModuleBinRanges(int? driverBinSet)
        {
            int binSet = driverBinSet ?? DRIVER_BIN_SET;
            return BinRangesStrategyFactory.GetStrategy(binSet, true).GetSteadyStateModuleTemperatureBinRanges(false);
        }

        internal static HistogramBins GetSteadyStateDriverBinRanges(int? driverBinSet)
        {
            int binSet = driverBinSet ?? DRIVER_BIN_SET;
            return BinRangesStrategyFactory.GetStrategy(binSet, true).GetSteadyStateDriverTemperatureBinRanges(false);
        }

        internal static HistogramBins GetMainsVoltageBinRanges(int? driverBinSet)
        {
            int binSet = driverBinSet ?? DRIVER_BIN_SET;
            // Passes 0 for all five mains limits; GetMainsVoltageBinRangesForLimits is the variant
            // that forwards the caller's limits.
            return BinRangesStrategyFactory.GetStrategy(binSet, true).GetMainsVoltageBinRanges(0, 0, 0, 0, 0);
        }

        internal static HistogramBins GetStartUpDriverBinRanges(int? driverBinSet, bool isOutdoor)
        {
            int binSet = driverBinSet ?? DRIVER_BIN_SET;
            return BinRangesStrategyFactory.GetStrategy(binSet, false).GetStartUpDriverTemperatureBinRanges(isOutdoor);
        }

        internal static HistogramBins GetSteadyStateDriverBinRangesOutdoor(int? driverBinSet, bool isOutdoor)
        {
            int binSet = driverBinSet ?? DRIVER_BIN_SET;
            return BinRangesStrategyFactory.GetStrategy(binSet, false).GetSteadyStateDriverTemperatureBinRanges(isOutdoor);
        }

        internal static HistogramBins GetSteadyStateModuleBinRangesOutdoor(int? driverBinSet, bool isOutdoor)
        {
            int binSet = driverBinSet ?? DRIVER_BIN_SET;
            return BinRangesStrategyFactory.GetStrategy(binSet, false).GetSteadyStateModuleTemperatureBinRanges(isOutdoor);
        }

        internal static HistogramBins GetLedCurrentBinRanges(int? driverBinSet, int? maxCurrent)
        {
            int binSet = driverBinSet ?? DRIVER_BIN_SET;
            // A null maxCurrent reaches the strategy as 0 through GetValueOrDefault.
            return BinRangesStrategyFactory.GetStrategy(binSet, false).GetLedCurrentBinRanges(maxCurrent.GetValueOrDefault());
        }

        internal static HistogramBins GetLedVoltageBinRanges(int? driverBinSet, int? maxVoltage)
        {
            int binSet = driverBinSet ?? DRIVER_BIN_SET;
            // Likewise, a null maxVoltage reaches the strategy as 0.
            return BinRangesStrategyFactory.GetStrategy(binSet, false).GetLedVoltageBinRanges(maxVoltage.GetValueOrDefault());
        }

        internal static HistogramBins GetMainsVoltageBinRangesForLimits(int? driverBinSet, int? mainsStartingVoltage, int? mainsNominalLowVoltage, int? mainsNominalHighVoltage, int? mainsPerformanceLowVoltage, int? mainsPerformanceHighVoltage)
        {
            int binSet = driverBinSet ?? DRIVER_BIN_SET;
            // Each null limit becomes 0 independently, so a partial set of limits reaches the
            // strategy with zeros in the gaps.
            return BinRangesStrategyFactory.GetStrategy(binSet, false).GetMainsVoltageBinRanges(mainsStartingVoltage.GetValueOrDefault(),
                mainsNominalLowVoltage.GetValueOrDefault(), mainsNominalHighVoltage.GetValueOrDefault(),
                mainsPerformanceLowVoltage.GetValueOrDefault(), mainsPerformanceHighVoltage.GetValueOrDefault());
        }

        internal static int? ConvertResistanceToTemperature(int decaOhms, int? beta, int? r)
        {
            // The input is scaled by RegisterMap.rm(63) into a double before conversion; the last
            // argument to ResistanceToTemperature is fixed at 0 here, as in
            // ConvertBinRangesToTemperatures.
            double result = decaOhms * RegisterMap.rm(63);
            int b = beta ?? DRIVER_BETA;
            int rValue = r ?? DRIVER_R;
            return Calculation.ResistanceToTemperature(result, b, rValue, 0);
        }

        internal static bool IsCompatibleDevice(List<DeviceType> deviceTypeList, int? familyType)
        {
            // A device qualifies only if its type list contains TrioControl and its family type is
            // one of the five listed. For example, TrioControl with a null familyType returns
            // false without consulting the family list.
            bool isIxNDriver = deviceTypeList.Contains(DeviceType.TrioControl);
            bool hasHighCurrentCharacteristics = false;

            if (isIxNDriver && (familyType != null))
            {
                List<int> highCurrentFamilyTypeList = new List<int>
                {
                    (int)NetworkLayout.IxNFamiliyType.Tune,
                    (int)NetworkLayout.IxNFamiliyType.Actuna,
                    (int)NetworkLayout.IxNFamiliyType.Lanrenor1,
                    (int)NetworkLayout.IxNFamiliyType.Lanrenor2,
                    (int)NetworkLayout.IxNFamiliyType.Lanrenor3
                };

                // The nullable is cast to int only after the null check above, so this cast cannot
                // throw.
                hasHighCurrentCharacteristics = highCurrentFamilyTypeList.Contains((int)familyType);
            }

            return hasHighCurrentCharacteristics;
        }

        internal static void LocalizeDiagnosticsValues(IEnumerable<DiagnosticsValue> values)
        {
            foreach (DiagnosticsValue value in values)
            {
                if (value != null)
                {
                    string displayName = value.DisplayName;
                    if (displayName != null)
                    {
                        // The current DisplayName serves as the resource key and is then replaced
                        // by the looked-up text, so each value must be localized only once; a
                        // second pass would use the translated text as a key. A missing key gives
                        // null from GetString, which leaves the builder empty.
                        StringBuilder sb = new StringBuilder(Resources.ResourceManager.GetString(value.DisplayName));
                        int? indexNr = value.DisplayNameExt;
                        // When DisplayNameExt is set, its number is appended through the
                        // COMMON_INDEX_NUMBER_STRING format after the localized name.
                        if (indexNr != null)
                            sb.Append(string.Format(Languages.Resources.DebugStrings.COMMON_INDEX_NUMBER_STRING, value.DisplayNameExt));
                        value.DisplayName = sb.ToString();
                    }
                }

                // Null values are skipped here too. The unit is translated by the same key lookup,
                // whether or not the display name was.
                if (value == null || value.DisplayUnit == null) continue;
                value.DisplayUnit = Resources.ResourceManager.GetString(value.DisplayUnit);
            }
        }

        /// <summary>   Converts resistance based Bin Ranges to temperatures and applies gradually increased
        ///             Interval Lengths to the result. </summary>
        ///
        /// <param name="binRanges">    The resistance based Bin Ranges. </param>
        /// <param name="beta">         The Beta value assigned to NTC thermistor. </param>
        /// <param name="r">            The resistance of the resistor modeling the temperature sensing
        ///                             based on ADC value. </param>
        ///
        /// <returns>   A list of Bin Ranges, with range limits converted to Celsius. </returns>
        internal static List<HistogramBinRange> ConvertBinRangesToTemperatures(
            IEnumerable<HistogramBinRange> binRanges, int? beta, int? r)
        {
            List<HistogramBinRange> configuredBinRanges = new List<HistogramBinRange>();
            foreach (var range in binRanges)
            {
                // Each bound is converted on its own, and a null bound stays null, so open-ended
                // bins remain open after conversion.
                int? convertedMin = range.LowerBound == null ? default(int?) : Utility.Calculation.ResistanceToTemperature(range.LowerBound.Value, beta ?? DRIVER_BETA, r ?? DRIVER_R, 0);
                int? convertedMax = range.UpperBound == null ? default(int?) : Utility.Calculation.ResistanceToTemperature(range.UpperBound.Value, beta ?? DRIVER_BETA, r ?? DRIVER_R, 0);
                // The converted upper bound is passed as the first constructor argument and the
                // converted lower bound as the second, the reverse of the input's order.
                configuredBinRanges.Add(new HistogramBinRange(convertedMax, convertedMin));
            }

            // The adjustment runs on the newly built list, so the input ranges are not modified.
            ApplyV4LoggingStrategy(configuredBinRanges);
            return configuredBinRanges;
        }

        private static void ApplyV4LoggingStrategy(List<HistogramBinRange> binRanges)
        {
            const int RANGE_STEP_MULTIPLE = 3;
            // Lists of three bins or fewer are returned unchanged, since they have no index 3 to
            // adjust.
            if (binRanges.Count <= RANGE_STEP_MULTIPLE) return;

            HistogramBinRange prevBinRange = binRanges[0];
            // Only every third bin is visited (indices 3, 6, 9 …). Each is compared with the
            // previously visited bin, starting from bin 0, not with its immediate neighbour.
            for (int i = RANGE_STEP_MULTIPLE; i < binRanges.Count; i += RANGE_STEP_MULTIPLE)
            {
                // If the visited bin's LowerBound does not exceed the earlier bin's UpperBound, it
                // is raised to that UpperBound plus 3. With bin 0 UpperBound 20 and bin 3
                // LowerBound 18, bin 3 gets 23. A comparison involving a null bound is false, so
                // open ends are left alone.
                if (binRanges[i].LowerBound <= prevBinRange.UpperBound) binRanges[i].LowerBound = prevBinRange.UpperBound + RANGE_STEP_MULTIPLE;
                prevBinRange = binRanges[i];
            }
        }

        #endregion
    }
}
