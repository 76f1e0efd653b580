/*
 * Four strategy classes supply six-bar histogram ranges for temperature and mains voltage readings
 * by overriding the virtual methods of DiagnosticsBinRangesStrategy. Each call builds and returns
 * a new list. Every temperature list starts with a bar that has no lower bound and ends with one
 * that has no upper bound, while the mains voltage lists start at 0. Some bar edges are literals
 * and the rest are looked up through RegisterMap.rm. Any method a class does not override falls
 * back to the base class, which returns empty temperature lists and computes mains bars from its
 * voltage arguments. The outdoor strategy uses isOutdoor to choose between bar sets that the other
 * strategies also use.
 */
using System.Collections.Generic;
using FeatureDiagnostics;

/// <summary>
/// Start-up bars use literal edges and steady-state bars mix literals with RegisterMap.rm edges.
/// Mains voltage and light-on temperature are not overridden here, so the base class's computed
/// mains bars and empty light-on list apply.
/// </summary>
internal class ThermalBinRangesStrategy : DiagnosticsBinRangesStrategy
{
    /// <summary>
    /// Each lower bound sits one above the previous upper bound (-25 then -24, 0 then 1, 50 then
    /// 51), so no integer falls between two bars. The outdoor strategy returns the same list when
    /// isOutdoor is true.
    /// </summary>
    public override List<HistogramBinRange> GetStartUpDriverTemperatureBinRanges(bool isOutdoor = false)
    {
        var startUpDriverTemperatureBinRanges = new List<HistogramBinRange>
        {
            new HistogramBinRange(null, -25),
            new HistogramBinRange(-24, -15),
            new HistogramBinRange(-14, 0),
            new HistogramBinRange(1, 25),
            new HistogramBinRange(26, 50),
            new HistogramBinRange(51, null)
        };
        return startUpDriverTemperatureBinRanges;
    }

    /// <summary>
    /// The literal pairs 0/1 and 25/26/50/51 pin several edges. The others come from
    /// RegisterMap.rm, so the bars stay ordered only while those values fit between the literals.
    /// The outdoor strategy uses this same list for both driver and module bars when isOutdoor is
    /// true.
    /// </summary>
    public override List<HistogramBinRange> GetSteadyStateDriverTemperatureBinRanges(bool isOutdoor = false)
    {
        var driverTemperatureBinRanges = new List<HistogramBinRange>
        {
            new HistogramBinRange(null, RegisterMap.rm(12)),
            new HistogramBinRange(RegisterMap.rm(13), 0),
            new HistogramBinRange(1, RegisterMap.rm(14)),
            new HistogramBinRange(RegisterMap.rm(15), 25),
            new HistogramBinRange(26, 50),
            new HistogramBinRange(51, null)
        };

        return driverTemperatureBinRanges;
    }

    /// <summary>
    /// Here the first bar has only an upper bound and the last has only a lower bound, the same
    /// order as the other temperature lists.
    /// </summary>
    public override List<HistogramBinRange> GetSteadyStateModuleTemperatureBinRanges(bool isOutdoor = false)
    {
        var driverTemperatureBinRanges = new List<HistogramBinRange>
        {
            new HistogramBinRange(null, RegisterMap.rm(16)),
            new HistogramBinRange(RegisterMap.rm(17), RegisterMap.rm(18)),
            new HistogramBinRange(RegisterMap.rm(19), RegisterMap.rm(20)),
            new HistogramBinRange(RegisterMap.rm(21), RegisterMap.rm(22)),
            new HistogramBinRange(RegisterMap.rm(23), RegisterMap.rm(24)),
            new HistogramBinRange(RegisterMap.rm(25), null)
        };

        return driverTemperatureBinRanges;
    }
}

