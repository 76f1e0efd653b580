/*
 * Reads and writes a ComBox's configuration parameters, all kept in one parameter memory bank on
 * the node. A status read resets the cached values to -1, then issues one memory-bank read per
 * parameter, each naming MessageReceived as its reply handler. HandleComBoxMessage decodes replies
 * by address into the shared _values array and publishes the whole array through DataUpdated once
 * the lux/lum gain reply is decoded. A write packs a values array ordered like ComBoxParameters
 * into bytes, then unlocks the bank, writes each parameter at its address and locks the bank
 * again.
 */
using System;
using System.Collections.Generic;

using CommLayer;
using CommLayerInterface;
using Utility.Parameters;
using NetworkLayout;
using DeviceLayerInterface;
using FeatureComBox;

/// <summary>
/// This class is responsible for reading/writing the ComBox's parameters
/// </summary>
class ComBoxDevice : MemoryBankDevice {

    public ComBoxDevice(ICommunicationManager commManager) : base(commManager) {
        // Allocates one slot per name in ComBoxParameters, so the cache length follows the enum; a
        // new enum member is only filled if a matching read request and switch case are also added
        // here.
        _values = new int[System.Enum.GetNames(typeof(ComBoxParameters)).Length];
    }

    /// <summary>
    /// Only the parameter memory bank is reported, matching the single bank that every read and
    /// write in this class addresses.
    /// </summary>
    public override List<ushort> UsedMemoryBanks() {
        return new List<ushort>() { (ushort)MemoryBanks.PARAMETER_MEMORY };
    }

    /// <summary>
    /// This method is responsible for reading the current value of all parameters
    /// </summary>
    /// <param name="node">The ComBox network node</param>
    protected override void ReadComBoxStatus(NetworkNode node) {
        // Resetting to -1 first means any parameter whose reply is not decoded stays at -1 in the
        // array later passed to DataUpdated, so a value left over from an earlier read cannot be
        // mistaken for a fresh one.
        InitializeData();
        // Each request reads the byte count given by MemoryBankSizes at the parameter's address;
        // the lux/lum gain read is issued last, and its reply is the one whose case publishes the
        // data.
        ReadMemoryBank((ushort)MemoryBanks.PARAMETER_MEMORY, (byte)ParameterAddresses.NUMBER_OF_LAMPS_ADDRESS, (byte)MemoryBankSizes.NUMBER_OF_LAMPS_ADDRESS, MessageReceived, node);
        ReadMemoryBank((ushort)MemoryBanks.PARAMETER_MEMORY, (byte)ParameterAddresses.OPERATION_MODE_ADDRESS, (byte)MemoryBankSizes.OPERATION_MODE_ADDRESS, MessageReceived, node);
        ReadMemoryBank((ushort)MemoryBanks.PARAMETER_MEMORY, (byte)ParameterAddresses.SERIAL_BAUDRATE_ADDRESS, (byte)MemoryBankSizes.SERIAL_BAUDRATE_ADDRESS, MessageReceived, node);
        ReadMemoryBank((ushort)MemoryBanks.PARAMETER_MEMORY, (byte)ParameterAddresses.BIDIRECTIONAL_INTERFACE_ADDRESS, (byte)MemoryBankSizes.BIDIRECTIONAL_INTERFACE_ADDRESS, MessageReceived, node);
        ReadMemoryBank((ushort)MemoryBanks.PARAMETER_MEMORY, (byte)ParameterAddresses.FIRMWARE_VERSION_ADDRESS, (byte)MemoryBankSizes.FIRMWARE_VERSION_ADDRESS, MessageReceived, node);
        ReadMemoryBank((ushort)MemoryBanks.PARAMETER_MEMORY, (byte)ParameterAddresses.NUMBER_OF_DRIVERS_ADDRESS, (byte)MemoryBankSizes.NUMBER_OF_DRIVERS_ADDRESS, MessageReceived, node);
        ReadMemoryBank((ushort)MemoryBanks.PARAMETER_MEMORY, (byte)ParameterAddresses.BATTERY_IN_UNIT_ADDRESS, (byte)MemoryBankSizes.BATTERY_IN_UNIT_ADDRESS, MessageReceived, node);
        ReadMemoryBank((ushort)MemoryBanks.PARAMETER_MEMORY, (byte)ParameterAddresses.HARDWARE_VERSION_ADDRESS, (byte)MemoryBankSizes.HARDWARE_VERSION_ADDRESS, MessageReceived, node);
        ReadMemoryBank((ushort)MemoryBanks.PARAMETER_MEMORY, (byte)ParameterAddresses.ENABLE_DALI_COMMANDS_ADDRESS, (byte)MemoryBankSizes.ENABLE_DALI_COMMANDS_ADDRESS, MessageReceived, node);
        ReadMemoryBank((ushort)MemoryBanks.PARAMETER_MEMORY, (byte)ParameterAddresses.LUX_LUM_GAIN_ADDRESS, (byte)MemoryBankSizes.LUX_LUM_GAIN_ADDRESS, MessageReceived, node);
    }

