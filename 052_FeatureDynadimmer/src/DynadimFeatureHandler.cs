/*
 * Reads and writes one network node's settings for this feature: the enabled flag, the midnight
 * line, time-based mode, the minimum dim level and a list of timed scenes. Each request is queued
 * as an action; when it runs, it issues a memory bank read or a command entry write through the
 * base class. Read results arrive later through callbacks that decode the response bytes and add a
 * row to the matching FeatureData table. Scene reads are chained through the shared _scenes,
 * _numberOfScenes and _numberOfScenesRetrieved fields, so SendScenesUpdate must reset them before
 * the count read starts.
 */
using System;
using System.Data;
using CommLayerInterface;
using NetworkLayout;
using FeatureGenerics;
using System.Collections.Generic;
using CommLayer;
using Utility;
using FeatureDynadimmer;
using System.Linq;

internal class DynadimFeatureHandler : DynadimScriptBase {
    /// <summary>
    /// Creates the one-column tables for the enabled flag and the midnight line and registers them
    /// in FeatureData, where AddEnabledRow and the read callbacks later find them by key.
    /// </summary>
    public DynadimFeatureHandler(ICommunicationManager commManager) : base(commManager) {
        DataTable tempMidnight = null;
        DataTable tempEnabled = new DataTable(Utility.FeatureSet.Dynadim.Enabled);
        tempEnabled.Columns.Add(StringTable.uz(26433), typeof(bool));
        FeatureData.Add(Utility.FeatureSet.Dynadim.Enabled, tempEnabled);
        tempMidnight = new DataTable(Utility.FeatureSet.Dynadim.MidnightLine);
        tempMidnight.Columns.Add(StringTable.uz(26457), typeof(int));
        FeatureData.Add(Utility.FeatureSet.Dynadim.MidnightLine, tempMidnight);
    }

    /// <summary>
    /// Reports the single bank that the midnight line, time-based and scene reads below all use.
    /// </summary>
    public override List<ushort> UsedMemoryBanks() {
        return (new List<ushort> { (ushort)ConstantTable.vc(99) });
    }

    /// <summary>
    /// Queues the scene writes in order: the clear command first, then each scene, then padding
    /// entries until the index reaches vc(4).
    /// </summary>
    public override void ApplyScenes(List<DynadimScriptScene> scenes, NetworkNode node, int maxNumberOfScenes) {
        FeatureData[Utility.FeatureSet.Dynadim.Scenes].Rows.Clear();
        List<System.Action> actions = new List<Action>();
        actions.Add(() => ClearScenes(node));
        int index = ConstantTable.vc(1);
        // Scenes are sorted by hour and then minute, so scene numbers follow time order rather
        // than the caller's order. Validation runs while the list is being built, so one
        // out-of-range scene throws before QueueActions and nothing at all is queued.
        foreach(DynadimScriptScene sceneToWrite in scenes.OrderBy(x => x.Hour).ThenBy(x => x.Minute).ToList()) {
            ValidateSceneRanges(sceneToWrite);
            // The lambda would otherwise capture the shared index variable and see its final
            // value, so each action gets its own copy.
            int sceneIndex = index;
            actions.Add(() => ApplyScene(sceneToWrite, sceneIndex, node, maxNumberOfScenes));
            index += ConstantTable.vc(0);
        }
        while(index < ConstantTable.vc(4)) {
            int emptyIndex = index;
            // Padding entries carry vc(105) in their last two constructor arguments.
            // HandleSceneStatusMessage skips any entry whose hour and minute both equal vc(105),
            // so these slots are not read back as scenes.
            actions.Add(() => ApplyScene(new DynadimScriptScene(ConstantTable.vc(1), ConstantTable.vc(86), ConstantTable.vc(105), ConstantTable.vc(105)), emptyIndex, node, maxNumberOfScenes));
            index += ConstantTable.vc(0);
        }
        QueueActions(actions, Utility.FeatureSet.Dynadim.Scenes, (ReadWriteStatus)ConstantTable.vc(3), node);
    }