/// <summary>
/// Light-on temperature reuses the start-up bars. Steady-state module temperature is not
/// overridden, so it yields the base class's empty list, and mains voltage falls back to the base
/// computation.
/// </summary>
internal class LightOnBinRangesStrategy : DiagnosticsBinRangesStrategy
{
    /// <summary>
    /// Every edge comes from RegisterMap.rm. The mains strategy and the outdoor strategy with
    /// isOutdoor false build this list entry for entry, so editing one copy alone makes them
    /// diverge. rm(14) and rm(15) also mark an edge in the thermal steady-state list.
    /// </summary>
    public override List<HistogramBinRange> GetStartUpDriverTemperatureBinRanges(bool isOutdoor = false)
    {
        var startUpDriverTemperatureBinRanges = new List<HistogramBinRange>
        {
            new HistogramBinRange(null, RegisterMap.rm(26)),
            new HistogramBinRange(RegisterMap.rm(27), RegisterMap.rm(28)),
            new HistogramBinRange(RegisterMap.rm(29), RegisterMap.rm(30)),
            new HistogramBinRange(RegisterMap.rm(31), RegisterMap.rm(32)),
            new HistogramBinRange(RegisterMap.rm(33), RegisterMap.rm(14)),
            new HistogramBinRange(RegisterMap.rm(15), null)
        };
        return startUpDriverTemperatureBinRanges;
    }

    /// <summary>
    /// Literal 25/26 and 50/51 fix two edges and the rest come from RegisterMap.rm. The mains
    /// strategy and the outdoor strategy with isOutdoor false repeat this list.
    /// </summary>
    public override List<HistogramBinRange> GetSteadyStateDriverTemperatureBinRanges(bool isOutdoor = false)
    {
        var driverTemperatureBinRanges = new List<HistogramBinRange>
        {
            new HistogramBinRange(null, 25),
            new HistogramBinRange(26, RegisterMap.rm(34)),
            new HistogramBinRange(RegisterMap.rm(35), RegisterMap.rm(36)),
            new HistogramBinRange(RegisterMap.rm(37), 50),
            new HistogramBinRange(51, RegisterMap.rm(38)),
            new HistogramBinRange(RegisterMap.rm(39), null)
        };

        return driverTemperatureBinRanges;
    }

    /// <summary>
    /// Calls the start-up method with isOutdoor left at its default of false, so light-on
    /// histograms always share the start-up bars and any change there moves both.
    /// </summary>
    public override List<HistogramBinRange> GetLightOnDriverTemperatureBinRanges()
    {
        return GetStartUpDriverTemperatureBinRanges();
    }
}

/// <summary>
/// Overrides every virtual method of the base class. Its start-up and steady-state driver lists
/// match the light-on strategy entry for entry, and fixed mains voltage bars replace the base
/// computation.
/// </summary>
internal class MainsBinRangesStrategy : DiagnosticsBinRangesStrategy
{
    public override List<HistogramBinRange> GetStartUpDriverTemperatureBinRanges(bool isOutdoor = false)
    {
        var startUpDriverTemperatureBinRanges = new List<HistogramBinRange>
        {
            new HistogramBinRange(null, RegisterMap.rm(26)),
            new HistogramBinRange(RegisterMap.rm(27), RegisterMap.rm(28)),
            new HistogramBinRange(RegisterMap.rm(29), RegisterMap.rm(30)),
            new HistogramBinRange(RegisterMap.rm(31), RegisterMap.rm(32)),
            new HistogramBinRange(RegisterMap.rm(33), RegisterMap.rm(14)),
            new HistogramBinRange(RegisterMap.rm(15), null)
        };

        return startUpDriverTemperatureBinRanges;
    }

    public override List<HistogramBinRange> GetSteadyStateDriverTemperatureBinRanges(bool isOutdoor = false)
    {
        var driverTemperatureBinRanges = new List<HistogramBinRange>
        {
            new HistogramBinRange(null, 25),
            new HistogramBinRange(26, RegisterMap.rm(34)),
            new HistogramBinRange(RegisterMap.rm(35), RegisterMap.rm(36)),
            new HistogramBinRange(RegisterMap.rm(37), 50),
            new HistogramBinRange(51, RegisterMap.rm(38)),
            new HistogramBinRange(RegisterMap.rm(39), null)
        };

        return driverTemperatureBinRanges;
    }

