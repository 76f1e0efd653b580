/*
 * A base strategy builds histogram bar ranges. Temperature and light-on lists stay empty unless a
 * subclass overrides them, while LED current, LED voltage and mains bars are computed from the
 * limits passed in. The two LED methods are not virtual, so every strategy shares them.
 */
using System;
using System.Collections.Generic;

namespace FeatureDiagnostics
{
    public class DiagnosticsBinRangesStrategy : IDiagnosticsBinRangesStrategy
    {
        public virtual List<HistogramBinRange> GetStartUpDriverTemperatureBinRanges(bool isOutdoor = false)
        {
            return new List<HistogramBinRange>();
        }

        public virtual List<HistogramBinRange> GetSteadyStateDriverTemperatureBinRanges(bool isOutdoor = false)
        {
            return new List<HistogramBinRange>();
        }

        public virtual List<HistogramBinRange> GetSteadyStateModuleTemperatureBinRanges(bool isOutdoor = false)
        {
            return new List<HistogramBinRange>();
        }

        /// <summary>
        /// Edges fall at 25%, 50%, 75% and 95% of maxCurrent, rounded by Math.Round's default
        /// to-even rule, and each next bar starts one above. For maxCurrent 1000 the bars are
        /// 0..250, 251..500, 501..750, 751..950, 951..1000, then a bar built from 1001.
        /// </summary>
        public List<HistogramBinRange> GetLedCurrentBinRanges(int maxCurrent)
        {
            return new List<HistogramBinRange>
            {
                new HistogramBinRange(0, (int) Math.Round(maxCurrent*0.25)),
                new HistogramBinRange((int) Math.Round(maxCurrent*0.25) + 1, (int) Math.Round(maxCurrent*0.5)),
                new HistogramBinRange((int) Math.Round(maxCurrent*0.5) + 1, (int) Math.Round(maxCurrent*0.75)),
                new HistogramBinRange((int) Math.Round(maxCurrent*0.75) + 1, (int) Math.Round(maxCurrent*0.95)),
                new HistogramBinRange((int) Math.Round(maxCurrent*0.95) + 1, maxCurrent),
                new HistogramBinRange(maxCurrent + 1)
            };
        }

        public List<HistogramBinRange> GetLedVoltageBinRanges(int maxVoltage)
        {
            // The top is maxVoltage raised by a RegisterMap.xs factor, and divider is one sixth of
            // it. Only the first two bars are a sixth wide, and the third runs to the full top.
            // For an adjusted top of 600 the bars are 0..100, 101..200, 201..600, then a bar from
            // 601.
            var adjustedMaxVoltage = maxVoltage + maxVoltage*RegisterMap.xs(4);
            var divider = adjustedMaxVoltage/6;
            return new List<HistogramBinRange>
            {
                new HistogramBinRange(0, (int) Math.Round(divider)),
                new HistogramBinRange((int) Math.Round(divider) + 1, (int) Math.Round(2*divider)),
                new HistogramBinRange((int) Math.Round(2*divider) + 1, (int) Math.Round(adjustedMaxVoltage)),
                new HistogramBinRange((int) Math.Round(adjustedMaxVoltage) + 1)
            };
        }

        /// <summary>
        /// Edges come from 95% of nominal low, the performance band, and 106% and 110% of nominal
        /// high. For starting 90, nominal low 100, performance 105..125 and nominal high 120, the
        /// bars are 90..95, 96..105, 106..125, 126..127, 128..132, then a bar from 133.
        /// </summary>
        public virtual List<HistogramBinRange> GetMainsVoltageBinRanges(int mainsStartingVoltage,
            int mainsNominalLowVoltage, int mainsNominalHighVoltage,
            int mainsPerformanceLowVoltage, int mainsPerformanceHighVoltage)
        {
            return new List<HistogramBinRange>
            {
                new HistogramBinRange(mainsStartingVoltage, (int) Math.Round(mainsNominalLowVoltage*0.95)),
                new HistogramBinRange((int) Math.Round(mainsNominalLowVoltage*0.95) + 1, mainsPerformanceLowVoltage),
                new HistogramBinRange(mainsPerformanceLowVoltage + 1, mainsPerformanceHighVoltage),
                new HistogramBinRange(mainsPerformanceHighVoltage + 1, (int) Math.Round(mainsNominalHighVoltage*1.06)),
                new HistogramBinRange((int) Math.Round(mainsNominalHighVoltage*1.06) + 1,
                    (int) Math.Round(mainsNominalHighVoltage*1.1)),
                new HistogramBinRange((int) Math.Round(mainsNominalHighVoltage*1.1) + 1)
            };
        }

        public virtual List<HistogramBinRange> GetLightOnDriverTemperatureBinRanges()
        {
            return new List<HistogramBinRange>();
        }
    }
}
