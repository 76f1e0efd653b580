/*
 * Reads and writes a dimming device's settings through memory banks on a network node: daily
 * scenes, a midnight line value, a feedback mode and an override flag. Each write unlocks its
 * bank, writes, then locks it again. Scene writes are queued as one action per slot, so the bank
 * is unlocked before the first slot and locked after the last. Reads are asynchronous: each read
 * takes a parse callback, and scene replies build up in _scenes and _numberOfScenesRead until
 * ScenesPerDay of them have arrived, then the list is published. Override results go into the
 * Override table of FeatureData, which is cleared whenever a read or write is queued.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CommLayerInterface;
using FeatureDynadimmer;
using FeatureGenerics;
using NetworkLayout;
using Utility;

/// <summary>
/// Implements API for dynadimmer
/// </summary>
internal partial class DynadimLedFeature : DeviceFeatureBase
{
    /// <summary>
    /// Reports the three banks this feature reads and writes: scenes and the two configuration
    /// banks.
    /// </summary>
    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort>{ (ushort)FeatureDynadimmerMemoryBanks.Scenes, (ushort)FeatureDynadimmerMemoryBanks.Configuration, (ushort)FeatureDynadimmerMemoryBanks.ConfigurationTwo};
    }

    public override void WriteScriptScenes(List<DynadimScriptScene> scenes, NetworkNode node, int maxNumberOfScenes)
    {
        List<Action> actionsToQueue = new List<Action>();
        // Orders scenes by time of day so that slot 0 holds the earliest scene. OrderBy is stable,
        // so scenes with equal times keep their input order.
        List<DynadimScriptScene> scenesSorted = scenes.OrderBy(x => x.Hour).ThenBy(x => x.Minute).ToList();

        int sceneIndex = 0;

        // Add all the defined scenes.
        foreach (var item in scenesSorted)
        {
            // Assert scene is within param ranges
            if (item.Hour < (int)FeatureDynadimmerBounds.HourMin || item.Hour > (int)FeatureDynadimmerBounds.HourMax)
            {
                throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, (int)FeatureDynadimmerBounds.HourMin, (int)FeatureDynadimmerBounds.HourMax));
            }

            if (item.Minute < (int)FeatureDynadimmerSceneBounds.MinuteMin || item.Minute > (int)FeatureDynadimmerSceneBounds.MinuteMax)
            {
                throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, (int)FeatureDynadimmerSceneBounds.MinuteMin, (int)FeatureDynadimmerSceneBounds.MinuteMax));
            }

            if (item.DimLevel < (int)FeatureDynadimmerSceneBounds.PercentageMin || item.DimLevel > (int)FeatureDynadimmerSceneBounds.PercentageMax)
            {
                throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, (int)FeatureDynadimmerSceneBounds.PercentageMin, (int)FeatureDynadimmerSceneBounds.PercentageMax));
            }

            DynadimScriptScene sceneToWrite = item;
            // Turns the percentage into the device value by scaling it by PercentageToValue and
            // rounding. ParseSceneList divides by the same factor to reverse this.
            sceneToWrite.DimLevel = (int)Math.Round(item.DimLevel * (double)FeatureDynadimmerSceneConversions.PercentageToValue);
            // Copies the index so each lambda captures its own slot number. Capturing sceneIndex
            // itself would give every queued action the loop's final value.
            int sceneNumber = sceneIndex;
            actionsToQueue.Add(() => {this.WriteSceneToMemory(sceneToWrite, sceneNumber, node, maxNumberOfScenes);});
            sceneIndex++;
        }

        // Pad the remaining scenes with the last script scene
        for(; sceneIndex < (int)FeatureDynadimmerBounds.ScenesPerDay; sceneIndex++)
        {
            DynadimScriptScene sceneToWrite = scenesSorted.Last();
            int sceneNumber = sceneIndex;
            actionsToQueue.Add(() =>
            {
                this.WriteSceneToMemory(sceneToWrite, sceneNumber, node, maxNumberOfScenes);
            });
        }

        // Queues all slot writes as one batch. This relies on the queue running them in order,
        // because slot 0 unlocks the bank and the last slot locks it.
        this.QueueActions(actionsToQueue, FeatureSet.DynadimLed.Scenes, ReadWriteStatus.ReadWrite, node);
    }

    public override void WriteSceneToMemory(DynadimScriptScene scene, int sceneNumber, NetworkNode node, int maxNumberOfScenes)
    {
        // Each slot holds three bytes: hour, minute and level. The byte casts keep only the low 8
        // bits; WriteScriptScenes has already checked the ranges.
        byte[] dataArray =
        {
            (byte)scene.Hour,
            (byte)scene.Minute,
            (byte)scene.DimLevel
        };

        if (sceneNumber == 0)
        {
            this.UnlockMemoryBank((ushort)FeatureDynadimmerMemoryBanks.Scenes, node);
        }

        // Slots at or beyond ScenesPerDay are not written, and the bank stays unlocked for them.
        if (sceneNumber < (int)FeatureDynadimmerBounds.ScenesPerDay)
        {
            // Do writes while allowed
            this.WriteMemoryBank((ushort)FeatureDynadimmerMemoryBanks.Scenes, _sceneAddr[sceneNumber], dataArray, node);
            if (sceneNumber == (int)FeatureDynadimmerBounds.ScenesPerDay - 1)
            {
                this.LockMemoryBank((ushort)FeatureDynadimmerMemoryBanks.Scenes, node);
            }
        }
    }

    internal void QueueOverrideRead(NetworkNode node)
    {
        // Clears earlier rows so that the table holds only the result of this read.
        this.FeatureData[FeatureSet.DynadimLed.Override].Clear();
        this.QueueAction(() => {this.ReadOverride(node);}, FeatureSet.DynadimLed.Override, ReadWriteStatus.Read, node);
    }

    internal void QueueOverrideWrite(bool enabled, NetworkNode node)
    {
        this.FeatureData[FeatureSet.DynadimLed.Override].Clear();
        this.QueueAction(() => {this.WriteOverride(enabled, node);}, FeatureSet.DynadimLed.Override, ReadWriteStatus.ReadWrite, node);
    }

    protected override void ReadOverrideStatus(NetworkNode node)
    {
        // Reads the status with a command instead of a memory bank read; ParseStatusByte takes the
        // capability byte from the reply.
        this.ReadCommand((int)FeatureDynadimmerCapabilityIndex.Capabilities, (CommunicationMessage message) => this.ParseStatusByte(message, node), node);
    }

    protected override void ReadMidnightLine(NetworkNode node)
    {
        this.ReadMemoryBank((ushort)FeatureDynadimmerMemoryBanks.Configuration, (byte)FeatureDynadimmerAddressBytes.MidnightLine, (byte)FeatureDynadimmerReadLengths.CubeLon, this.ParseMidnightLine, node);
    }

    protected override void ReadOverrideEnabled(NetworkNode node)
    {
        // Reads ConfigurationTwo at ReadBTime and passes the reply to ParseFeedbackMode.
        this.ReadMemoryBank((ushort)FeatureDynadimmerMemoryBanks.ConfigurationTwo, (byte)FeatureDynadimmerAddressBytes.ReadBTime, (byte)FeatureDynadimmerReadLengths.BTimeMode, this.ParseFeedbackMode, node);
    }

    protected override void ReadScenes(NetworkNode node, int maxNumberOfScenes)
    {
        // Reset for new reads
        this._numberOfScenesRead = 0;
        this._scenes = new List<DynadimScriptScene>();
        // Sends one read per slot. Each reply goes through ParseSceneList, which counts the
        // replies and publishes the list after the last one.
        for (int i = 0; i < (int)FeatureDynadimmerBounds.ScenesPerDay; i++)
        {
            this.ReadMemoryBank((ushort)FeatureDynadimmerMemoryBanks.Scenes, this._sceneAddr[i], (byte)FeatureDynadimmerReadLengths.Scene, (CommunicationMessage message) =>
            {
                this.ParseSceneList(message, maxNumberOfScenes);
            }, node);
        }
    }

    protected override void WriteMidnightLine(int midnightLine, NetworkNode node)
    {
        byte midnightLineTruncated = (byte)midnightLine;
        // Shifts and masks the value to get the upper part. It is stored before the low byte,
        // matching the order ParseMidnightLine reads back.
        byte midnightLineOffset = (byte)(midnightLine >> (int)FeatureDynadimmerShift.MidnightLine & (int)FeatureDynadimmerMasks.MidnightLineMask);

        byte[] dataArray =
        {
            midnightLineOffset,
            midnightLineTruncated
        };

        this.UnlockMemoryBank((ushort)FeatureDynadimmerMemoryBanks.Configuration, node);
        this.WriteMemoryBank((ushort)FeatureDynadimmerMemoryBanks.Configuration, (byte)FeatureDynadimmerAddressBytes.MidnightLine, dataArray, node);
        this.LockMemoryBank((ushort)FeatureDynadimmerMemoryBanks.Configuration, node);
    }

    protected override void WriteFeedbackMode(bool timeBased, NetworkNode node)
    {
        byte[] dataArray =
        {
            (byte)(timeBased ? FeatureDynadimmerFeedbackMode.SimpleTimeBased : FeatureDynadimmerFeedbackMode.MotionBased)
        };

        this.UnlockMemoryBank((ushort)FeatureDynadimmerMemoryBanks.ConfigurationTwo, node);
        this.WriteMemoryBank((ushort)FeatureDynadimmerMemoryBanks.ConfigurationTwo, (byte)FeatureDynadimmerAddressBytes.WriteFeedbackMode, dataArray, node);
        this.LockMemoryBank((ushort)FeatureDynadimmerMemoryBanks.ConfigurationTwo, node);
    }

    protected override void ParseStatusByte(CommunicationMessage message, NetworkNode node)
    {
        this.SetStatus((int)message.Data[(int)FeatureDynadimmerReadMessage.Capability]);
    }

    protected override void ParseMidnightLine(CommunicationMessage message)
    {
        // Puts Second first because BitConverter reads the low byte first on little-endian
        // machines. For example, First=0x01 and Second=0x2C give {0x2C,0x01}, which is 300. The
        // result is a signed 16-bit value, so a high byte of 0x80 or more gives a negative number.
        byte[] bytesToConvert =
        {
            message.Data[(int)FeatureDynadimmerReadMessage.Second],
            message.Data[(int)FeatureDynadimmerReadMessage.First]
        };

        this.SetMidnightLine((int)BitConverter.ToInt16(bytesToConvert, 0));
    }

    protected override void ParseFeedbackMode(CommunicationMessage message)
    {
        // Only the SimpleTimeBased value means true; any other byte reads as motion-based.
        this.SetFeedbackMode(message.Data[(int)FeatureDynadimmerReadMessage.Capability] == (int)FeatureDynadimmerFeedbackMode.SimpleTimeBased);
    }

    protected override void ParseSceneList(CommunicationMessage message, int maxNumberOfScenes)
    {
        // Reverses the percentage conversion used in WriteScriptScenes by dividing the stored
        // level by the factor and rounding, so hopValue is the dim level in percent.
        int hopValue = (int)Math.Round(message.Data[(int)FeatureDynadimmerReadMessage.ThirdScene] / 
        (double)FeatureDynadimmerSceneConversions.PercentageToValue);
        int hour = message.Data[(int)FeatureDynadimmerReadMessage.Hour];
        int minute = message.Data[(int)FeatureDynadimmerReadMessage.Minute];

        if (this._numberOfScenesRead == 0)
        {
            // The first reply is always kept, because there is no earlier scene to compare it
            // with.
            this._scenes.Add(new DynadimScriptScene(0, hopValue, hour, minute));
        }
        else
        {
            DynadimScriptScene sceneToAdd = new DynadimScriptScene(0, hopValue, hour, minute);

            DynadimScriptScene lastData = this._scenes[this._scenes.Count - 1];
            // Drops a reply that equals the last kept scene, which removes the padding written by
            // WriteScriptScenes. This assumes replies arrive in slot order, so that repeats are
            // adjacent.
            bool lastEqual = lastData.Equals(sceneToAdd);

            if (!lastEqual)
            {
                this._scenes.Add(sceneToAdd);
            }
        }

        this._numberOfScenesRead++; // For each scene read
        // The list is published only when ScenesPerDay replies have been counted; a missing reply
        // means SetScenes is never called for this read.
        if (this._numberOfScenesRead == (int)FeatureDynadimmerBounds.ScenesPerDay)
        {
            this.SetScenes(this._scenes, true);
        }
    }

    private void ReadOverride(NetworkNode node)
    {
        this.ReadMemoryBank((ushort)FeatureDynadimmerMemoryBanks.ConfigurationTwo, (byte)FeatureDynadimmerAddressBytes.OverrideMTime, (byte)FeatureDynadimmerReadLengths.EnableMTimeOverride, this.ParseOverride, node);
    }

    private void WriteOverride(bool enabled, NetworkNode node)
    {
        // The override is stored as a single byte, Enabled or Disabled.
        byte[] dataArray = {(byte)(enabled ? FeatureDynadimmerOverrideMTime.Enabled : FeatureDynadimmerOverrideMTime.Disabled)};

        this.UnlockMemoryBank((ushort)FeatureDynadimmerMemoryBanks.ConfigurationTwo, node);
        this.WriteMemoryBank((ushort)FeatureDynadimmerMemoryBanks.ConfigurationTwo, (byte)FeatureDynadimmerAddressBytes.OverrideMTime, dataArray, node);
        this.LockMemoryBank((ushort)FeatureDynadimmerMemoryBanks.ConfigurationTwo, node);
    }

    private void ParseOverride(CommunicationMessage message)
    {
        // Only the Enabled value means true; any other byte is stored as false.
        this.StoreOverride(message.Data[(int)FeatureDynadimmerReadMessage.Capability] == (int)FeatureDynadimmerOverrideMTime.Enabled);
    }

    private void StoreOverride(bool enabled)
    {
        // Adds one row per parsed reply; QueueOverrideRead and QueueOverrideWrite clear the table
        // first.
        this.FeatureData[FeatureSet.DynadimLed.Override].Rows.Add(new object[] { enabled }); // Fill row with data
    }
}