    /// <summary>
    /// Reuses edge pairs from the other lists: rm(32)/rm(33) and rm(14)/rm(15) from the start-up
    /// list, rm(34)/rm(35) from the steady-state driver list, with rm(40)/rm(41) between them. The
    /// top edge is the literal 50/51.
    /// </summary>
    public override List<HistogramBinRange> GetSteadyStateModuleTemperatureBinRanges(bool isOutdoor = false)
    {
        var driverTemperatureBinRanges = new List<HistogramBinRange>
        {
            new HistogramBinRange(null, RegisterMap.rm(32)),
            new HistogramBinRange(RegisterMap.rm(33), RegisterMap.rm(14)),
            new HistogramBinRange(RegisterMap.rm(15), RegisterMap.rm(40)),
            new HistogramBinRange(RegisterMap.rm(41), RegisterMap.rm(34)),
            new HistogramBinRange(RegisterMap.rm(35), 50),
            new HistogramBinRange(51, null)
        };

        return driverTemperatureBinRanges;
    }

    /// <summary>
    /// The list starts at a literal 0 and takes every other edge from RegisterMap.rm. The outdoor
    /// strategy returns an identical list.
    /// </summary>
    public override List<HistogramBinRange> GetMainsVoltageBinRanges(
        int mainsStartingVoltage,
        int mainsNominalLowVoltage, int mainsNominalHighVoltage,
        int mainsPerformanceLowVoltage, int mainsPerformanceHighVoltage)
    {
        var mainsVoltageBinRanges = new List<HistogramBinRange>
        {
            new HistogramBinRange(0, RegisterMap.rm(42)),
            new HistogramBinRange(RegisterMap.rm(43), RegisterMap.rm(44)),
            new HistogramBinRange(RegisterMap.rm(45), RegisterMap.rm(46)),
            new HistogramBinRange(RegisterMap.rm(47), RegisterMap.rm(48)),
            new HistogramBinRange(RegisterMap.rm(49), RegisterMap.rm(50)),
            new HistogramBinRange(RegisterMap.rm(51), null)
        };
        return mainsVoltageBinRanges;
    }

    /// <summary>
    /// Same delegation as the light-on strategy, so light-on bars equal start-up bars built with
    /// isOutdoor false.
    /// </summary>
    public override List<HistogramBinRange> GetLightOnDriverTemperatureBinRanges()
    {
        return GetStartUpDriverTemperatureBinRanges();
    }
}

/// <summary>
/// isOutdoor picks between two existing bar sets, with true giving edges from the thermal strategy
/// and false the lists of the mains strategy. Light-on temperature is not overridden, so it returns
/// the base empty list.
/// </summary>
internal class OutdoorBinRangesStrategy : DiagnosticsBinRangesStrategy
{
    public override List<HistogramBinRange> GetStartUpDriverTemperatureBinRanges(bool isOutdoor = false)
    {
        List<HistogramBinRange> startUpDriverTemperatureBinRanges;

        // True yields the thermal start-up list and false the list shared by the light-on and
        // mains strategies. A caller that omits the argument gets the false branch.
        if (isOutdoor)
        {
            startUpDriverTemperatureBinRanges = new List<HistogramBinRange>
            {
                new HistogramBinRange(null, -25),
                new HistogramBinRange(-24, -15),
                new HistogramBinRange(-14, 0),
                new HistogramBinRange(1, 25),
                new HistogramBinRange(26, 50),
                new HistogramBinRange(51, null)
            };
        }
        else
        {
            startUpDriverTemperatureBinRanges = new List<HistogramBinRange>
            {
                new HistogramBinRange(null, RegisterMap.rm(26)),
                new HistogramBinRange(RegisterMap.rm(27), RegisterMap.rm(28)),
                new HistogramBinRange(RegisterMap.rm(29), RegisterMap.rm(30)),
                new HistogramBinRange(RegisterMap.rm(31), RegisterMap.rm(32)),
                new HistogramBinRange(RegisterMap.rm(33), RegisterMap.rm(14)),
                new HistogramBinRange(RegisterMap.rm(15), null)
            };
        }

        return startUpDriverTemperatureBinRanges;
    }

