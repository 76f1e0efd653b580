namespace FeatureComBox
{
    /// <summary>
    /// The ComBox parameters; the script keeps one value slot per member.
    /// </summary>
    internal enum ComBoxParameters
    {
        INumberOfLamps,
        IOperationMode,
        ISerialBaudRate,
        IBidirectionalInterface,
        IFirmwareVersion,
        INumberOfDrivers,
        IBatterytType,
        HardwareVersion,
        IEnableDaliCommands,
        ILuxLumGain
    }
}