    /// <summary>
    /// This method is responsible for writing the values of the parameters
    /// </summary>
    /// <param name="values">List containing the values of the parameters ordered by the ComBoxParameters enum</param>
    /// <param name="node">The ComBox network node</param>
    protected override void WriteComBoxValues(int[] values, NetworkNode node) {
        // Multi-byte parameters get buffers sized from MemoryBankSizes, while single-byte
        // parameters are sent as one-element arrays in the write calls below.
        byte[] firmwareVersionBuffer = new byte[(byte)MemoryBankSizes.FIRMWARE_VERSION_ADDRESS];
        byte[] luxLumGainBuffer = new byte[(byte)MemoryBankSizes.LUX_LUM_GAIN_ADDRESS];

        int firmwareVersion = values[(int)ComBoxParameters.IFirmwareVersion];
        firmwareVersionBuffer[0] = (byte)(firmwareVersion >> 16);
        firmwareVersionBuffer[1] = (byte)(firmwareVersion >> 8);
        firmwareVersionBuffer[3] = (byte)firmwareVersion;

        // The gain is sent high byte first, so 0x1234 (4660) becomes {0x12, 0x34}. The byte casts
        // drop any bits above the low 16 without raising an error.
        int luxLumGain = values[(int)ComBoxParameters.ILuxLumGain];
        luxLumGainBuffer[0] = (byte)(luxLumGain >> 8);
        luxLumGainBuffer[1] = (byte)luxLumGain;

        // Convert.ToByte throws OverflowException for values outside 0 to 255, including the -1
        // placed by InitializeData. Because these conversions run before UnlockMemoryBank, such a
        // value aborts the write before the bank is unlocked or any address is written.
        byte numberOfLamps = Convert.ToByte(values[(int)ComBoxParameters.INumberOfLamps]);
        byte operationMode = Convert.ToByte(values[(int)ComBoxParameters.IOperationMode]);
        byte serialBaudRate = Convert.ToByte(values[(int)ComBoxParameters.ISerialBaudRate]);
        byte bidirectionalInterface = Convert.ToByte(values[(int)ComBoxParameters.IBidirectionalInterface]);
        byte numberOfDrivers = Convert.ToByte(values[(int)ComBoxParameters.INumberOfDrivers]);
        byte batteryType = Convert.ToByte(values[(int)ComBoxParameters.IBatterytType]);
        byte hardwareVersion = Convert.ToByte(values[(int)ComBoxParameters.HardwareVersion]);
        byte enableDaliCommands = Convert.ToByte(values[(int)ComBoxParameters.IEnableDaliCommands]);

        // The call order is unlock, then the ten writes in the same address order as the reads,
        // then lock. Any new parameter write belongs inside this unlock/lock pair.
        UnlockMemoryBank((ushort)MemoryBanks.PARAMETER_MEMORY, node);

        WriteMemoryBank((ushort)MemoryBanks.PARAMETER_MEMORY, (byte)ParameterAddresses.NUMBER_OF_LAMPS_ADDRESS, new byte[] { numberOfLamps }, node);
        WriteMemoryBank((ushort)MemoryBanks.PARAMETER_MEMORY, (byte)ParameterAddresses.OPERATION_MODE_ADDRESS, new byte[] { operationMode }, node);
        WriteMemoryBank((ushort)MemoryBanks.PARAMETER_MEMORY, (byte)ParameterAddresses.SERIAL_BAUDRATE_ADDRESS, new byte[] { serialBaudRate }, node);
        WriteMemoryBank((ushort)MemoryBanks.PARAMETER_MEMORY, (byte)ParameterAddresses.BIDIRECTIONAL_INTERFACE_ADDRESS, new byte[] { bidirectionalInterface }, node);
        WriteMemoryBank((ushort)MemoryBanks.PARAMETER_MEMORY, (byte)ParameterAddresses.FIRMWARE_VERSION_ADDRESS, firmwareVersionBuffer, node);
        WriteMemoryBank((ushort)MemoryBanks.PARAMETER_MEMORY, (byte)ParameterAddresses.NUMBER_OF_DRIVERS_ADDRESS, new byte[] { numberOfDrivers }, node);
        WriteMemoryBank((ushort)MemoryBanks.PARAMETER_MEMORY, (byte)ParameterAddresses.BATTERY_IN_UNIT_ADDRESS, new byte[] { batteryType }, node);
        WriteMemoryBank((ushort)MemoryBanks.PARAMETER_MEMORY, (byte)ParameterAddresses.HARDWARE_VERSION_ADDRESS, new byte[] { hardwareVersion }, node);
        WriteMemoryBank((ushort)MemoryBanks.PARAMETER_MEMORY, (byte)ParameterAddresses.ENABLE_DALI_COMMANDS_ADDRESS, new byte[] { enableDaliCommands }, node);
        WriteMemoryBank((ushort)MemoryBanks.PARAMETER_MEMORY, (byte)ParameterAddresses.LUX_LUM_GAIN_ADDRESS, luxLumGainBuffer, node);

        // Relocks the same bank that was unlocked above, once the last parameter (lux/lum gain)
        // has been written.
        LockMemoryBank((ushort)MemoryBanks.PARAMETER_MEMORY, node);
    }

