using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CommLayer;
using CommLayerInterface;
using FeatureActiLume.Scripts;
using FeatureGenerics;
using FeatureGenerics.Scripts;
using NetworkLayout;
using Utility;

/// <summary>
/// Script of the wired ActiLume scene: per group it selects the group's preset channel through the
/// command entry, then reads or writes the group's dim level and dim behaviour; a recall sends the
/// scene command. It shares the bank, command entry and layout of ActiLumeSceneScript, through the
/// same hidden ConstantTable values.
/// </summary>
internal class ActiLumeWiredSceneScript : FeatureScript
{
    private readonly bool _fullFunctionality;

    private ActiLumeWiredSceneData _valuesReadBuffer;

    internal ActiLumeWiredSceneScript(ICommunicationManager commManager, bool fullFunctionality) : base(commManager)
    {
        _fullFunctionality = fullFunctionality;

        // Column order must match AddValue, because rows are added positionally.
        var values = new DataTable();
        values.Columns.Add(FeatureSet.ActiLumeWiredScene.GroupDimBehavior, typeof(int));
        values.Columns.Add(FeatureSet.ActiLumeWiredScene.GroupDimLevel, typeof(int));
        FeatureData.Add(FeatureSet.ActiLumeWiredScene.Values, values);
    }

    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort> { (ushort)ConstantTable.arr(61) };
    }

    internal void QueueSceneChannelReads(int sceneNumber, NetworkNode node)
    {
        var actions = new List<Action>();
        string key = FeatureSet.ActiLumeWiredScene.Values;

        FeatureData[key].Clear();
        _valuesReadBuffer = new ActiLumeWiredSceneData();
        for (int i = ConstantTable.arr(0); i < ConstantTable.arr(7); i += ConstantTable.arr(2))
        {
            int theChannel = i + ConstantTable.arr(2);
            actions.Add(() => SendCommandEntry(theChannel, sceneNumber, node));
            actions.Add(() => ReadDataBlock(node));
        }

        QueueActions(actions, key, ReadWriteStatus.Read, node);
    }

    internal void QueueSceneDataWrites(List<ActiLumeWiredSceneData> sceneData, int sceneNumber, NetworkNode node)
    {
        var actions = new List<Action>();
        string key = FeatureSet.ActiLumeWiredScene.Values;

        if (sceneData == null)
            throw new ArgumentNullException(nameof(sceneData));
        if (sceneData.Count != ConstantTable.arr(7))
            throw new ArgumentException(string.Format(FeatureActiLume.Strings.LocalizedText038, ConstantTable.arr(7)));
        if (sceneData.Any(d => d.GroupDimLevel < ConstantTable.arr(0) || d.GroupDimLevel > ConstantTable.arr(21)))
            throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, nameof(ActiLumeWiredSceneData.GroupDimLevel), ConstantTable.arr(21)));

        FeatureData[key].Clear();

        // Without full functionality only the smaller count of groups is written.
        int numScenesToWrite = _fullFunctionality ? ConstantTable.arr(7) : ConstantTable.arr(8);
        for (int i = ConstantTable.arr(0); i < numScenesToWrite; i += ConstantTable.arr(2))
        {
            int theChannel = i + ConstantTable.arr(2);
            ActiLumeWiredSceneData thisSceneData = sceneData[i];
            actions.Add(() => SendCommandEntry(theChannel, sceneNumber, node));
            actions.Add(() => WriteSingleValue(thisSceneData, theChannel, sceneNumber, node));
        }

        QueueActions(actions, key, ReadWriteStatus.Write, node);
    }

    internal void QueueSceneRecall(int sceneNumber, NetworkNode node)
    {
        var commandParams = new byte[ConstantTable.arr(4)];
        commandParams[ConstantTable.arr(0)] = (byte)sceneNumber;
        commandParams[ConstantTable.arr(2)] = (byte)ConstantTable.arr(4);

        QueueAction(() => WriteCommandEntry((ushort)ConstantTable.arr(49), (byte)ConstantTable.arr(62), commandParams, node, ConstantTable.arr(2) != 0),
            FeatureSet.ActiLumeWiredScene.Values, ReadWriteStatus.Reset, node);
    }

    private void ReadDataBlock(NetworkNode node)
    {
        // The row is completed by the second read, so this order must be kept.
        ReadMemoryBank((ushort)ConstantTable.arr(61), (byte)ConstantTable.arr(8), (byte)ConstantTable.arr(2), PresetChannelSettingsCallBack, node);
        ReadMemoryBank((ushort)ConstantTable.arr(61), (byte)ConstantTable.arr(7), (byte)ConstantTable.arr(2), PresetChannelSettingsCallBack, node);
    }

    private void WriteSingleValue(ActiLumeWiredSceneData data, int group, int sceneNumber, NetworkNode node)
    {
        UnlockMemoryBank((ushort)ConstantTable.arr(61), node);
        WriteMemoryBank((ushort)ConstantTable.arr(61), (byte)ConstantTable.arr(8), new[] { (byte)data.GroupDimLevel }, node);
        WriteMemoryBank((ushort)ConstantTable.arr(61), (byte)ConstantTable.arr(7), new[] { (byte)data.GroupDimBehavior }, node);

        var writeParams = new byte[ConstantTable.arr(5)];
        writeParams[ConstantTable.arr(0)] = (byte)group;
        writeParams[ConstantTable.arr(2)] = (byte)sceneNumber;
        writeParams[ConstantTable.arr(4)] = (byte)ConstantTable.arr(2);
        WriteCommandEntry((ushort)ConstantTable.arr(49), (byte)ConstantTable.arr(62), writeParams, node, ConstantTable.arr(2) != 0);

        LockMemoryBank((ushort)ConstantTable.arr(61), node);
    }

    private void PresetChannelSettingsCallBack(CommunicationMessage message)
    {
        if (message.Addr == ConstantTable.arr(8))
        {
            _valuesReadBuffer.GroupDimLevel = message.Data[ConstantTable.arr(0)];
        }
        else if (message.Addr == ConstantTable.arr(7))
        {
            _valuesReadBuffer.GroupDimBehavior = message.Data[ConstantTable.arr(0)];
            FeatureData[FeatureSet.ActiLumeWiredScene.Values].Rows.Add(_valuesReadBuffer.GroupDimBehavior, _valuesReadBuffer.GroupDimLevel);
            _valuesReadBuffer = new ActiLumeWiredSceneData();
        }
    }

    private void SendCommandEntry(int channel, int sceneNumber, NetworkNode node)
    {
        var tempParams = new byte[ConstantTable.arr(5)];
        tempParams[ConstantTable.arr(0)] = (byte)channel;
        tempParams[ConstantTable.arr(2)] = (byte)sceneNumber;
        WriteCommandEntry((ushort)ConstantTable.arr(49), (byte)ConstantTable.arr(62), tempParams, node, ConstantTable.arr(2) != 0);
    }
}