    public override void ApplyScene(DynadimScriptScene scene, int sceneNumber, NetworkNode node, int maxNumberOfScenes) {
        // Packs one scene into a fixed-length payload. The fade and the scaled dim level are each
        // split into a high byte (shift, then mask) and a low byte (mask only). Hour, minute and
        // scene number each take one masked byte, so any higher bits are dropped.
        byte[] bytes = new byte[ConstantTable.vc(15)];
        bytes[ConstantTable.vc(1)] = (byte)((scene.Fade >> ConstantTable.vc(14)) & ConstantTable.vc(90));
        bytes[ConstantTable.vc(0)] = (byte)(scene.Fade & ConstantTable.vc(90));
        bytes[ConstantTable.vc(2)] = (byte)(((scene.DimLevel * ConstantTable.vc(86)) >> ConstantTable.vc(14)) & ConstantTable.vc(90));
        bytes[ConstantTable.vc(6)] = (byte)((scene.DimLevel * ConstantTable.vc(86)) & ConstantTable.vc(90));
        bytes[ConstantTable.vc(3)] = (byte)(scene.Minute & ConstantTable.vc(90));
        bytes[ConstantTable.vc(4)] = (byte)(scene.Hour & ConstantTable.vc(90));
        bytes[ConstantTable.vc(13)] = (byte)(sceneNumber & ConstantTable.vc(90));
        WriteCommandEntry((ushort)ConstantTable.vc(100), (byte)ConstantTable.vc(101), bytes, node, ConstantTable.vc(0) != 0);
    }

    /// <summary>
    /// The table is emptied first so that it holds only the result of the queued read, which runs
    /// later from the queue rather than here.
    /// </summary>
    internal void QueueEnabledRead(NetworkNode node) {
        FeatureData[Utility.FeatureSet.Dynadim.Enabled].Clear();
        QueueAction(new Action(() => ReadEnabledState(node)), Utility.FeatureSet.Dynadim.Enabled, (ReadWriteStatus)ConstantTable.vc(2), node);
    }

    internal void QueueEnabledWrite(bool enabled, NetworkNode node) {
        FeatureData[Utility.FeatureSet.Dynadim.Enabled].Rows.Clear();
        QueueAction(new Action(() => WriteEnabledState(enabled, node)), Utility.FeatureSet.Dynadim.Enabled, (ReadWriteStatus)ConstantTable.vc(3), node);
    }

