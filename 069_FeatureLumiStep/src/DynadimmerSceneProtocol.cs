/*
 * Reads and writes a scene-based dimming configuration in one device memory bank through the
 * inherited ReadMemoryBank and WriteMemoryBank calls, with every bank number, address, offset and
 * length taken from AddressConstants. Reading starts at ReadSceneCount, whose reply sets
 * ExpectedSceneCount and queues ReadSettings plus one ReadScene per scene index into an existing
 * sub-queue. Each scene reply adds to Scenes and advances SceneIndex, and the reply that brings
 * SceneIndex up to ExpectedSceneCount publishes all scenes together with ChecksPassed. Writes
 * issue their memory-bank calls directly, and their order matters only where a bank is unlocked
 * and then locked.
 */
using System;
using System.Collections.Generic;
using CommLayer;
using CommLayerInterface;
using FeatureDynadimmer;

internal class DynadimmerSceneProtocol : DynadimmerDevice
{
    #region Constructor

    /// <summary>
    /// Gets the communication manager of the feature set.
    /// </summary>
    /// <param name="commManager">The communication manager of the feature.</param>
    internal DynadimmerSceneProtocol(ICommunicationManager commManager)
        : base(commManager)
    {

    }
    #endregion

    #region Methods

    #region Read Methods

    protected override void WriteEnabledToNode(NetworkLayout.NetworkNode node)
    {
        // Reads the enabled flag from the bank and reports it through ReadEnabledCallback as an
        // enabled row.
        ReadMemoryBank
            (
                (ushort)AddressConstants.Get(26),
                (byte)AddressConstants.Get(3),
                (byte)AddressConstants.Get(0),
                ReadEnabledCallback,
                node
            );
    }

    protected override void ReadSettings(NetworkLayout.NetworkNode node)
    {
        // Issues two independent reads: a flag check handled by CheckSceneFlag, and the parameter
        // byte whose bits feed ChecksPassed.
        ReadMemoryBank
            (
                (ushort)AddressConstants.Get(26),
                (byte)AddressConstants.Get(17),
                (byte)AddressConstants.Get(2),
                CheckSceneFlag,
                node
            );

        ReadMemoryBank
            (
                (ushort)AddressConstants.Get(26),
                (byte)AddressConstants.Get(15),
                (byte)AddressConstants.Get(0),
                ReadLumiStepParametersCallback,
                node
            );
    }

    protected override void ReadSceneCount(NetworkLayout.NetworkNode node)
    {
        // The anonymous delegate captures node, because the count callback needs it to schedule
        // follow-up reads for the same node.
        ReadMemoryBank
            (
                (ushort)AddressConstants.Get(26),
                (byte)AddressConstants.Get(14),
                (byte)AddressConstants.Get(0),
                delegate (CommunicationMessage message)
                {
                    ReadSceneCountCallback(message, node);
                },
                node
            );
    }

    protected override void ReadScene(int sceneIndex, NetworkLayout.NetworkNode node)
    {
        // Scene slots sit at a fixed stride from a base address, so slot n starts at base + n ×
        // stride; WriteScene uses the same formula.
        int address = AddressConstants.Get(27) + sceneIndex * AddressConstants.Get(17);

        ReadMemoryBank((ushort)AddressConstants.Get(26), (byte)address, (byte)AddressConstants.Get(17), ReadSceneCallback, node);
    }

    private void ReadEnabledCallback(CommunicationMessage message)
    {
        // The flag counts as enabled only when the read byte is strictly greater than the
        // comparison constant.
        AddEnabledRow(message.Data[AddressConstants.Get(1)] > AddressConstants.Get(1));
    }

    private void ReadLumiStepParametersCallback(CommunicationMessage message)
    {
        // Two bits of the same parameter byte are tested separately: one gives the time reference,
        // the other the override setting.
        bool timeReference = Convert.ToBoolean(message.Data[AddressConstants.Get(1)] & AddressConstants.Get(0));
        bool overrideEnabled = (Convert.ToBoolean(message.Data[AddressConstants.Get(1)] & AddressConstants.Get(2)) ? 1 : 0) == AddressConstants.Get(1);

        // With the time reference set, the expected result is fixed; otherwise it depends on the
        // override bit.
        int expected = timeReference ? AddressConstants.Get(1) : ((overrideEnabled ? 1 : 0) == AddressConstants.Get(1) ? 1 : 0);

        // ChecksPassed is ANDed with each result, so once a read clears it, later reads in this
        // callback cannot set it again.
        this.ChecksPassed = ((this.ChecksPassed ? 1 : 0) & expected) != 0;
    }

    private void ReadSceneCallback(CommunicationMessage message)
    {
        int sceneNumber = this.SceneIndex;

        this.SceneIndex = sceneNumber + AddressConstants.Get(0);

        // The scene index is recovered from the reply address by reversing the ReadScene formula,
        // so a reply is placed by its own slot rather than by arrival order.
        int index = (message.Addr - AddressConstants.Get(27)) / AddressConstants.Get(17);
        int fade = message.Data[AddressConstants.Get(1)];
        int dimLevel = message.Data[AddressConstants.Get(0)];
        int minute = message.Data[AddressConstants.Get(2)];
        // The hour is assembled from two data bytes: one is shifted left and the other is added as
        // the low part.
        int hour = (message.Data[AddressConstants.Get(7)] << AddressConstants.Get(14)) + message.Data[AddressConstants.Get(3)];

        this.Scenes.Add(new DynadimScriptScene(hour, minute, fade, dimLevel, index));

        // Rows are published only once, when the running SceneIndex equals the expected count; if
        // fewer replies arrive, nothing is published.
        if (this.SceneIndex == this.ExpectedSceneCount)
        {
            AddSceneRows(this.Scenes, this.ChecksPassed);
        }
    }

