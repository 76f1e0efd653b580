using System;
using System.Collections.Generic;
using System.Linq;

using Utility;
using CommLayer;
using CommLayerInterface;
using FeatureGenerics;
using FeatureGenerics.Scripts;
using NetworkLayout;
using System.Data;
using FeatureActiLume;
using FeatureActiLume.Scripts;

/// <summary>Implementation of the Scene recall/store feature.</summary>
class ActiLumeSceneScript : FeatureScript
{
    const int NUMBER_OF_CHANNELS = 5;
    const ushort PRESET_CHANNEL_SETTINGS_MB = 0x6410;
    const byte BASIC_PRESET_CONFIGURATION = 4;
    const byte EXTENDED_PRESET_CONFIGURATION = 5;
    const ushort CONTROLS_COMMAND_ENTRY_MB = 0x6402;
    const byte PRESET_CHANNEL_SETTINGS_CMD = 0x74;

    readonly bool _fullFunctionality;

    /// <summary>
    /// Collects the fields of one channel across two callbacks. It is only added as a row once the
    /// second address arrives, then replaced with a fresh object.
    /// </summary>
    ActiLumeSceneData _valuesReadBuffer;

    /// <summary>Construct an ActiLumeSceneScript feature script.</summary>
    /// <param name="commManager">the communication manager</param>
    /// <param name="fullFunctionality">true to handle every channel of the fixture</param>
    internal ActiLumeSceneScript(ICommunicationManager commManager, bool fullFunctionality) : base(commManager)
    {
        DataTable values;

        _fullFunctionality = fullFunctionality;

        // Setup the FeatureData DataTable "Values"
        // Values - This is a list of values
        values = new DataTable();
        // Column order must match the argument order in AddValue, because rows are added
        // positionally.
        values.Columns.Add(FeatureSet.ActiLumeScene.GroupDimLevel, typeof(int));
        values.Columns.Add(FeatureSet.ActiLumeScene.GroupEnableDaylight, typeof(bool));
        values.Columns.Add(FeatureSet.ActiLumeScene.GroupOverrideDaylight, typeof(bool));
        FeatureData.Add(FeatureSet.ActiLumeScene.Values, values);
    }

    /// <summary>Get a list of the memory banks this feature alters.</summary>
    /// <returns>List of byte variables representing memory bank IDs altered by this feature.</returns>
    public override List<ushort> UsedMemoryBanks()
    {
        List<ushort> listMemoryBanks = new List<ushort>();

        listMemoryBanks.Add((ushort)ConstantTable.arr(61));

        return listMemoryBanks;
    }

    /// <summary>Read an ActiLume scene from an ActiLume fixture.</summary>
    /// <param name="sceneNumber">Scene number to read.</param>
    /// <param name="node">NetworkNode that identifies the fixture to read from.</param>
    internal void QueueSceneSetup(int sceneNumber, NetworkNode node)
    {
        List<Action> actions = new List<Action>();
        string key = FeatureSet.ActiLumeScene.Values;
        Action readDataBlock = null;
        int i;

        // Rows from an earlier read or write are dropped so the table holds only the results of
        // this request.
        FeatureData[key].Clear();

        _valuesReadBuffer = new ActiLumeSceneData();
        // The loop body is built once per channel. The command entry must be queued before the
        // read so the device selects that channel's settings first.
        for (i = ConstantTable.arr(0); i < ConstantTable.arr(7); i += ConstantTable.arr(2))
        {
            // Copied into a fresh local each pass so every lambda captures its own channel, not
            // the shared loop variable.
            int theChannel = i + ConstantTable.arr(2);

            actions.Add(new Action(() => SendCommandEntry(theChannel, sceneNumber, node)));
            // One read action instance is reused for every channel. It takes only the node, so
            // sharing it changes nothing between passes.
            if (readDataBlock == null)
                readDataBlock = new Action(() => ReadDataBlock(node));
            actions.Add(readDataBlock);
        }

        // Start dispatching actions.
        QueueActions(actions, key, (ReadWriteStatus)ConstantTable.arr(4), node);
    }