    public override List<HistogramBinRange> GetSteadyStateDriverTemperatureBinRanges(bool isOutdoor = false)
    {
        List<HistogramBinRange> driverTemperatureBinRanges;

        // True repeats the thermal steady-state driver list and false the driver list of the
        // light-on and mains strategies.
        if (isOutdoor)
        {
            driverTemperatureBinRanges = new List<HistogramBinRange>
            {
                new HistogramBinRange(null, RegisterMap.rm(12)),
                new HistogramBinRange(RegisterMap.rm(13), 0),
                new HistogramBinRange(1, RegisterMap.rm(14)),
                new HistogramBinRange(RegisterMap.rm(15), 25),
                new HistogramBinRange(26, 50),
                new HistogramBinRange(51, null)
            };
        }
        else
        {
            driverTemperatureBinRanges = new List<HistogramBinRange>
            {
                new HistogramBinRange(null, 25),
                new HistogramBinRange(26, RegisterMap.rm(34)),
                new HistogramBinRange(RegisterMap.rm(35), RegisterMap.rm(36)),
                new HistogramBinRange(RegisterMap.rm(37), 50),
                new HistogramBinRange(51, RegisterMap.rm(38)),
                new HistogramBinRange(RegisterMap.rm(39), null)
            };
        }

        return driverTemperatureBinRanges;
    }

    public override List<HistogramBinRange> GetSteadyStateModuleTemperatureBinRanges(bool isOutdoor = false)
    {
        List<HistogramBinRange> driverTemperatureBinRanges;

        // When isOutdoor is true, the module bars reuse the thermal steady-state driver edges
        // rather than the thermal module list. When it is false, they match the mains module list.
        if (isOutdoor)
        {
            driverTemperatureBinRanges = new List<HistogramBinRange>
            {
                new HistogramBinRange(null, RegisterMap.rm(12)),
                new HistogramBinRange(RegisterMap.rm(13), 0),
                new HistogramBinRange(1, RegisterMap.rm(14)),
                new HistogramBinRange(RegisterMap.rm(15), 25),
                new HistogramBinRange(26, 50),
                new HistogramBinRange(51, null)
            };
        }
        else
        {
            driverTemperatureBinRanges = new List<HistogramBinRange>
            {
                new HistogramBinRange(null, RegisterMap.rm(32)),
                new HistogramBinRange(RegisterMap.rm(33), RegisterMap.rm(14)),
                new HistogramBinRange(RegisterMap.rm(15), RegisterMap.rm(40)),
                new HistogramBinRange(RegisterMap.rm(41), RegisterMap.rm(34)),
                new HistogramBinRange(RegisterMap.rm(35), 50),
                new HistogramBinRange(51, null)
            };
        }
        return driverTemperatureBinRanges;
    }

    /// <summary>
    /// Returns the same fixed list as the mains strategy. No isOutdoor flag reaches this method, so
    /// indoor and outdoor use share these bars.
    /// </summary>
    public override List<HistogramBinRange> GetMainsVoltageBinRanges(
        int mainsStartingVoltage,
        int mainsNominalLowVoltage, int mainsNominalHighVoltage,
        int mainsPerformanceLowVoltage, int mainsPerformanceHighVoltage)
    {
        var mainsVoltageBinRanges = new List<HistogramBinRange>
        {
            new HistogramBinRange(0, RegisterMap.rm(42)),
            new HistogramBinRange(RegisterMap.rm(43), RegisterMap.rm(44)),
            new HistogramBinRange(RegisterMap.rm(45), RegisterMap.rm(46)),
            new HistogramBinRange(RegisterMap.rm(47), RegisterMap.rm(48)),
            new HistogramBinRange(RegisterMap.rm(49), RegisterMap.rm(50)),
            new HistogramBinRange(RegisterMap.rm(51), null)
        };
        return mainsVoltageBinRanges;
    }
}