    private void ReadSceneCountCallback(CommunicationMessage message, NetworkLayout.NetworkNode node)
    {
        this.ExpectedSceneCount = message.Data[AddressConstants.Get(1)];

        // A count above the limit constant stops the read here, so neither settings nor scenes are
        // queued.
        if (this.ExpectedSceneCount > AddressConstants.Get(2))
        {
            return;
        }

        List<Action> actions = new List<Action>();

        // Settings are queued ahead of the scene reads, so ChecksPassed can be updated before the
        // last scene reply publishes it.
        actions.Add(delegate { ReadSettings(node); });

        for (int index = AddressConstants.Get(1); index < this.ExpectedSceneCount; index += AddressConstants.Get(0))
        {
            // Copies the loop variable so that each delegate keeps its own index; a C# for-loop
            // variable is shared by every closure made in the loop.
            int sceneIndex = index;

            actions.Add
            (
                new Action
                (
                    delegate
                    {
                        ReadScene(sceneIndex, node);
                    }
                )
            );
        }

        QueueActionsToExistingSubQueue
        (
            actions,
            Utility.FeatureSet.LumiStep.Scenes,
            (ReadWriteStatus)AddressConstants.Get(2),
            node
        );
    }

    #endregion

    #region Write Methods

    protected override void WriteEnabledStateToNode(bool enabled, NetworkLayout.NetworkNode node)
    {
        // The write is placed between unlocking and locking the bank; if these steps were moved,
        // the write would fall outside the unlocked window.
        UnlockMemoryBank((ushort)AddressConstants.Get(26), node);

        byte[] data = new byte[AddressConstants.Get(0)];
        data[AddressConstants.Get(1)] = Convert.ToByte(enabled);

        WriteMemoryBank((ushort)AddressConstants.Get(26), (byte)AddressConstants.Get(3), data, node);

        LockMemoryBank((ushort)AddressConstants.Get(26), node);
    }

    protected override void WriteSettings(int midnightLine, bool timeReference, bool overrideEnabled, NetworkLayout.NetworkNode node)
    {
        byte[] offsetBytes = Utility.Conversion.ToBigEndianByteArray((uint)midnightLine);
        byte[] offsetData = new byte[AddressConstants.Get(2)];
        // Keeps only the trailing, least significant bytes of the big-endian value, so
        // higher-order bytes of midnightLine are dropped.
        Array.Copy(offsetBytes, offsetBytes.Length - offsetData.Length, offsetData, 0, offsetData.Length);
        WriteMemoryBank((ushort)AddressConstants.Get(26), (byte)AddressConstants.Get(17), offsetData, node);

        // Builds the parameter byte by adding one constant chosen by the time reference to another
        // chosen by the override flag.
        int value = timeReference ? AddressConstants.Get(0) : AddressConstants.Get(1);

        value += (overrideEnabled ? AddressConstants.Get(1) : AddressConstants.Get(2));

        byte[] data = new byte[AddressConstants.Get(0)];
        data[AddressConstants.Get(1)] = (byte)value;

        WriteMemoryBank((ushort)AddressConstants.Get(26), (byte)AddressConstants.Get(15), data, node);
    }

    protected override void WriteSceneCount(int scenesCount, NetworkLayout.NetworkNode node)
    {
        byte[] data = new byte[AddressConstants.Get(0)];
        data[AddressConstants.Get(1)] = (byte)scenesCount;

        // Only the low byte of scenesCount is stored, because the cast to byte truncates larger
        // counts.
        WriteMemoryBank((ushort)AddressConstants.Get(26), (byte)AddressConstants.Get(14), data, node);
    }

    protected override void WriteScene(DynadimScriptScene scene, int sceneNumber, NetworkLayout.NetworkNode node)
    {
        // Uses the same base-plus-stride slot address as ReadScene, so the scene number picks the
        // slot.
        int address = AddressConstants.Get(27) + sceneNumber * AddressConstants.Get(17);

        byte[] hourData = new byte[AddressConstants.Get(0)];
        hourData[AddressConstants.Get(1)] = (byte)scene.Hour;
        WriteMemoryBank((ushort)AddressConstants.Get(26), (byte)address, hourData, node);

        byte[] minuteData = new byte[AddressConstants.Get(0)];
        minuteData[AddressConstants.Get(1)] = (byte)scene.Minute;
        WriteMemoryBank((ushort)AddressConstants.Get(26), (byte)(address + AddressConstants.Get(0)), minuteData, node);

        byte[] dimLevelData = new byte[AddressConstants.Get(0)];
        dimLevelData[AddressConstants.Get(1)] = (byte)scene.DimLevel;
        WriteMemoryBank((ushort)AddressConstants.Get(26), (byte)(address + AddressConstants.Get(2)), dimLevelData, node);

        // Fade is written as the complete big-endian byte array of the uint, not as a single byte
        // like the other fields.
        WriteMemoryBank((ushort)AddressConstants.Get(26), (byte)(address + AddressConstants.Get(7)), Utility.Conversion.ToBigEndianByteArray((uint)scene.Fade), node);
    }

    #endregion

    #endregion
}