    /// <summary>
    /// Each field has its own lower and upper bound, and the first field out of range throws an
    /// ArgumentException with a formatted message. Any scene that passes keeps fade and hour within
    /// the byte masks that ApplyScene applies.
    /// </summary>
    protected void ValidateSceneRanges(DynadimScriptScene scene) {
        if((scene.Fade > ConstantTable.vc(90)) || (scene.Fade < ConstantTable.vc(1))) { throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, StringTable.uz(26448), StringTable.uz(26411))); }
        if((scene.DimLevel > ConstantTable.vc(86)) || (scene.DimLevel < ConstantTable.vc(1))) { throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, StringTable.uz(26401), StringTable.uz(26421))); }
        if((scene.Hour > ConstantTable.vc(35)) || (scene.Hour < ConstantTable.vc(1))) { throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, StringTable.uz(26419), StringTable.uz(26374))); }
        if((scene.Minute > ConstantTable.vc(78)) || (scene.Minute < ConstantTable.vc(1))) { throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, StringTable.uz(26371), StringTable.uz(26384))); }
    }

    protected void AddEnabledRow(bool enabled) {
        DataRowCollection rows = FeatureData[Utility.FeatureSet.Dynadim.Enabled].Rows;
        object[] values = new object[ConstantTable.vc(0)];
        values[ConstantTable.vc(1)] = enabled;
        rows.Add(values);
    }

    /// <summary>
    /// The response goes to ProcessEnabledResponse, which tests a masked bit in the first returned
    /// byte.
    /// </summary>
    protected virtual void ReadEnabledState(NetworkNode node) {
        ReadMemoryBank((ushort)ConstantTable.vc(102), (byte)ConstantTable.vc(4), (byte)ConstantTable.vc(0), (x) => ProcessEnabledResponse(x), node);
    }

    /// <summary>
    /// This is a command read, not a memory read. If it fails, HandleMessageForNode falls back to
    /// ReadMinDimLevel.
    /// </summary>
    protected override void SendMinDimLevelRead(NetworkNode node) {
        ReadCommand(ConstantTable.vc(98), (x) => HandleMessageForNode(x, node), node);
    }

    protected override void SendMidnightLineRead(NetworkNode node) {
        ReadMemoryBank((ushort)ConstantTable.vc(99), (byte)ConstantTable.vc(3), (byte)ConstantTable.vc(2), (x) => HandleMessage(x), node);
    }

    protected override void SendTimeBasedRead(NetworkNode node) {
        ReadMemoryBank((ushort)ConstantTable.vc(99), (byte)ConstantTable.vc(26), (byte)ConstantTable.vc(0), (x) => HandleResponseMessage(x), node);
    }

    /// <summary>
    /// Resets the shared accumulators before the chain starts. The count set here is replaced once
    /// QueueSceneWrites receives the real count.
    /// </summary>
    protected override void SendScenesUpdate(NetworkNode node, int maxNumberOfScenes) {
        _scenes = new List<DynadimScriptScene>();
        _numberOfScenesRetrieved = ConstantTable.vc(1);
        _numberOfScenes = ConstantTable.vc(1);
        ReadSceneCount(node, maxNumberOfScenes);
    }

    protected virtual void WriteEnabledState(bool enabled, NetworkNode node) {
        byte[] bytes = new byte[ConstantTable.vc(2)];
        bytes[ConstantTable.vc(0)] = (byte)ConstantTable.vc(6);
        bytes[ConstantTable.vc(1)] = (byte)((enabled) ? ConstantTable.vc(0) : ConstantTable.vc(1));
        WriteCommandEntry((ushort)ConstantTable.vc(100), (byte)ConstantTable.vc(0), bytes, node, ConstantTable.vc(0) != 0);
    }

    /// <summary>
    /// The low byte comes from a plain cast, which keeps only the lowest eight bits. HandleMessage
    /// reverses this packing on read.
    /// </summary>
    protected override void SendMidnightLine(int midnightLine, NetworkNode node) {
        byte midnightLow;
        byte[] midnightHigh;
        byte MidnightLineHigh = (byte)((midnightLine >> ConstantTable.vc(14)) & ConstantTable.vc(90));
        midnightLow = (byte)(midnightLine);
        midnightHigh = new byte[ConstantTable.vc(2)];
        midnightHigh[ConstantTable.vc(1)] = MidnightLineHigh;
        midnightHigh[ConstantTable.vc(0)] = midnightLow;
        WriteCommandEntry((ushort)ConstantTable.vc(100), (byte)ConstantTable.vc(103), midnightHigh, node, ConstantTable.vc(0) != 0);
    }

    /// <summary>
    /// Both branches send a payload of the same length. Only the true branch sets a byte, so false
    /// sends the array's default zeros.
    /// </summary>
    protected override void SendTimeBased(bool timeBased, NetworkNode node) {
        byte[] bytes;
        if(timeBased) {
            bytes = new byte[ConstantTable.vc(0)];
            bytes[ConstantTable.vc(1)] = (byte)ConstantTable.vc(0);
        } else {
            bytes = new byte[ConstantTable.vc(0)];
        }
        WriteCommandEntry((ushort)ConstantTable.vc(100), (byte)ConstantTable.vc(104), bytes, node, ConstantTable.vc(0) != 0);
    }

    protected virtual void ProcessEnabledResponse(CommunicationMessage message) {
        AddEnabledRow((message.Data[ConstantTable.vc(1)] & ConstantTable.vc(14)) > ConstantTable.vc(1));
    }

    /// <summary>
    /// The two received bytes are swapped before conversion because BitConverter.ToInt16 reads in
    /// the machine's byte order. The result is a signed 16-bit value.
    /// </summary>
    protected override void HandleMessage(CommunicationMessage message) {
        byte[] data = new byte[ConstantTable.vc(2)];
        data[ConstantTable.vc(1)] = message.Data[ConstantTable.vc(0)];
        data[ConstantTable.vc(0)] = message.Data[ConstantTable.vc(1)];
        AddMidnightLineRow(BitConverter.ToInt16(data, ConstantTable.vc(1)));
    }

    protected override void HandleResponseMessage(CommunicationMessage message) {
        // Convert.ToBoolean on a byte gives true for any nonzero value.
        AddTimeBasedRow(Convert.ToBoolean(message.Data[ConstantTable.vc(1)]));
    }

    /// <summary>
    /// Runs once per entry response and counts every response, including skipped empty slots. The
    /// counter, not the number of kept scenes, decides when the list is complete.
    /// </summary>
    protected override void HandleSceneStatusMessage(CommunicationMessage message, int maxNumberOfScenes) {
        _numberOfScenesRetrieved += ConstantTable.vc(0);
        int sceneIndex = message.Data[ConstantTable.vc(1)];
        int Hour = message.Data[ConstantTable.vc(0)];
        int Minute = message.Data[ConstantTable.vc(2)];
        int Fade = (message.Data[ConstantTable.vc(4)] << ConstantTable.vc(14)) + message.Data[ConstantTable.vc(13)];
        // This reverses the scaling in ApplyScene. Integer division drops any remainder, so
        // an odd raw value reads back rounded down.
        int DimLevel = ((message.Data[ConstantTable.vc(6)] << ConstantTable.vc(14)) + message.Data[ConstantTable.vc(3)]) / ConstantTable.vc(86);
        // An entry is dropped only when both hour and minute hold the padding value that
        // ApplyScenes writes into unused slots.
        if(Hour != ConstantTable.vc(105) && Minute != ConstantTable.vc(105)) {
            _scenes.Add(new DynadimScriptScene(Fade, DimLevel, Hour, Minute, sceneIndex));
        }
        // After the last response the scenes are sorted by time, and their stored indices are
        // checked for a consecutive run starting at vc(1). The first gap sets the flag and stops
        // the scan, and that flag is passed on to WriteScenes.
        if(_numberOfScenesRetrieved == _numberOfScenes) {
            _scenes = _scenes.OrderBy(x => x.Hour).ThenBy(x => x.Minute).ToList();
            int index = ConstantTable.vc(1);
            bool selected = ConstantTable.vc(0) != 0;
            foreach(DynadimScriptScene scene in _scenes) {
                if(scene.SceneIndex != index) {
                    selected = ConstantTable.vc(1) != 0;
                    break;
                }
                index += ConstantTable.vc(0);
            }
            WriteScenes(_scenes, selected);
        }
    }

    /// <summary>
    /// Takes the scene count from the first response byte, records it and queues one identical
    /// entry read per scene into the existing scenes sub-queue. If the count does not exceed the
    /// starting index, no reads are queued and WriteScenes is never reached.
    /// </summary>
    protected virtual void QueueSceneWrites(CommunicationMessage message, NetworkNode node, int maxNumberOfScenes) {
        _numberOfScenes = message.Data[ConstantTable.vc(1)];
        AddNumberOfScenesRow(_numberOfScenes);
        List<System.Action> getReadActions = new List<Action>();
        int index = ConstantTable.vc(1);
        while(index < _numberOfScenes) {
            // Every queued read sends the same request and passes vc(4) rather than the caller's
            // maximum. Responses are told apart only by the scene index byte in their data.
            getReadActions.Add(() => ReadSceneEntries(node, ConstantTable.vc(4)));
            index += ConstantTable.vc(0);
        }
        QueueActionsToExistingSubQueue(getReadActions, Utility.FeatureSet.Dynadim.Scenes, (ReadWriteStatus)ConstantTable.vc(2), node);
    }

    /// <summary>
    /// A response is accepted when its result matches the constant or its type is not the default.
    /// Only default-type data goes through the arc power to light level conversion. Otherwise the
    /// status flag is set and a memory bank read is queued, and that read's response comes back to
    /// this same method.
    /// </summary>
    protected override void HandleMessageForNode(CommunicationMessage message, NetworkNode node) {
        int data;
        if(((int)message.Result == ConstantTable.vc(0)) || (message.Type != default(CommLayerInterface.MessageType))) {
            data = message.Data[ConstantTable.vc(1)];
            if(message.Type == default(CommLayerInterface.MessageType)) {
                data = Utility.Dali.ArcPowerToLightLevel(data);
            }
            AddMinDimLevelRow(data);
        } else {
            SetReadWriteStatus(ConstantTable.vc(0) != 0);
            QueueActionsToExistingSubQueue(new List<Action> { () => ReadMinDimLevel(node) }, Utility.FeatureSet.Dynadim.MinDimLevel, (ReadWriteStatus)ConstantTable.vc(2), node);
        }
    }

    protected virtual void ReadMinDimLevel(NetworkNode node) {
        ReadMemoryBank((ushort)ConstantTable.vc(106), (byte)ConstantTable.vc(107), (byte)ConstantTable.vc(0), (x) => HandleMessageForNode(x, node), node);
    }

    protected virtual void ReadSceneCount(NetworkNode node, int maxNumberOfScenes) {
        ReadMemoryBank((ushort)ConstantTable.vc(99), (byte)ConstantTable.vc(15), (byte)ConstantTable.vc(0), (x) => QueueSceneWrites(x, node, maxNumberOfScenes), node);
    }

    protected virtual void ReadSceneEntries(NetworkNode node, int maxNumberOfScenes) {
        ReadMemoryBank((ushort)ConstantTable.vc(99), (byte)ConstantTable.vc(14), (byte)ConstantTable.vc(15), (x) => HandleSceneStatusMessage(x, maxNumberOfScenes), node);
    }

    /// <summary>
    /// Sends an empty command payload, and ApplyScenes always queues it before any scene entry.
    /// </summary>
    protected void ClearScenes(NetworkNode node) {
        WriteCommandEntry((ushort)ConstantTable.vc(100), (byte)ConstantTable.vc(108), new byte[ConstantTable.vc(0)], node, ConstantTable.vc(0) != 0);
    }
}
