/*
 * Reads and writes four amp-dim LED settings of a network node in one memory bank: start voltage,
 * stop voltage, start level and stop level. GetValues and SetValues clear the values table and
 * queue ReadValues or WriteValues as actions for the node. A read hands the raw block to
 * Amp_Values_Read, which decodes it and appends a row through AddValueRow. A write encodes the
 * same six-byte layout and wraps it in an unlock, write and lock sequence.
 */
using CommLayer;
using CommLayerInterface;
using FeatureGenerics;
using FeatureGenerics.Scripts;
using NetworkLayout;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DeviceLayerInterface;
using Utility;

internal class AmpDimLedScript : AmpDimScriptBase
{
    /// <summary>
    /// The only memory bank this script touches, and the only one UsedMemoryBanks reports.
    /// </summary>
    private const ushort FEATURE_MB = 0xCB72;

    /// <summary>
    /// Offset inside the bank where the six-byte values block starts; reads and writes both use it.
    /// </summary>
    private const byte VALUES_ADDRESS = 0x03;

    internal AmpDimLedScript(ICommunicationManager commManager)
        : base(commManager)
    {
    }

    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort> { FEATURE_MB };
    }

    internal override void GetValues(NetworkNode node)
    {
        // Clearing before queueing the read leaves only the row produced by this read in the
        // table.
        FeatureData[FeatureSet.AmpDimLed.Values].Clear();
        QueueAction(new Action( () => {ReadValues(node);}),FeatureSet.AmpDimLed.Values,ReadWriteStatus.OK,node);        
    }

    internal override void SetValues(int startVoltage, int stopVoltage, int startlevel, int stopLevel, NetworkNode node)
    {
        // Levels are checked in user units before scaling, so out-of-range input throws before any
        // action is queued.
        if (startlevel > _PWM_MAX_VALUE || startlevel < _PWM_MIN_VALUE)
            throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange,FeatureGenericStrings.StartLevel, _PWM_MIN_VALUE + " - " + _PWM_MAX_VALUE));
        if (stopLevel > _PWM_MAX_VALUE || stopLevel < _PWM_MIN_VALUE)
            throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange,FeatureGenericStrings.StopLevel,_PWM_MIN_VALUE + " - " + _PWM_MAX_VALUE));
        if (startVoltage < DeviceConstants.mr(8) || startVoltage > DeviceConstants.mr(9))
            throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange,FeatureGenericStrings.StartVoltage, _PWM_MIN_VALUE + " - " + _PWM_MAX_VALUE));
        if (stopVoltage < _VOLATGE_MIN_VALUE || stopVoltage > _VOLATGE_MAX_VALUE)
            throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange,FeatureGenericStrings.StopVoltage, _VOLATGE_MIN_VALUE + " - " + _VOLATGE_MAX_VALUE));
        
        //Need to clear old LED values since they will get added in a non deterministic order
        FeatureData[FeatureSet.AmpDimLed.Values].Clear();

        QueueAction(new Action( () => {WriteValues(startVoltage, stopVoltage, startlevel, stopLevel, node);}),FeatureSet.AmpDimLed.Values,ReadWriteStatus.IDLE,node);
    }

    protected override void ReadValues(NetworkNode node)
    {
        ReadMemoryBank(FEATURE_MB, VALUES_ADDRESS,FeatureSet.AmpDim.Column_Bytes,Amp_Values_Read,node);
    }
    /// <summary>
    /// Callback given to ReadMemoryBank; the block is start voltage high byte, start voltage low
    /// byte, start level, then the same three bytes for stop.
    /// </summary>
    private void Amp_Values_Read(CommunicationMessage message)
    {

        // message.Data is the received data
        // Add it to its respectable table using FeatureData collection


        // received data from the device

        int startVoltage = message.Data[0] << 8 | message.Data[1];
        // Levels divide the raw byte by _PWM_STEP and round, which reverses the scaling done in
        // WriteValues.
        int startlevel = (int)Math.Round((message.Data[2]) / _PWM_STEP);
        // Voltages are big-endian: bytes 0x03 and 0xE8 give 3 << 8 | 232 = 1000.
        int stopVoltage = message.Data[3] << 8 | message.Data[4];
        int stopLevel = (int)Math.Round((message.Data[5]) / _PWM_STEP);

        // Add all these values as rows to the table so the VM can extract
        // them later. Columns were already added in the constructor.
        AddValueRow(startVoltage, stopVoltage, startlevel, stopLevel);
    }

    protected override void WriteValues(int startVoltage, int stopVoltage, int startlevel, int stopLevel, NetworkNode node)
    {
        // Scales user levels to the raw device value; the byte casts below keep only the low eight
        // bits of the result.
        int effectiveStartLevel = (int)Math.Round((startlevel) * _PWM_STEP);
        int effectiveEndLevel = (int)Math.Round((stopLevel) * _PWM_STEP);

        // Convert.ToInt16 throws OverflowException outside -32768..32767; on a little-endian host
        // GetBytes(1000) gives [0xE8, 0x03], and reversing yields [0x03, 0xE8], the big-endian
        // order Amp_Values_Read decodes.
        byte[] startVoltageBytes = BitConverter.GetBytes(Convert.ToInt16(startVoltage));
        Array.Reverse(startVoltageBytes);
        byte[] stopVoltageBytes = BitConverter.GetBytes(Convert.ToInt16(stopVoltage));
        Array.Reverse(stopVoltageBytes);

        // Offsets here must match those read in Amp_Values_Read, or a read after a write returns
        // swapped values.
        byte[] WriteCommand = new byte[FeatureSet.AmpDim.Column_Bytes];
        WriteCommand[0] = startVoltageBytes[0];
        WriteCommand[1] = startVoltageBytes[1];
        WriteCommand[2] = (byte)effectiveStartLevel;
        WriteCommand[3] = stopVoltageBytes[0];
        WriteCommand[4] = stopVoltageBytes[1];
        WriteCommand[5] = (byte)effectiveEndLevel;

        // The bank is unlocked only around this single write and locked again straight after it.
        UnlockMemoryBank(FEATURE_MB, node);
        WriteMemoryBank(FEATURE_MB, VALUES_ADDRESS, WriteCommand, node);
        LockMemoryBank(FEATURE_MB, node);
    }
}
