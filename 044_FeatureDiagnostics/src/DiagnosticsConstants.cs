// Constants and ids the diagnostics files use; members as their callers use them.

/// <summary>Byte layout of the DiiA luminaire maintenance values (memory bank 0xCF00 from address 0x04, 4 bytes).</summary>
internal static class Offset
{
    internal static class DiiADiagnosticsLuminaireMaintenance
    {
        internal const int RATED_MEDIAN_USEFUL_LIFE_OF_LUMINAIRE_FIRST_ADDRESS = 0;
        internal const int INTERNAL_CONTROL_GEAR_REFERENCE_TEMPERATURE_FIRST_ADDRESS = 1;
        internal const int RATED_MEDIAN_USEFULL_LIGHT_SOURCE_STARTS_UPPER_BYTE = 2;
        internal const int RATED_MEDIAN_USEFULL_LIGHT_SOURCE_STARTS_LOWER_BYTE = 3;
        internal const int BYTE_COUNT = 4;
        internal const int SHIFT = 8;
        // Indexes into the big-endian bytes of a ushort.
        internal const int UPPER_BYTE = 0;
        internal const int LOWER_BYTE = 1;
        internal const int INTERNAL_CONTROL_GEAR_REFERENCE_TEMPERATURE_OFFSET = LuminaireMaintenanceDataHandler.INTERNAL_CONTROL_GEAR_REFERENCE_TEMPERATURE_OFFSET;
    }
}

namespace Utility
{
    /// <summary>Kinds of feature script ids.</summary>
    public enum FeatureScriptTypes
    {
        FeatureScript
    }

    /// <summary>Script id groups of the diagnostics LED subsets.</summary>
    public enum ScriptSemanticTypes
    {
        DiagnosticsLedSubset1,
        DiagnosticsLedSubset2
    }
}

namespace FeatureDiagnostics
{
    /// <summary>Script ids of the diagnostics plug-ins (compared by name with the device's feature script id).</summary>
    public enum ScriptId
    {
        GetDiagnosticsLedScript,
        GetDiagnosticsMotorControllerScript,
        GetDiagnosticsEmergencySubset0Script,
        GetDiagnosticsLedSubset1Script,
        GetDiagnosticsLedSubset1ScriptV2,
        GetDiagnosticsLedSubset1ScriptV3,
        GetDiagnosticsLedSubset2Script,
        ClearDiagnosticsLedSubset2Script,
        GetDiagnosticsLedSubset3Script,
        GetDiagnosticsLedSubset4Script,
        GetDiiADiagnosticsSubset0,
        GetDiiALuminaireMaintenance,
        SetDiiAClearDiagnostics
    }

    /// <summary>
    /// Hidden values of DiagnosticsLedSubset3ScriptV1: the members are declared with neutral values,
    /// none decoded or inferred.
    /// </summary>
    internal static class Constants
    {
        internal enum Mb { DiagnosticsLed }
        internal enum Offsets { DiagnosticsData, LowOffsets }
        internal enum Lengths { HighLengths, ExtremeHighLenghts }
        internal enum BasicLedFeatures { Errors }
        internal enum BinSetNumbers { NotChanged }
        internal enum LedModuleBeta { UseDiagnosticsLedModuleTempSteadyStateBinAddress }
        internal enum LedModuleR { UseNewModuleTemperatureHistograms }
    }

    /// <summary>Math operators of the legacy diagnostics structure.</summary>
    internal static class MathOperatorLegacyStrings
    {
        internal const string Add = "+";
        internal const string Subtr = "-";
        internal const string Mult = "*";
        internal const string Div = "/";
        internal const string DivAlternative = ":";
    }

    /// <summary>Names in the legacy diagnostics structure (opaque tokens: their own member names).</summary>
    internal static class StaticLegacyDiagnosticsNames
    {
        internal const string X20cSystemTypeSwName = "X20cSystemTypeSwName";
        internal const string Tmp = "Tmp";
    }

    /// <summary>Device display-name markers of the legacy diagnostics (opaque token: its own member name).</summary>
    internal static class DisplayNameStaticLegacyDiagnosticsNames
    {
        internal const string X2X = "X2X";
    }

    /// <summary>Legacy NTC conversion settings (neutral value).</summary>
    internal static class Resource
    {
        internal const int NTC_UserVoltage = 1;
    }

    /// <summary>Text pieces of the value formatter.</summary>
    internal static class ValueTextBuilderConst
    {
        internal const string FormatDoubleStr = "F{0}";
        internal const string Blank = " ";
    }
}
