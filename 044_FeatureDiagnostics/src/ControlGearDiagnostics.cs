/*
 * Reads one diagnostics memory bank from a control-gear node and turns its bytes into displayable
 * diagnostic values. A refresh queues ReadControlGearMemory through the base class. That method
 * requests a fixed byte range of the bank and hands the reply to ParseControlGearMessage as a
 * callback. The parser adds one value object per quantity to the inherited DiagnosticValues
 * collection. It joins several bytes for the wider counters and copies single bytes for the rest.
 * Every byte offset, shift amount and size goes through RegisterMap.rm, so the literal numbers in
 * the parser are arguments to that map, not message positions themselves.
 */
using FeatureDiagnostics.DiiA;
using System;
using System.Collections.Generic;
using Utility;
using FeatureDiagnostics;

internal class ControlGearDiagnostics : DiagnosticValuesScript {
    /// <summary>
    /// Bank number used both for the read and in UsedMemoryBanks, so the bank that is read and the
    /// bank that is reported cannot drift apart.
    /// </summary>
    private const ushort DIAGNOSTICS_MB = 52480;
    /// <summary>
    /// First offset inside the bank that the read asks for.
    /// </summary>
    private const byte CONTROL_GEAR_START_ADDRESS = 4;
    /// <summary>
    /// Length of the single read: starting at offset 4, it covers bank offsets 4 through 28. Every
    /// Data index the parser uses has to fall within what this one read returns.
    /// </summary>
    private const int NUMBER_OF_BYTES_TO_READ = 25;
    
    public ControlGearDiagnostics(global::CommLayer.ICommunicationManager commManager) : 
            base(commManager) {
    }
    
    /// <summary>
    /// Builds a new list on each call, so a caller that changes the returned list does not affect
    /// later calls.
    /// </summary>
    public override List<ushort> UsedMemoryBanks() {
        return new System.Collections.Generic.List<ushort>() {
                DIAGNOSTICS_MB};
    }
    
    /// <summary>
    /// Does not read at once. The read is wrapped in a lambda and queued along with the
    /// control-gear feature-set values, the DeviceError status and the node. The lambda captures
    /// node, so the deferred call reads from the same node.
    /// </summary>
    protected override void RefreshDiagnosticValues(global::NetworkLayout.NetworkNode node) {
        base.QueueAction(new System.Action(() => this.ReadControlGearMemory(node)), global::Utility.FeatureSet.DiiADiagnosticsControlGear.Values, global::CommLayerInterface.ReadWriteStatus.DeviceError, node);
    }
    
    /// <summary>
    /// Passes ParseControlGearMessage as the callback that receives the reply message for this bank
    /// range.
    /// </summary>
    protected void ReadControlGearMemory(global::NetworkLayout.NetworkNode node) {
        this.ReadMemoryBank(DIAGNOSTICS_MB, CONTROL_GEAR_START_ADDRESS, NUMBER_OF_BYTES_TO_READ, new System.Action<global::CommLayerInterface.CommunicationMessage>(ParseControlGearMessage), node);
    }
    
