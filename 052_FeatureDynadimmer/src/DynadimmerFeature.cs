/*
 * Reads and writes a dimming node's settings in its memory banks, mostly one bank, through the
 * base handler's read, write, unlock and lock helpers. Each write is wrapped in unlock, write,
 * lock, and each read passes a callback that turns the response into a feature row. Scenes are
 * read in a chain: SendScenesUpdate resets the list, ReadSceneCount's callback stores the count
 * and queues ReadSceneEntries, and HandleSceneStatusMessage parses the entries and hands them to
 * WriteScenes. Mode changes queue a read of the mode byte before the write, so the flag that is
 * not being changed is written back from the buffered value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommLayer;
using CommLayerInterface;
using FeatureDynadimmer;
using NetworkLayout;
using Utility;

internal class DynadimmerFeature : OverrideFeatureHandler
{
    internal DynadimmerFeature(ICommunicationManager commManager)
        : base(commManager)
    {
    }

    /// <summary>
    /// Backs SceneCount. SendScenesUpdate and ProcessSceneMessage set it. ReadSceneEntries uses it
    /// to size its read, and HandleSceneStatusMessage uses it as its loop bound.
    /// </summary>
    private int _sceneCount;

    /// <summary>
    /// The scene count has its own storage, separate from the queue's pending-item counter.
    /// </summary>
    protected int SceneCount
    {
        get { return this._sceneCount; }
        set { this._sceneCount = value; }
    }

    public override void ApplyScenes(List<DynadimScriptScene> scenes, NetworkNode node, int maxNumberOfScenes)
    {
        // The scene writes do not run here. ApplyScenes2 is queued under the Scenes feature as a
        // WRITE, so it runs in queue order.
        this.QueueAction(
            () => this.ApplyScenes2(scenes, node, maxNumberOfScenes),
            Utility.FeatureSet.Dynadim.Scenes,
            ReadWriteStatus.WRITE,
            node);
    }

    public override void QueueTimeBased(bool timeBased, NetworkNode node)
    {
        this.FeatureData[Utility.FeatureSet.Dynadim.TimeBased].Clear();

        var actionList = new List<Action>();

        // This read must stay ahead of the write. Its callback fills _overrideModeBuffer, and the
        // write lambda reads that field only when it runs, not when it is queued.
        actionList.Add(() =>
        {
            this.ReadModeFlags(node);
        });

        actionList.Add(() =>
        {
            this.WriteModeFlags(node, timeBased, this._overrideModeBuffer);
        });

        this.QueueActions(actionList, Utility.FeatureSet.Dynadim.TimeBased, ReadWriteStatus.WRITE, node);
    }

    public override void ApplyScene(DynadimScriptScene scene, int sceneNumber, NetworkNode node, int maxNumberOfScenes)
    {
        // Each scene has a slot of ConstantTable.vc(4) bytes starting at ConstantTable.vc(18), so
        // scene 2 lands at vc(18) + 2 * vc(4). The byte cast drops any bits above the low eight.
        var memoryAddress = (byte)(ConstantTable.vc(18) + (sceneNumber * ConstantTable.vc(4)));
        var writeableBytes = new byte[ConstantTable.vc(4)];

        writeableBytes[ConstantTable.vc(3)] = (byte)(scene.Fade & ConstantTable.vc(90));
        writeableBytes[ConstantTable.vc(0)] = (byte)(scene.Minute & ConstantTable.vc(90));
        writeableBytes[ConstantTable.vc(1)] = (byte)(scene.Hour & ConstantTable.vc(90));
        writeableBytes[ConstantTable.vc(2)] = (byte)(scene.DimLevel & ConstantTable.vc(90));

        // The upper part of fade goes into its own byte. HandleSceneStatusMessage shifts it back
        // and adds the low byte to rebuild fade.
        writeableBytes[ConstantTable.vc(6)] = (byte)((scene.Fade >> ConstantTable.vc(14)) & ConstantTable.vc(90));

        // No unlock or lock is done here; ApplyScenes2 unlocks the bank before calling this and
        // locks it afterwards.
        this.WriteMemoryBank((ushort)ConstantTable.vc(99), memoryAddress, writeableBytes, node);
    }

    /// <summary>
    /// Mirrors QueueTimeBased. The mode byte is read first so that the time-based flag stays
    /// as stored and only the override flag changes.
    /// </summary>
    internal override void ApplyOverride(bool overrideEnabled, NetworkNode node)
    {
        this.FeatureData[Utility.FeatureSet.Dynadim.Override].Clear();

        var actionList = new List<Action>();

        actionList.Add(() =>
        {
            this.ReadModeFlags(node);
        });

        actionList.Add(() =>
        {
            this.WriteModeFlags(node, this._timeBasedBuffer, overrideEnabled);
        });

        this.QueueActions(actionList, Utility.FeatureSet.Dynadim.Override, ReadWriteStatus.WRITE, node);
    }

    protected override void WriteEnabledState(bool enabled, NetworkNode node)
    {
        // The bank is unlocked only for the length of this write and is locked again straight
        // after.
        this.UnlockMemoryBank((ushort)ConstantTable.vc(99), node);

        byte[] bank = new byte[ConstantTable.vc(0)];
        bank[ConstantTable.vc(1)] = Conversion.ToByte(enabled);
        this.WriteMemoryBank((ushort)ConstantTable.vc(99), (byte)ConstantTable.vc(3), bank, node);

        this.LockMemoryBank((ushort)ConstantTable.vc(99), node);
    }

    protected override void ReadEnabledState(NetworkNode node)
    {
        // ProcessEnabledResponse turns the returned byte into the enabled row.
        this.ReadMemoryBank((ushort)ConstantTable.vc(99), (byte)ConstantTable.vc(3), (byte)ConstantTable.vc(0), new Action<CommunicationMessage>(this.ProcessEnabledResponse), node);
    }

    protected override void SendMinDimLevelRead(NetworkNode node)
    {
        // This reads from bank ConstantTable.vc(110), not the scene bank. The node is captured so
        // HandleMessageForNode knows which node answered.
        this.ReadMemoryBank((ushort)ConstantTable.vc(110), (byte)ConstantTable.vc(3), (byte)ConstantTable.vc(0), (m) => this.HandleMessageForNode(m, node), node);
    }

    protected override void SendScenesUpdate(NetworkNode node, int maxNumberOfScenes)
    {
        // Starts a fresh list for HandleSceneStatusMessage to append to. SceneCount holds a
        // placeholder until the real count arrives.
        this._scenes = new List<DynadimScriptScene>();
        this.SceneCount = ConstantTable.vc(1);
        this.ReadSceneCount(node, maxNumberOfScenes);
    }

    protected override void SendMidnightLine(int midnightLine, NetworkNode node)
    {
        this.UnlockMemoryBank((ushort)ConstantTable.vc(99), node);
        // GetBytes puts the low byte of the value first.
        this.WriteMemoryBank((ushort)ConstantTable.vc(99), (byte)ConstantTable.vc(4), GetBytes((short)midnightLine), node);
        this.LockMemoryBank((ushort)ConstantTable.vc(99), node);
    }

    protected override void ReadSceneEntries(NetworkNode node, int maxNumberOfScenes)
    {
        // The read length is the slot size times SceneCount. It therefore has to run after
        // ProcessSceneMessage has stored the count.
        this.ReadMemoryBank((ushort)ConstantTable.vc(99), (byte)ConstantTable.vc(18), (byte)(ConstantTable.vc(4) * this.SceneCount), (m) => this.HandleSceneStatusMessage(m, maxNumberOfScenes), node);
    }

    protected override void ReadOverride(NetworkNode node)
    {
        // SendTimeBasedRead reads the same mode byte; the two callbacks pull out different bits.
        this.ReadMemoryBank((ushort)ConstantTable.vc(99), (byte)ConstantTable.vc(15), (byte)ConstantTable.vc(0), new Action<CommunicationMessage>(this.OnOverrideRead), node);
    }

    protected override void SendTimeBasedRead(NetworkNode node)
    {
        this.ReadMemoryBank((ushort)ConstantTable.vc(99), (byte)ConstantTable.vc(15), (byte)ConstantTable.vc(0), new Action<CommunicationMessage>(this.HandleResponseMessage), node);
    }

    protected override void ProcessEnabledResponse(CommunicationMessage message)
    {
        // Convert.ToBoolean treats any nonzero byte as true.
        this.AddEnabledRow(Convert.ToBoolean(message.Data[ConstantTable.vc(1)]));
    }

    protected override void SendMidnightLineRead(NetworkNode node)
    {
        this.ReadMemoryBank((ushort)ConstantTable.vc(99), (byte)ConstantTable.vc(4), (byte)ConstantTable.vc(2), new Action<CommunicationMessage>(this.HandleMessage), node);
    }

    protected override void ReadSceneCount(NetworkNode node, int maxNumberOfScenes)
    {
        this.ReadMemoryBank((ushort)ConstantTable.vc(99), (byte)ConstantTable.vc(14), (byte)ConstantTable.vc(0), (m) => this.ProcessSceneMessage(m, maxNumberOfScenes), node);
    }

    protected override void HandleResponseMessage(CommunicationMessage message)
    {
        // Only the bits selected by ConstantTable.vc(0) decide the time-based flag; any nonzero
        // result counts as true.
        this.AddTimeBasedRow(Convert.ToBoolean(message.Data[ConstantTable.vc(1)] & ConstantTable.vc(0)));
    }

    protected override void OnOverrideRead(CommunicationMessage message)
    {
        // Override is on only when the masked bits equal ConstantTable.vc(1) exactly.
        this.AppendOverrideRow(Convert.ToBoolean((message.Data[ConstantTable.vc(1)] & ConstantTable.vc(2)) == ConstantTable.vc(1)));
    }

    protected void ProcessSceneMessage(CommunicationMessage message, int maxNumberOfScenes)
    {
        // The count reported by the node replaces the placeholder set in SendScenesUpdate.
        this.SceneCount = message.Data[ConstantTable.vc(1)];
        this.AddNumberOfScenesRow(this.SceneCount);

        var actionList = new List<Action>();

        actionList.Add(() =>
        {
            this.ReadSceneEntries(message.Node, maxNumberOfScenes);
        });

        // The entry read is added to the existing Scenes sub-queue, so it follows the count read
        // within the same sequence.
        this.QueueActionsToExistingSubQueue(actionList, Utility.FeatureSet.Dynadim.Scenes, ReadWriteStatus.READ, message.Node);
    }

    protected override void HandleSceneStatusMessage(CommunicationMessage message, int maxNumberOfScenes)
    {
        // withinLimit is true only when SceneCount is greater than maxNumberOfScenes. Entries are
        // parsed only in that case, and WriteScenes receives the flag either way.
        bool withinLimit = (this.SceneCount > maxNumberOfScenes ? 1 : 0) == ConstantTable.vc(1);
        int offset = ConstantTable.vc(1);

        if (withinLimit)
        {
            for (int index = ConstantTable.vc(1); index < this.SceneCount; index += ConstantTable.vc(0))
            {
                // offset moves forward one slot per entry. Each field is read at a fixed position
                // inside the slot.
                int hour = message.Data[offset];
                int minute = message.Data[ConstantTable.vc(0) + offset];
                int dimLevel = message.Data[ConstantTable.vc(2) + offset];
                // Rebuilds fade from its two stored bytes, using the same shift that
                // ApplyScene uses.
                int fade = (message.Data[ConstantTable.vc(6) + offset] << ConstantTable.vc(14)) + message.Data[ConstantTable.vc(3) + offset];

                // Entries where hour or minute equals ConstantTable.vc(105) are dropped. That is
                // the value ApplyScenes2 uses for padding scenes.
                if (hour != ConstantTable.vc(105) && minute != ConstantTable.vc(105))
                {
                    this._scenes.Add(new DynadimScriptScene(fade, dimLevel, hour, minute, index));
                }

                offset += ConstantTable.vc(4);
            }
        }

        this.WriteScenes(this._scenes, withinLimit);
    }

    protected virtual void ApplyScenes2(List<DynadimScriptScene> scenes, NetworkNode node, int maxNumberOfScenes)
    {
        foreach (DynadimScriptScene scene in scenes)
        {
            // Every scene passes through ValidateSceneRanges before anything is sent to the node.
            this.ValidateSceneRanges(scene);
        }

        this.UnlockMemoryBank((ushort)ConstantTable.vc(99), node);

        int scenesCount = scenes.Count;
        // The count written is the caller's count, taken before padding is added.
        this.WriteSceneCount(scenesCount, node);

        // Pads the caller's own list, which this method changes in place, with filler scenes up to
        // ConstantTable.vc(4) entries.
        for (; scenesCount < ConstantTable.vc(4); scenesCount += ConstantTable.vc(0))
        {
            scenes.Add(new DynadimScriptScene(ConstantTable.vc(1), ConstantTable.vc(86), ConstantTable.vc(105), ConstantTable.vc(105)));
        }

        // Clears the cached Scenes rows, since the node's scene table is about to be rewritten.
        this.FeatureData[Utility.FeatureSet.Dynadim.Scenes].Rows.Clear();

        // Scenes are written in time order, so a scene's slot number is its rank by hour and then
        // minute, not its position in the input list.
        var sortedScenes = scenes.OrderBy(x => x.Hour).ThenBy(x => x.Minute).ToList();

        for (int scene = ConstantTable.vc(1); scene < sortedScenes.Count; scene += ConstantTable.vc(0))
        {
            this.ApplyScene(sortedScenes[scene], scene, node, maxNumberOfScenes);
        }

        this.LockMemoryBank((ushort)ConstantTable.vc(99), node);
    }

    /// <summary>
    /// Uses the same padding as the loop in ApplyScenes2 and returns the count after padding.
    /// </summary>
    protected virtual int FillDefaultScenes(int scenesCount, List<DynadimScriptScene> scenes)
    {
        while (scenesCount < ConstantTable.vc(4))
        {
            scenes.Add(new DynadimScriptScene(ConstantTable.vc(1), ConstantTable.vc(86), ConstantTable.vc(105), ConstantTable.vc(105)));

            scenesCount = scenesCount + ConstantTable.vc(0);
        }

        return scenesCount;
    }

    private static byte[] GetBytes(short value)
    {
        // Low byte first, then the value shifted by ConstantTable.vc(14); each byte cast keeps
        // only the low eight bits.
        byte[] buffer = new byte[ConstantTable.vc(2)];
        buffer[ConstantTable.vc(0)] = (byte)value;
        buffer[ConstantTable.vc(1)] = (byte)(value >> ConstantTable.vc(14));
        return buffer;
    }

    private void WriteModeFlags(NetworkNode node, bool timeReference = false, bool overrideEnabled = false)
    {
        // The mode byte is the sum of one term chosen by each flag. Callers pass one new flag and
        // one flag taken from the buffers.
        int mode = timeReference ? ConstantTable.vc(0) : ConstantTable.vc(1);
        mode = mode + (overrideEnabled ? ConstantTable.vc(1) : ConstantTable.vc(2));

        this.UnlockMemoryBank((ushort)ConstantTable.vc(99), node);

        byte[] bank = new byte[ConstantTable.vc(0)];
        bank[ConstantTable.vc(1)] = (byte)mode;
        this.WriteMemoryBank((ushort)ConstantTable.vc(99), (byte)ConstantTable.vc(15), bank, node);

        this.LockMemoryBank((ushort)ConstantTable.vc(99), node);
    }

    private void ReadModeFlags(NetworkNode node)
    {
        this.ReadMemoryBank((ushort)ConstantTable.vc(99), (byte)ConstantTable.vc(15), (byte)ConstantTable.vc(0), new Action<CommunicationMessage>(this.OnModeFlagsRead), node);
    }

    private void OnModeFlagsRead(CommunicationMessage message)
    {
        byte address = message.Addr;

        // Only a response for the mode-byte address updates the buffers; otherwise they keep their
        // earlier values.
        if (address == ConstantTable.vc(15))
        {
            this._timeBasedBuffer = (message.Data[ConstantTable.vc(1)] & ConstantTable.vc(0)) == ConstantTable.vc(0);
            this._overrideModeBuffer = (message.Data[ConstantTable.vc(1)] & ConstantTable.vc(2)) == ConstantTable.vc(1);
        }
    }

    /// <summary>
    /// Writes the scene count without unlocking or locking itself, so the bank must already be
    /// unlocked, as ApplyScenes2 does.
    /// </summary>
    private void WriteSceneCount(int scenesCount, NetworkNode node)
    {
        int address = ConstantTable.vc(99);
        byte scenesCountAddress = (byte)ConstantTable.vc(14);
        byte[] bank = new byte[ConstantTable.vc(0)];
        bank[ConstantTable.vc(1)] = (byte)scenesCount;
        this.WriteMemoryBank((ushort)address, scenesCountAddress, bank, node);
    }
}
