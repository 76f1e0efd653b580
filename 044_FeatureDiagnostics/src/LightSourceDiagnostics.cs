/*
 * Reads one memory bank from a network node and turns the reply into light-source diagnostic
 * entries. RefreshDiagnosticValues does not read anything itself. It queues RequestLightSourceData
 * for the node. That method issues the bank read and names ParseLightSourceResponse as the
 * callback for the reply. The parser then appends one entry per value to the inherited
 * DiagnosticValues list, always in the same order. The bank identifier is the same register-map
 * expression in UsedMemoryBanks and in RequestLightSourceData, so both must change together.
 */
using CommLayer;
using CommLayerInterface;
using FeatureDiagnostics;
using NetworkLayout;
using System.Collections.Generic;
using Utility;

/// <summary>
/// Diagnostic script for one feature: it reports the memory bank it uses and decodes that bank's
/// raw bytes into display-ready values.
/// </summary>
internal class LightSourceDiagnostics : DiagnosticValuesScript
{
    private const ushort DIAGNOSTICS_MB = 52736;

    private const byte LIGHT_SOURCE_START_ADDRESS = 4;
    private const int NUMBER_OF_BYTES_TO_READ = 29;

    public LightSourceDiagnostics(ICommunicationManager commManager) : base(commManager)
    {
    }

