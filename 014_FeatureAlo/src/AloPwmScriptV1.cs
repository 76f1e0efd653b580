using System;
using System.Collections;
using System.Collections.Generic;
using CommLayer;
using CommLayerInterface;
using NetworkLayout;
using Utility;

/// <summary>
/// ALO script for devices with auto brightness (AOC) and PWM control ("AocPwmScript").
/// ALO enabled and value sit in the ALO bank as in AloCommandScript; the AOC and PWM locations
/// are hidden values of the AOC feature, read here through IndexHelper with the same keys.
/// </summary>
internal class AloPwmScriptV1 : PwmFeatureScriptBase
{
    private const ushort FEATURE_MB = 0xc808;
    private const byte VALUE_ADDR = 0x05;
    private const byte ENABLED_ADDR = 0x04;
    private const byte ALO_CMD = 0x08;
    private const ushort GENERIC_CMD_ENTRY = 0xc802;

    private static ushort AocBank => (ushort)IndexHelper.nc(7);
    private static byte AocEnabledAddr => (byte)IndexHelper.nc(8);
    private static byte AocValueAddr => (byte)IndexHelper.nc(9);
    private static ushort PwmBank => (ushort)IndexHelper.nc(6);
    private static byte PwmAddr => (byte)IndexHelper.nc(5);

    public AloPwmScriptV1(ICommunicationManager commManager) : base(commManager) { }

    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort> { 0x08, AocBank, PwmBank };
    }

    protected override void ReadEnabled(NetworkNode node)
    {
        ReadMemoryBank(FEATURE_MB, ENABLED_ADDR, 1, ProcessEnabledMessage, node);
    }

    protected override void ProcessEnabledMessage(CommunicationMessage message)
    {
        FeatureData[FeatureSet.Alo.Enabled].Rows.Add(message.Data[0] == 0x01);
    }

    protected override void ReadValue(NetworkNode node)
    {
        ReadMemoryBank(FEATURE_MB, VALUE_ADDR, 1, ProcessValueMessage, node);
    }

    protected override void ProcessValueMessage(CommunicationMessage message)
    {
        FeatureData[FeatureSet.Alo.Value].Rows.Add((int)message.Data[0]);
    }

    protected override void SetValue(bool enabled, int value, NetworkNode node)
    {
        // Same payload as AloCommandScript: 0x00, flag, 0x00, level through the command entry.
        var data = new byte[4];
        data[1] = Convert.ToByte(enabled);
        data[3] = (byte)value;
        WriteCommandEntry(GENERIC_CMD_ENTRY, ALO_CMD, data, node, true);
    }

    protected override void ReadAocEnabled(NetworkNode node)
    {
        ReadMemoryBank(AocBank, AocEnabledAddr, 1, ProcessAocMessage, node);
    }

    protected override void ReadAocValue(NetworkNode node)
    {
        ReadMemoryBank(AocBank, AocValueAddr, 2, ProcessAocMessage, node);
    }

    protected override void ProcessAocMessage(CommunicationMessage message)
    {
        if (message.Addr == AocEnabledAddr)
        {
            FeatureData[FeatureSet.Alo.AocEnabled].Rows.Add(message.Data[0] != 0);
        }
        else
        {
            // Big-endian, as the AOC value bank is written.
            FeatureData[FeatureSet.Alo.AocValue].Rows.Add((message.Data[0] << 8) | message.Data[1]);
        }
    }

    protected override void ReadPwmCtrl(NetworkNode node)
    {
        ReadMemoryBank(PwmBank, PwmAddr, 4, ProcessPwmCtrlMessage, node);
    }

    protected override void ProcessPwmCtrlMessage(CommunicationMessage message)
    {
        ProcessPwmMessage(message);
    }

    /// <summary>
    /// Period (2 bytes) and pulse width (2 bytes), little-endian; the top bit of the width is the
    /// PWM enable flag.
    /// </summary>
    protected override void ProcessPwmMessage(CommunicationMessage message)
    {
        byte[] data = message.Data;
        var setpointBits = new BitArray(new[] { data[2], data[3] });
        bool pwmEnabled = setpointBits[setpointBits.Length - 1];

        FeatureData[FeatureSet.Alo.PwmPeriod].Rows.Add(data[0] | (data[1] << 8));
        FeatureData[FeatureSet.Alo.PwmPulseWidth].Rows.Add(data[2] | ((data[3] & 0x7f) << 8));
        FeatureData[FeatureSet.Alo.PwmEnabled].Rows.Add(pwmEnabled);
    }

    protected override void SetPwmWidth(bool featureEnabled, int pwmWidthValue, NetworkNode node)
    {
        const int pwmPeriod = 4000;
        var pwmValue = new byte[4];
        pwmValue[0] = pwmPeriod & 0xff;
        pwmValue[1] = pwmPeriod >> 8;
        pwmValue[2] = (byte)(pwmWidthValue & 0xff);
        pwmValue[3] = featureEnabled
            ? (byte)(((pwmWidthValue >> 8) & 0x7f) | 0x80)
            : (byte)((pwmWidthValue >> 8) & 0x7f);

        UnlockMemoryBank(PwmBank, node);
        WriteMemoryBank(PwmBank, PwmAddr, pwmValue, node);
        LockMemoryBank(PwmBank, node);
    }
}