    /// <summary>Write ActiLume scenes to a fixture.</summary>
    /// <param name="sceneData">A list of ActiLume scenes, one per channel.</param>
    /// <param name="sceneNumber">Scene number to write.</param>
    /// <param name="node">NetworkNode that identifies the fixture to write to.</param>
    /// <exception cref="ArgumentNullException">Thrown if sceneData is null.</exception>
    /// <exception cref="ArgumentException">Thrown if sceneData has the wrong count or a level out of range.</exception>
    internal void QueueSceneDataWrites(List<ActiLumeSceneData> sceneData, int sceneNumber, NetworkNode node)
    {
        List<Action> actions = new List<Action>();
        string key = FeatureSet.ActiLumeScene.Values;
        int numScenesToWrite, i;

        if (sceneData == null)
            throw new ArgumentNullException(StringTable.Get(7400));

        // Callers must always supply one entry per channel, even when only part of them will be
        // written.
        if (sceneData.Count != ConstantTable.arr(7))
            throw new ArgumentException(string.Format(Strings.LocalizedText038, ConstantTable.arr(7)));

        // Rejects a negative level or one above the upper limit. The false branch is always true,
        // so any negative level fails.
        if (sceneData.Any(d => d.DimLevel >= ConstantTable.arr(0) ? d.DimLevel > ConstantTable.arr(21) : ConstantTable.arr(2) != 0))
            throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, StringTable.Get(7394), StringTable.Get(7421)));

        FeatureData[key].Clear();

        // Without full functionality only a smaller count of channels is written, and the
        // remaining entries of sceneData are ignored.
        if (_fullFunctionality)
            numScenesToWrite = ConstantTable.arr(7);
        else
            numScenesToWrite = ConstantTable.arr(8);

        for (i = ConstantTable.arr(0); i < numScenesToWrite; i += ConstantTable.arr(2))
        {
            ActiLumeSceneData thisSceneData;
            int theChannel = i + ConstantTable.arr(2);

            actions.Add(new Action(() => SendCommandEntry(theChannel, sceneNumber, node)));

            // Taken into a loop local so the queued write uses this entry and not the last one.
            thisSceneData = sceneData[i];
            actions.Add(new Action(() => WriteSingleValue(thisSceneData, theChannel, sceneNumber, node)));
        }

        // Start dispatching actions.
        QueueActions(actions, key, (ReadWriteStatus)ConstantTable.arr(8), node);
    }

    /// <summary>Send a scene command to an ActiLume fixture.</summary>
    /// <param name="sceneNumber">Scene number of the command.</param>
    /// <param name="node">NetworkNode that identifies the fixture to send to.</param>
    internal void QueueSceneCommand(int sceneNumber, NetworkNode node)
    {
        string key;
        byte[] commandParams;

        // Unset bytes in the command buffer stay zero.
        commandParams = new byte[ConstantTable.arr(4)];
        commandParams[ConstantTable.arr(0)] = (byte)sceneNumber;
        commandParams[ConstantTable.arr(2)] = (byte)ConstantTable.arr(4);

        key = FeatureSet.ActiLumeScene.Values;

        QueueAction(new Action(() => WriteCommandEntry((ushort)ConstantTable.arr(49), (byte)ConstantTable.arr(62),
            commandParams, node, ConstantTable.arr(2) != 0)), key, (ReadWriteStatus)ConstantTable.arr(9), node);
    }

    #region Private Functions (Helper)

    /// <summary>Add one row of scene data to the FeatureData dictionary.</summary>
    /// <param name="actiLumeSceneData">An ActiLume scene to install the data.</param>
    private void AddValue(ActiLumeSceneData actiLumeSceneData)
    {
        DataRowCollection dataRows = base.FeatureData[FeatureSet.ActiLumeScene.Values].Rows;

        dataRows.Add(
            actiLumeSceneData.DimLevel,
            actiLumeSceneData.EnableDaylight,
            actiLumeSceneData.OverrideDaylight);
    }

    private void ReadDataBlock(NetworkNode node)
    {
        // Both addresses go to one callback. The row is completed by the second read, so this
        // order must be kept.
        ReadMemoryBank((ushort)ConstantTable.arr(61),
            (byte)ConstantTable.arr(8), (byte)ConstantTable.arr(2), (commMsg => ActiLumePresetChannelSettingsCallBack(commMsg)), node);
        ReadMemoryBank((ushort)ConstantTable.arr(61),
            (byte)ConstantTable.arr(7), (byte)ConstantTable.arr(2), (commMsg => ActiLumePresetChannelSettingsCallBack(commMsg)), node);
    }

    /// <summary>Write a single value.</summary>
    /// <param name="actiLumeSceneData">An ActiLume scene to install the data.</param>
    /// <param name="group">Group number of the fixture.</param>
    /// <param name="sceneNumber">Scene number of the scene.</param>
    /// <param name="node">The device to send the values to.</param>
    private void WriteSingleValue(ActiLumeSceneData actiLumeSceneData, int group, int sceneNumber, NetworkNode node)
    {
        byte trimLevelByte, valueByte, activeByte;
        byte[] writeParams, valueBuffer, activeBuffer;
        byte zeroByte;

        // The enable flag takes the low bit of the packed byte, and the level is shifted above it.
        // The read callback unpacks the same layout.
        if (actiLumeSceneData.EnableDaylight)
            zeroByte = (byte)ConstantTable.arr(2);
        else
            zeroByte = (byte)ConstantTable.arr(0);

        // The level is shifted left one bit before truncation to a byte, so high bits of a large
        // level are lost. The range check in QueueSceneDataWrites limits this.
        trimLevelByte = (byte)(actiLumeSceneData.DimLevel << ConstantTable.arr(2));

        valueByte = (byte)(zeroByte | trimLevelByte);

        if (actiLumeSceneData.OverrideDaylight)
            activeByte = (byte)ConstantTable.arr(2);
        else
            activeByte = (byte)ConstantTable.arr(0);

        // The bank is unlocked before the two writes and the save command, and locked again
        // afterwards. Reordering would write to a locked bank or leave it open.
        UnlockMemoryBank((ushort)ConstantTable.arr(61), node);

        valueBuffer = new byte[ConstantTable.arr(2)];
        valueBuffer[ConstantTable.arr(0)] = valueByte;
        WriteMemoryBank((ushort)ConstantTable.arr(61), (byte)ConstantTable.arr(8), valueBuffer, node);

        activeBuffer = new byte[ConstantTable.arr(2)];
        activeBuffer[ConstantTable.arr(0)] = activeByte;
        WriteMemoryBank((ushort)ConstantTable.arr(61), (byte)ConstantTable.arr(7), activeBuffer, node);

        writeParams = new byte[ConstantTable.arr(5)];
        // The command carries the channel, then the scene number, then a flag byte that
        // SendCommandEntry leaves zero.
        writeParams[ConstantTable.arr(0)] = (byte)group;
        writeParams[ConstantTable.arr(2)] = (byte)sceneNumber;
        writeParams[ConstantTable.arr(4)] = (byte)ConstantTable.arr(2);

        // Send command to save the scene.
        WriteCommandEntry((ushort)ConstantTable.arr(49),
            (byte)ConstantTable.arr(62), writeParams, node, ConstantTable.arr(2) != 0);

        LockMemoryBank((ushort)ConstantTable.arr(61), node);
    }

    /// <summary>
    /// Handles replies to ReadDataBlock by address. Replies for any other address are ignored.
    /// </summary>
    private void ActiLumePresetChannelSettingsCallBack(CommunicationMessage message)
    {
        byte addr;
        byte valueByte;
        byte isOverridden;

        addr = message.Addr;

        if (addr == ConstantTable.arr(8))
        {
            valueByte = message.Data[ConstantTable.arr(0)];

            // Reverses the packing in WriteSingleValue: the value is masked, then shifted right
            // one bit to recover the level.
            _valuesReadBuffer.DimLevel = ((valueByte & ConstantTable.arr(63)) >> ConstantTable.arr(2));

            _valuesReadBuffer.EnableDaylight = ((valueByte & ConstantTable.arr(2)) == ConstantTable.arr(2));
        }
        else if (addr == ConstantTable.arr(7))
        {
            isOverridden = message.Data[ConstantTable.arr(0)];
            _valuesReadBuffer.OverrideDaylight = ((isOverridden & ConstantTable.arr(2)) == ConstantTable.arr(2));

            // Adds the row only after the override byte, so a reply lost for the first address
            // leaves defaults in that row's level fields.
            AddValue(_valuesReadBuffer);
            _valuesReadBuffer = new ActiLumeSceneData();
        }
    }

    #endregion Private Functions (Helper)

    private void SendCommandEntry(int channel, int sceneNumber, NetworkNode node)
    {
        byte[] tempParams;

        // Same layout as the save command, but the third byte is left zero.
        tempParams = new byte[ConstantTable.arr(5)];
        tempParams[ConstantTable.arr(0)] = (byte)channel;
        tempParams[ConstantTable.arr(2)] = (byte)sceneNumber;

        WriteCommandEntry((ushort)ConstantTable.arr(49),
            (byte)ConstantTable.arr(62), tempParams, node, ConstantTable.arr(2) != 0);
    }
}