    /// <summary>
    /// This method is responsible for reading the value of the parameters from the communication messages and saving it in the _value array
    /// </summary>
    /// <param name="message">The communication message which corresponds to one of the ComBox's parameter look up table addresses</param>
    protected override void HandleComBoxMessage(CommunicationMessage message) {

        // Replies are matched by their memory address, so each case decodes the bytes of exactly
        // one parameter. An address with no case is ignored and leaves the array unchanged.
        switch (message.Addr) {
            case (byte)ParameterAddresses.NUMBER_OF_LAMPS_ADDRESS:
                _values[(int)ComBoxParameters.INumberOfLamps] = message.Data[0];
                break;
            case (byte)ParameterAddresses.OPERATION_MODE_ADDRESS:
                _values[(int)ComBoxParameters.IOperationMode] = message.Data[0];
                break;
            case (byte)ParameterAddresses.SERIAL_BAUDRATE_ADDRESS:
                _values[(int)ComBoxParameters.ISerialBaudRate] = message.Data[0];
                break;
            case (byte)ParameterAddresses.BIDIRECTIONAL_INTERFACE_ADDRESS:
                _values[(int)ComBoxParameters.IBidirectionalInterface] = message.Data[0];
                break;
            case (byte)ParameterAddresses.FIRMWARE_VERSION_ADDRESS:
                _values[(int)ComBoxParameters.IFirmwareVersion] = message.Data[0] << 16 | message.Data[1] << 8 | message.Data[3];
                break;
            case (byte)ParameterAddresses.NUMBER_OF_DRIVERS_ADDRESS:
                _values[(int)ComBoxParameters.INumberOfDrivers] = message.Data[0];
                break;
            case (byte)ParameterAddresses.BATTERY_IN_UNIT_ADDRESS:
                _values[(int)ComBoxParameters.IBatterytType] = message.Data[0];
                break;
            case (byte)ParameterAddresses.HARDWARE_VERSION_ADDRESS:
                _values[(int)ComBoxParameters.HardwareVersion] = message.Data[0];
                break;
            case (byte)ParameterAddresses.ENABLE_DALI_COMMANDS_ADDRESS:
                _values[(int)ComBoxParameters.IEnableDaliCommands] = message.Data[0];
                break;
            case (byte)ParameterAddresses.LUX_LUM_GAIN_ADDRESS:
                // Rebuilds the gain from two bytes, high byte first: Data {0x12, 0x34} gives
                // 0x1234 = 4660, the inverse of the packing in WriteComBoxValues.
                _values[(int)ComBoxParameters.ILuxLumGain] = message.Data[0] << 8 | message.Data[1];
                // DataUpdated is raised only from this case, once per gain reply, and it receives
                // the shared _values array itself. Any parameter still unset at this point is
                // reported as -1.
                DataUpdated(_values);
                break;
        }

    }
    /// <summary>
    /// This method initializes all parameter values to -1
    /// </summary>
    void InitializeData() {

        // Every slot, including any that no read request fills, is set to -1 as the not-yet-read
        // marker.
        for (int i = 0; i < _values.Length; i++) {
            _values[i] = -1;
        }
 
    }		

}
