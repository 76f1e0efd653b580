/*
 * Maps a bin set number to a bin-ranges strategy: 1, 2 and 3 get their own, others including null
 * the outdoor one.
 */
using FeatureDiagnostics;

internal static class BinRangesStrategyFactory
{
    public static IDiagnosticsBinRangesStrategy GetStrategy(int? binSet = 0, bool isDiagnosticsLedScriptV1 = false)
    {
        if (isDiagnosticsLedScriptV1)
        {
            // The V1 flag replaces every case except bin sets 2 and 3.
            if (!(binSet == 2) && !(binSet == 3))
            {
                return new DiagnosticsBinRangesStrategyLedScriptV1();
            }
        }

        switch (binSet)
        {
            case 1:
                return new ThermalBinRangesStrategy();
            case 2:
                return new LightOnBinRangesStrategy();
            case 3:
                return new MainsBinRangesStrategy();
        }

        return new OutdoorBinRangesStrategy();
    }
}