    /// <summary>
    /// Only calls Add and never clears DiagnosticValues itself. The entries are added in a fixed
    /// sequence. The same rm argument serves several roles: rm(57) is both a shift amount and a
    /// data offset, and rm(58) is both a byte count and a data offset. Changing one map entry
    /// therefore moves more than one field.
    /// </summary>
    protected void ParseControlGearMessage(global::CommLayerInterface.CommunicationMessage message) {
        // Operating time ORs four bytes into a uint. Each byte is cast to uint before shifting, so
        // a shifted high bit stays part of an unsigned value. The last byte enters unshifted.
        this.DiagnosticValues.Add(new TimeDiagnosticsValue() {
            DisplayName = DiagnosticsTextResource.ControlGearOperatingTime,
            DisplayUnit = DiagnosticsTextResource.Unit.Seconds,
            DriverValue = (((uint)(message.Data[RegisterMap.rm(0)]) << RegisterMap.rm(55)) 
                        | (((uint)(message.Data[RegisterMap.rm(3)]) << RegisterMap.rm(56)) 
                        | (((uint)(message.Data[RegisterMap.rm(52)]) << RegisterMap.rm(57)) 
                        | message.Data[RegisterMap.rm(53)]))),
            NumberOfBytes = RegisterMap.rm(58),
            Availability = ValueAvailability.Supported});
        // The start counter combines three bytes without a uint cast, so each byte is promoted to
        // int by the shift. Again the last byte enters unshifted.
        this.DiagnosticValues.Add(new SingleDiagnosticsValue() {
            DisplayName = DiagnosticsTextResource.ControlGearStartCounter,
            DriverValue = ((message.Data[RegisterMap.rm(58)] << RegisterMap.rm(56)) 
                        | ((message.Data[RegisterMap.rm(59)] << RegisterMap.rm(57)) 
                        | message.Data[RegisterMap.rm(60)])),
            NumberOfBytes = RegisterMap.rm(53),
            Availability = ValueAvailability.Supported});
        // Supply voltage joins two bytes. The displayed form then applies a scaling factor and a
        // fixed count of decimal digits to that raw number.
        this.DiagnosticValues.Add(new SingleDiagnosticsValue() {
            DisplayName = DiagnosticsTextResource.ControlGearExternalSupplyVoltage,
            DriverValue = ((message.Data[RegisterMap.rm(61)] << RegisterMap.rm(57)) 
                        | message.Data[RegisterMap.rm(57)]),
            DisplayUnit = DiagnosticsTextResource.Unit.VoltsRms,
            DisplayValueScalingFactor = RegisterMap.rm(63),
            DisplayNumberOfDecimalDigits = RegisterMap.rm(3),
            NumberOfBytes = RegisterMap.rm(52),
            Availability = ValueAvailability.Supported});
        // Single-byte readings like this copy the same byte into both DriverValue and Value.
        this.DiagnosticValues.Add(new SingleValueHolder<byte>() {
            DisplayName = DiagnosticsTextResource.ControlGearExternalSupplyVoltageFrequency,
            DriverValue = message.Data[RegisterMap.rm(62)],
            Value = message.Data[RegisterMap.rm(62)],
            DisplayUnit = DiagnosticsTextResource.Unit.Hertz,
            NumberOfBytes = RegisterMap.rm(3),
            Availability = ValueAvailability.Supported});
        // Power factor sets only Value and relies on the scaling factor and decimal digit count
        // for its displayed form.
        this.DiagnosticValues.Add(new SingleValueHolder<byte>() {
            DisplayName = DiagnosticsTextResource.ControlGearPowerFactor,
            Value = message.Data[RegisterMap.rm(63)],
            DisplayValueScalingFactor = RegisterMap.rm(141),
            DisplayNumberOfDecimalDigits = RegisterMap.rm(52),
            NumberOfBytes = RegisterMap.rm(3),
            Availability = ValueAvailability.Supported});
        // Flag bytes use BitValueHolder and set only Value. Each flag entry from here on is
        // followed by its matching counter entry.
        this.DiagnosticValues.Add(new BitValueHolder<byte>() {
            DisplayName = DiagnosticsTextResource.ControlGearOverallFailureCondition,
            Value = message.Data[RegisterMap.rm(64)],
            NumberOfBytes = RegisterMap.rm(3),
            Availability = ValueAvailability.Supported});
        this.DiagnosticValues.Add(new SingleValueHolder<byte>() {
            DisplayName = DiagnosticsTextResource.ControlGearOverallFailureConditionCounter,
            DriverValue = message.Data[RegisterMap.rm(65)],
            Value = message.Data[RegisterMap.rm(65)],
            NumberOfBytes = RegisterMap.rm(3),
            Availability = ValueAvailability.Supported});
        this.DiagnosticValues.Add(new BitValueHolder<byte>() {
            DisplayName = DiagnosticsTextResource.ControlGearExternalSupplyUnderVoltage,
            Value = message.Data[RegisterMap.rm(66)],
            NumberOfBytes = RegisterMap.rm(3),
            Availability = ValueAvailability.Supported});
        this.DiagnosticValues.Add(new SingleValueHolder<byte>() {
            DisplayName = DiagnosticsTextResource.ControlGearExternalSupplyUnderVoltageCounter,
            DriverValue = message.Data[RegisterMap.rm(67)],
            Value = message.Data[RegisterMap.rm(67)],
            NumberOfBytes = RegisterMap.rm(3),
            Availability = ValueAvailability.Supported});
        this.DiagnosticValues.Add(new BitValueHolder<byte>() {
            DisplayName = DiagnosticsTextResource.ControlGearExternalSupplyOverVoltage,
            Value = message.Data[RegisterMap.rm(68)],
            NumberOfBytes = RegisterMap.rm(3),
            Availability = ValueAvailability.Supported});
        // This counter reads offset rm(56), the same argument used as a shift amount in the
        // operating-time and start-counter sums.
        this.DiagnosticValues.Add(new SingleValueHolder<byte>() {
            DisplayName = DiagnosticsTextResource.ControlGearExternalSupplyOverVoltageCounter,
            DriverValue = message.Data[RegisterMap.rm(56)],
            Value = message.Data[RegisterMap.rm(56)],
            NumberOfBytes = RegisterMap.rm(3),
            Availability = ValueAvailability.Supported});
        this.DiagnosticValues.Add(new BitValueHolder<byte>() {
            DisplayName = DiagnosticsTextResource.ControlGearOutputPowerLimitation,
            Value = message.Data[RegisterMap.rm(69)],
            NumberOfBytes = RegisterMap.rm(3),
            Availability = ValueAvailability.Supported});
        this.DiagnosticValues.Add(new SingleValueHolder<byte>() {
            DisplayName = DiagnosticsTextResource.ControlGearOutputPowerLimitationCounter,
            DriverValue = message.Data[RegisterMap.rm(71)],
            Value = message.Data[RegisterMap.rm(71)],
            NumberOfBytes = RegisterMap.rm(3),
            Availability = ValueAvailability.Supported});
        this.DiagnosticValues.Add(new BitValueHolder<byte>() {
            DisplayName = DiagnosticsTextResource.ControlGearThermalDeRating,
            Value = message.Data[RegisterMap.rm(97)],
            NumberOfBytes = RegisterMap.rm(3),
            Availability = ValueAvailability.Supported});
        this.DiagnosticValues.Add(new SingleValueHolder<byte>() {
            DisplayName = DiagnosticsTextResource.ControlGearThermalDeRatingCounter,
            DriverValue = message.Data[RegisterMap.rm(76)],
            Value = message.Data[RegisterMap.rm(76)],
            NumberOfBytes = RegisterMap.rm(3),
            Availability = ValueAvailability.Supported});
        this.DiagnosticValues.Add(new BitValueHolder<byte>() {
            DisplayName = DiagnosticsTextResource.ControlGearThermalShutdown,
            Value = message.Data[RegisterMap.rm(98)],
            NumberOfBytes = RegisterMap.rm(3),
            Availability = ValueAvailability.Supported});
        this.DiagnosticValues.Add(new SingleValueHolder<byte>() {
            DisplayName = DiagnosticsTextResource.ControlGearThermalShutdownCounter,
            DriverValue = message.Data[RegisterMap.rm(77)],
            Value = message.Data[RegisterMap.rm(77)],
            NumberOfBytes = RegisterMap.rm(3),
            Availability = ValueAvailability.Supported});
        // Temperature is stored as the raw byte. The display adjusts it by DisplayValueOffset, so
        // the raw value alone is not the shown Celsius figure.
        this.DiagnosticValues.Add(new SingleValueHolder<byte>() {
            DisplayName = DiagnosticsTextResource.ControlGearTemperature,
            DriverValue = message.Data[RegisterMap.rm(1)],
            Value = message.Data[RegisterMap.rm(1)],
            DisplayUnit = DiagnosticsTextResource.Unit.DegreesCelsius,
            DisplayValueOffset = RegisterMap.rm(14),
            NumberOfBytes = RegisterMap.rm(3),
            Availability = ValueAvailability.Supported});
        // Output current is the last entry and, like power factor, carries no DriverValue.
        this.DiagnosticValues.Add(new SingleValueHolder<byte>() {
            DisplayName = DiagnosticsTextResource.ControlGearOutputCurrentPercent,
            Value = message.Data[RegisterMap.rm(55)],
            DisplayUnit = DiagnosticsTextResource.Unit.Percent,
            NumberOfBytes = RegisterMap.rm(3),
            Availability = ValueAvailability.Supported});
    }
}
