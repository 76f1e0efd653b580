/*
 * Returns fixed histogram bin lists for one device variant, building every bound from
 * RegisterMap.rm with a hard-coded index rather than from the method arguments. Each of the four
 * overrides creates a new six-bin list on every call, so a caller may change the bins it receives
 * without affecting later calls. The three temperature lists leave the second value of their first
 * bin and the first value of their last bin null, so both ends of the scale stay open.
 */
using System.Collections.Generic;

namespace FeatureDiagnostics
{
    public class DiagnosticsBinRangesStrategyLedScriptV1 : DiagnosticsBinRangesStrategy
    {
        #region Implementation of IDiagnosticsBinRangesStrategy
        /// <summary>
        /// Driver temperature bins use indices 103 to 112: one index opens the first bin, four
        /// consecutive pairs bound the four middle bins, and one index closes the last bin.
        /// </summary>
        public override List<HistogramBinRange> GetSteadyStateDriverTemperatureBinRanges(bool isOutdoor = false)
        {
            return new List<HistogramBinRange>
            {
                new HistogramBinRange(RegisterMap.rm(103), null),
                new HistogramBinRange(RegisterMap.rm(104), RegisterMap.rm(105)),
                new HistogramBinRange(RegisterMap.rm(106), RegisterMap.rm(107)),
                new HistogramBinRange(RegisterMap.rm(108), RegisterMap.rm(109)),
                new HistogramBinRange(RegisterMap.rm(110), RegisterMap.rm(111)),
                new HistogramBinRange(null,RegisterMap.rm(112))
            };
        }

        /// <summary>
        /// Module temperature bins follow the same six-bin layout, using indices 113 to 122.
        /// </summary>
        public override List<HistogramBinRange> GetSteadyStateModuleTemperatureBinRanges(bool isOutdoor = false)
        {
            return new List<HistogramBinRange>
            {
                new HistogramBinRange(RegisterMap.rm(113), null),
                new HistogramBinRange(RegisterMap.rm(114), RegisterMap.rm(115)),
                new HistogramBinRange(RegisterMap.rm(116), RegisterMap.rm(117)),
                new HistogramBinRange(RegisterMap.rm(118), RegisterMap.rm(119)),
                new HistogramBinRange(RegisterMap.rm(120), RegisterMap.rm(121)),
                new HistogramBinRange(null,RegisterMap.rm(122))
            };
        }
        
        /// <summary>
        /// Unlike the temperature lists, the first mains bin is closed by two values (indices 0 and
        /// 42), and only the last bin is open, on its second value; indices 43 to 51 fill the bins
        /// in between.
        /// </summary>
        public override List<HistogramBinRange> GetMainsVoltageBinRanges(int mainsStartingVoltage, int mainsNominalLowVoltage, int mainsNominalHighVoltage, int mainsPerformanceLowVoltage, int mainsPerformanceHighVoltage)
        {
            return new List<HistogramBinRange>
            {
                new HistogramBinRange(RegisterMap.rm(0), RegisterMap.rm(42)),
                new HistogramBinRange(RegisterMap.rm(43), RegisterMap.rm(44)),
                new HistogramBinRange(RegisterMap.rm(45), RegisterMap.rm(46)),
                new HistogramBinRange(RegisterMap.rm(47), RegisterMap.rm(48)),
                new HistogramBinRange(RegisterMap.rm(49), RegisterMap.rm(50)),
                new HistogramBinRange(RegisterMap.rm(51), null)
            };
        }
        
        /// <summary>
        /// Light-on driver temperature bins repeat the temperature layout with indices 123 to 132;
        /// this override takes no arguments.
        /// </summary>
        public override List<HistogramBinRange> GetLightOnDriverTemperatureBinRanges()
        {
            return new List<HistogramBinRange>
            {
                new HistogramBinRange(RegisterMap.rm(123), null),
                new HistogramBinRange(RegisterMap.rm(124), RegisterMap.rm(125)),
                new HistogramBinRange(RegisterMap.rm(126), RegisterMap.rm(127)),
                new HistogramBinRange(RegisterMap.rm(128), RegisterMap.rm(129)),
                new HistogramBinRange(RegisterMap.rm(130), RegisterMap.rm(131)),
                new HistogramBinRange(null,RegisterMap.rm(132))
            };
        }
        #endregion
    }
}