    /// <summary>
    /// Returns a single-element list holding the same bank identifier that RequestLightSourceData
    /// reads. If the read is moved to another bank, this list must change with it.
    /// </summary>
    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort> { (ushort)RegisterMap.rm(142) };
    }

    /// <summary>
    /// Wraps the read in a lambda and passes it to QueueAction together with the feature's value
    /// set, a status cast from a register-map value, and the node. The read therefore happens when
    /// the queued action runs, not during this call.
    /// </summary>
    protected override void RefreshDiagnosticValues(NetworkNode node)
    {
        QueueAction(() => RequestLightSourceData(node),
            FeatureSet.DiiADiagnosticsLightSource.Values,
            (CommLayerInterface.ReadWriteStatus)RegisterMap.rm(52), node);
    }

    /// <summary>
    /// Passes the bank identifier, two byte-sized arguments taken from the register map, the parser
    /// as callback, and the node to ReadMemoryBank. Parsing happens only through that callback.
    /// </summary>
    protected void RequestLightSourceData(NetworkNode node)
    {
        ReadMemoryBank((ushort)RegisterMap.rm(142), (byte)RegisterMap.rm(58), (byte)RegisterMap.rm(143), ParseLightSourceResponse, node);
    }

    /// <summary>
    /// Indexes message.Data directly with no length check, so the reply must cover every offset
    /// used below. Entries are added to DiagnosticValues rather than replacing existing ones, and
    /// they appear in exactly the order written here.
    /// </summary>
    protected void ParseLightSourceResponse(CommunicationMessage message)
    {
        // Each start counter joins three bytes by shifting and OR-ing them into an int. Its
        // NumberOfBytes records the width of that combined value.
        DiagnosticValues.Add(new SingleDiagnosticsValue()
        {
            DisplayName = DiagnosticsTextResource.LightSourceStartCounterResettable,
            DriverValue = (message.Data[RegisterMap.rm(0)] << RegisterMap.rm(56)) | (message.Data[RegisterMap.rm(3)] << RegisterMap.rm(57)) | message.Data[RegisterMap.rm(52)],
            NumberOfBytes = RegisterMap.rm(53),
            Availability = (ValueAvailability)RegisterMap.rm(61)
        });

        DiagnosticValues.Add(new SingleDiagnosticsValue()
        {
            DisplayName = DiagnosticsTextResource.LightSourceStartCounter,
            DriverValue = (message.Data[RegisterMap.rm(53)] << RegisterMap.rm(56)) | (message.Data[RegisterMap.rm(58)] << RegisterMap.rm(57)) | message.Data[RegisterMap.rm(59)],
            NumberOfBytes = RegisterMap.rm(53),
            Availability = (ValueAvailability)RegisterMap.rm(61)
        });

        // On-time values join four bytes. Each byte is cast to uint before shifting, so a byte
        // moved into the top bit keeps the result unsigned instead of producing a negative int.
        DiagnosticValues.Add(new TimeDiagnosticsValue()
        {
            DisplayName = DiagnosticsTextResource.LightSourceOnTimeResettable,
            DisplayUnit = DiagnosticsTextResource.Unit.Seconds,
            DriverValue = ((uint)message.Data[RegisterMap.rm(60)] << RegisterMap.rm(55)) | ((uint)message.Data[RegisterMap.rm(61)] << RegisterMap.rm(56)) | ((uint)message.Data[RegisterMap.rm(57)] << RegisterMap.rm(57)) | message.Data[RegisterMap.rm(62)],
            NumberOfBytes = RegisterMap.rm(58),
            Availability = (ValueAvailability)RegisterMap.rm(61)
        });

        DiagnosticValues.Add(new TimeDiagnosticsValue()
        {
            DisplayName = DiagnosticsTextResource.LightSourceOnTime,
            DisplayUnit = DiagnosticsTextResource.Unit.Seconds,
            DriverValue = ((uint)message.Data[RegisterMap.rm(63)] << RegisterMap.rm(55)) | ((uint)message.Data[RegisterMap.rm(64)] << RegisterMap.rm(56)) | ((uint)message.Data[RegisterMap.rm(65)] << RegisterMap.rm(57)) | message.Data[RegisterMap.rm(66)],
            NumberOfBytes = RegisterMap.rm(58),
            Availability = (ValueAvailability)RegisterMap.rm(61)
        });

        // DriverValue keeps the raw two-byte reading. The scaling factor and the number of decimal
        // digits affect only how the value is displayed.
        DiagnosticValues.Add(new SingleDiagnosticsValue()
        {
            DisplayName = DiagnosticsTextResource.LightSourceVoltage,
            DriverValue = (message.Data[RegisterMap.rm(67)] << RegisterMap.rm(57)) | message.Data[RegisterMap.rm(68)],
            DisplayUnit = DiagnosticsTextResource.Unit.Volts,
            DisplayValueScalingFactor = RegisterMap.rm(63),
            DisplayNumberOfDecimalDigits = RegisterMap.rm(3),
            NumberOfBytes = RegisterMap.rm(52),
            Availability = (ValueAvailability)RegisterMap.rm(61)
        });

        // Same two-byte layout as the voltage entry, but with its own scaling factor and
        // decimal-digit count.
        DiagnosticValues.Add(new SingleDiagnosticsValue()
        {
            DisplayName = DiagnosticsTextResource.LightSourceCurrent,
            DriverValue = (message.Data[RegisterMap.rm(56)] << RegisterMap.rm(57)) | message.Data[RegisterMap.rm(69)],
            DisplayUnit = DiagnosticsTextResource.Unit.Amperes,
            DisplayValueScalingFactor = RegisterMap.rm(144),
            DisplayNumberOfDecimalDigits = RegisterMap.rm(53),
            NumberOfBytes = RegisterMap.rm(52),
            Availability = (ValueAvailability)RegisterMap.rm(61)
        });

        // Each failure condition is stored as a BitValueHolder that holds the raw status byte in
        // Value. The next entry is the counter for that same condition.
        DiagnosticValues.Add(new BitValueHolder<byte>()
        {
            DisplayName = DiagnosticsTextResource.LightSourceOverallFailureCondition,
            Value = message.Data[RegisterMap.rm(71)],
            NumberOfBytes = RegisterMap.rm(3),
            Availability = (ValueAvailability)RegisterMap.rm(61)
        });

        // Counters set both DriverValue and Value from the same byte, so the raw value and the
        // displayed value start out identical.
        DiagnosticValues.Add(new SingleValueHolder<byte>()
        {
            DisplayName = DiagnosticsTextResource.LightSourceOverallFailureConditionCounter,
            DriverValue = message.Data[RegisterMap.rm(97)],
            Value = message.Data[RegisterMap.rm(97)],
            NumberOfBytes = RegisterMap.rm(3),
            Availability = (ValueAvailability)RegisterMap.rm(61)
        });

        DiagnosticValues.Add(new BitValueHolder<byte>()
        {
            DisplayName = DiagnosticsTextResource.LightSourceShortCircuit,
            Value = message.Data[RegisterMap.rm(76)],
            NumberOfBytes = RegisterMap.rm(3),
            Availability = (ValueAvailability)RegisterMap.rm(61)
        });

        DiagnosticValues.Add(new SingleValueHolder<byte>()
        {
            DisplayName = DiagnosticsTextResource.LightSourceShortCircuitCounter,
            DriverValue = message.Data[RegisterMap.rm(98)],
            Value = message.Data[RegisterMap.rm(98)],
            NumberOfBytes = RegisterMap.rm(3),
            Availability = (ValueAvailability)RegisterMap.rm(61)
        });

        DiagnosticValues.Add(new BitValueHolder<byte>()
        {
            DisplayName = DiagnosticsTextResource.LightSourceOpenCircuit,
            Value = message.Data[RegisterMap.rm(77)],
            NumberOfBytes = RegisterMap.rm(3),
            Availability = (ValueAvailability)RegisterMap.rm(61)
        });

        DiagnosticValues.Add(new SingleValueHolder<byte>()
        {
            DisplayName = DiagnosticsTextResource.LightSourceOpenCircuitCounter,
            DriverValue = message.Data[RegisterMap.rm(1)],
            Value = message.Data[RegisterMap.rm(1)],
            NumberOfBytes = RegisterMap.rm(3),
            Availability = (ValueAvailability)RegisterMap.rm(61)
        });

        // The thermal de-rating flag and its counter follow the same flag-then-counter pattern as
        // the short-circuit and open-circuit entries above.
        DiagnosticValues.Add(new BitValueHolder<byte>()
        {
            DisplayName = DiagnosticsTextResource.LightSourceThermalDeRating,
            Value = message.Data[RegisterMap.rm(55)],
            NumberOfBytes = RegisterMap.rm(3),
            Availability = (ValueAvailability)RegisterMap.rm(61)
        });

        DiagnosticValues.Add(new SingleValueHolder<byte>()
        {
            DisplayName = DiagnosticsTextResource.LightSourceThermalDeRatingCounter,
            DriverValue = message.Data[RegisterMap.rm(99)],
            Value = message.Data[RegisterMap.rm(99)],
            NumberOfBytes = RegisterMap.rm(3),
            Availability = (ValueAvailability)RegisterMap.rm(61)
        });

        DiagnosticValues.Add(new BitValueHolder<byte>()
        {
            DisplayName = DiagnosticsTextResource.LightSourceThermalShutdown,
            Value = message.Data[RegisterMap.rm(74)],
            NumberOfBytes = RegisterMap.rm(3),
            Availability = (ValueAvailability)RegisterMap.rm(61)
        });

        DiagnosticValues.Add(new SingleValueHolder<byte>()
        {
            DisplayName = DiagnosticsTextResource.LightSourceThermalShutdownCounter,
            DriverValue = message.Data[RegisterMap.rm(100)],
            Value = message.Data[RegisterMap.rm(100)],
            NumberOfBytes = RegisterMap.rm(3),
            Availability = (ValueAvailability)RegisterMap.rm(61)
        });

        // The temperature is a single raw byte. Alongside the unit, it carries a display offset
        // taken from the register map, so the stored byte and the shown degrees can differ.
        DiagnosticValues.Add(new SingleValueHolder<byte>()
        {
            DisplayName = DiagnosticsTextResource.LightSourceTemperature,
            DriverValue = message.Data[RegisterMap.rm(75)],
            Value = message.Data[RegisterMap.rm(75)],
            DisplayUnit = DiagnosticsTextResource.Unit.DegreesCelsius,
            DisplayValueOffset = RegisterMap.rm(14),
            NumberOfBytes = RegisterMap.rm(3),
            Availability = (ValueAvailability)RegisterMap.rm(61)
        });
    }
}
