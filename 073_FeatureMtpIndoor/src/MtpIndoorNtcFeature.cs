/*
 * Reads and writes a node's NTC setting as bit flags in a device memory bank, where each bit
 * position maps to the matching entry of _settingLookUp. Requests clear the cached
 * SelectedNtcSetting rows and queue a read or write. ProcessNtcSetting decodes the read's reply
 * and stores one setting back into those rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CommLayerInterface;
using FeatureMtpIndoor;
using NetworkLayout;
using Utility;

internal partial class NtcSettingsController : EnabledFeature
{
    internal void RequestRefresh(NetworkNode node)
    {
        // Emptying the rows first leaves only the value that ProcessNtcSetting adds after the
        // queued read.
        this.FeatureData[FeatureSet.MtpIndoor.SelectedNtcSetting].Rows.Clear();

        var func = new Action(() => ReadNtcSetting(node));
        QueueAction(func, FeatureSet.MtpIndoor.SelectedNtcSetting, (ReadWriteStatus)ConstantTable.tb(3), node);
    }

    internal void ApplyNtcSetting(NtcSetting setting, NetworkNode node)
    {
        if (setting == NtcSetting.None)
        {
            throw new ArgumentOutOfRangeException(StringTable.sy(38302), Strings.xn);
        }

        // The write adds no row itself, so the table stays empty until a later read.
        this.FeatureData[FeatureSet.MtpIndoor.SelectedNtcSetting].Rows.Clear();

        var func = new Action(() => WriteNtcSetting(setting, node));
        QueueAction(func, FeatureSet.MtpIndoor.SelectedNtcSetting, (ReadWriteStatus)ConstantTable.tb(1), node);
    }

    private void ReadNtcSetting(NetworkNode node)
    {
        ReadMemoryBank((ushort)ConstantTable.tb(29), (byte)ConstantTable.tb(35), 1, new Action<CommunicationMessage>(ProcessNtcSetting), node);
    }

    private void WriteNtcSetting(NtcSetting setting, NetworkNode node)
    {
        var settings = new BitArray(ConstantTable.tb(30));
        var index = 0;

        // Each position whose lookup entry equals the setting gets its bit set; all others stay
        // false.
        foreach (var t in this._settingLookUp)
        {
            if (setting == t)
            {
                settings[index] = true;
            }

            ++index;
        }

        var bytes = new byte[1];
        settings.CopyTo(bytes, 0);

        // The write is wrapped by an unlock before it and a lock after it, on the same bank.
        UnlockMemoryBank((ushort)ConstantTable.tb(29), node);
        WriteMemoryBank((ushort)ConstantTable.tb(29), (byte)ConstantTable.tb(35), bytes, node);
        LockMemoryBank((ushort)ConstantTable.tb(29), node);
    }

    private void ProcessNtcSetting(CommunicationMessage message)
    {
        var settings = new BitArray(message.Data);
        var selected = new List<NtcSetting>();
        var index = 0;

        while (index < ConstantTable.tb(30))
        {
            if (settings[index])
            {
                selected.Add(this._settingLookUp[index]);
            }
            index++;
        }

        // Exactly one set bit picks its lookup entry. No set bits, or several, fall back to
        // Default: for example, bits 2 and 5 both set give Default.
        var setting = selected.Count <= 1 && selected.Any() ? selected.First() : NtcSetting.Default;
        this.FeatureData[FeatureSet.MtpIndoor.SelectedNtcSetting].Rows.Add(setting);
    }
}
