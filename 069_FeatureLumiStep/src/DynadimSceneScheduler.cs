/*
 * Reads and writes a scene schedule on a network node, using the memory-bank reads and command
 * writes inherited from DynadimFeatureBase. A read starts in ParseSceneSummary, which resets the
 * shared counters, AllEnabled and the scene list, then reads the scene count. HandleSceneCount
 * queues three flag reads plus one record read per scene. Each flag reply is folded into
 * AllEnabled, and each record reply is decoded into Scenes. When the record counter reaches
 * SceneCount, the list and AllEnabled are passed to ds. A write starts in ApplyDimSchedule, which
 * validates scenes from ds and then queues the override, time-based, midnight-line and per-scene
 * writes in that order.
 */
using CommLayer;
using CommLayerInterface;
using FeatureGenerics;
using FeatureDynadimmer;
using NetworkLayout;
using Utility;
using System;
using System.Collections.Generic;
using System.Linq;

internal class DynadimSceneScheduler : DynadimFeatureBase
{
	internal DynadimSceneScheduler(ICommunicationManager commManager)
		: base(commManager)
	{
		// Created empty here so that Clear in ParseSceneSummary and Add in ReceiveSceneRecord
		// never meet a null list.
		Scenes = new List<DynadimScriptScene>();
	}

	protected List<DynadimScriptScene> Scenes { get; set; }

	/// <summary>
	/// Set from the count reply and compared with SceneIndex to detect the last record reply.
	/// </summary>
	protected int SceneCount { get; set; }

	/// <summary>
	/// Advanced once per record reply, including records that are not added to Scenes.
	/// </summary>
	protected int SceneIndex { get; set; }

	/// <summary>
	/// The three flag handlers combine into this with &amp;=, so one failing reply keeps it false
	/// until ParseSceneSummary resets it.
	/// </summary>
	protected bool AllEnabled { get; set; }

	/// <summary>
	/// Reports the same bank expression that the flag, count and record reads use;
	/// RequestSceneState reads a different bank.
	/// </summary>
	public override List<ushort> UsedMemoryBanks()
	{
		return new List<ushort>{ (ushort)ConstantTable.oo(8) };
	}

	protected override void RequestSceneState(NetworkNode node)
	{
		ReadMemoryBank((ushort)ConstantTable.oo(9), (byte)ConstantTable.oo(10), (byte)ConstantTable.oo(0), ReceiveSceneState, node);
	}

	protected override void ParseSceneSummary(NetworkNode node)
	{
		// The reset must come before ReadSceneCount, because records are appended and the index is
		// compared with the count.
		SceneIndex = ConstantTable.oo(1);
		SceneCount = ConstantTable.oo(1);
		AllEnabled = ConstantTable.oo(0) != 0;
		Scenes.Clear();
		ReadSceneCount(node);
	}

	protected override void ApplyDimSchedule(int dimPeriod, int dimLevel, NetworkNode node)
	{
		List<Action> list = new List<Action>();
		List<DynadimScriptScene> scenes = ds(dimPeriod, dimLevel);
		// Every scene is checked before any action is queued, so one bad scene throws and nothing
		// at all is written.
		foreach (DynadimScriptScene scene in scenes)
		{
			if (scene.Fade != 0)
			{
				throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, StringTable.ok(14808), StringTable.ok(14787)));
			}
			// DimLevel must lie between the two bounds inclusive; the write later scales it by the
			// upper bound.
			if (scene.DimLevel > ConstantTable.oo(5) || scene.DimLevel < ConstantTable.oo(1))
			{
				throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, StringTable.ok(14793), StringTable.ok(14837)));
			}
			// Only three hour values pass, one of them 0.
			if (scene.Hour != ConstantTable.oo(11) && scene.Hour != 0 && scene.Hour != ConstantTable.oo(4))
			{
				throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, StringTable.ok(14843), StringTable.ok(14822)));
			}
			if (scene.Minute != 0)
			{
				throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, StringTable.ok(14742), StringTable.ok(14787)));
			}
		}
		list.Add(() => WriteOverride(ConstantTable.oo(1) != 0, node));
		list.Add(() => WriteTimeBased(ConstantTable.oo(1) != 0, node));
		list.Add(() => WriteMidnightLine(ConstantTable.oo(1), node));
		// Sorting comes after validation, so the number written with each entry is its position by
		// time. For example, a scene given second but with an earlier hour is written first.
		scenes = scenes.OrderBy((DynadimScriptScene x) => x.Hour).ThenBy((DynadimScriptScene x) => x.Minute).ToList();
		for (int i = ConstantTable.oo(1); i < scenes.Count; i += ConstantTable.oo(0))
		{
			// The for variable is a single variable shared by all iterations. Copying it gives
			// each deferred lambda its own index; otherwise every lambda would read the value left
			// after the loop.
			int tempj = i;
			list.Add(() => WriteSceneEntry(scenes[tempj], tempj, node));
		}
		QueueActions(list, FeatureSet.LumiStep.Scenes, (ReadWriteStatus)ConstantTable.oo(3), node);
	}

	protected override void SendEnabledState(bool enabled, NetworkNode node)
	{
		// Maps the bool to one of two byte values; the other slot of data holds a fixed command
		// byte.
		byte value = (byte)(enabled ? ConstantTable.oo(0) : ConstantTable.oo(1));
		byte[] data = new byte[ConstantTable.oo(2)];
		data[ConstantTable.oo(1)] = value;
		data[ConstantTable.oo(0)] = (byte)ConstantTable.oo(12);
		WriteCommandEntry((ushort)ConstantTable.oo(13), (byte)ConstantTable.oo(0), data, node, ConstantTable.oo(0) != 0);
	}

	protected void ReceiveEnabledFlag(CommunicationMessage message)
	{
		// Joins two reply bytes, one shifted left, into one value before comparing it.
		AllEnabled &= (message.Data[ConstantTable.oo(1)] << ConstantTable.oo(14) | message.Data[ConstantTable.oo(0)]) == ConstantTable.oo(1);
	}

	protected void ReceiveOverrideFlag(CommunicationMessage message)
	{
		// Convert.ToBoolean on a byte yields true for any non-zero value.
		bool flag = Convert.ToBoolean(message.Data[ConstantTable.oo(1)]);
		AllEnabled &= (flag ? 1 : 0) == ConstantTable.oo(1);
	}

	protected void ReceiveBoolFlag(CommunicationMessage message)
	{
		bool flag = (Convert.ToBoolean(message.Data[ConstantTable.oo(1)]) ? 1 : 0) == ConstantTable.oo(1);
		AllEnabled &= (flag ? 1 : 0) == ConstantTable.oo(1);
	}

	private void WriteSceneEntry(DynadimScriptScene scene, int sceneNumber, NetworkNode node)
	{
		// Fade and the scaled DimLevel are each split into two bytes by shift and mask; minute,
		// hour and scene number take one masked byte each.
		byte[] array = new byte[ConstantTable.oo(15)];
		array[ConstantTable.oo(1)] = (byte)((scene.Fade >> ConstantTable.oo(14)) & ConstantTable.oo(16));
		array[ConstantTable.oo(0)] = (byte)(scene.Fade & ConstantTable.oo(16));
		// The factor here is the same divisor ReceiveSceneRecord applies, so a level survives a
		// write and read. The integer division drops any remainder.
		array[ConstantTable.oo(2)] = (byte)((scene.DimLevel * ConstantTable.oo(5) >> ConstantTable.oo(14)) & ConstantTable.oo(16));
		array[ConstantTable.oo(7)] = (byte)((scene.DimLevel * ConstantTable.oo(5)) & ConstantTable.oo(16));
		array[ConstantTable.oo(3)] = (byte)(scene.Minute & ConstantTable.oo(16));
		array[ConstantTable.oo(17)] = (byte)(scene.Hour & ConstantTable.oo(16));
		array[ConstantTable.oo(4)] = (byte)(sceneNumber & ConstantTable.oo(16));
		WriteCommandEntry((ushort)ConstantTable.oo(13), (byte)ConstantTable.oo(18), array, node, ConstantTable.oo(0) != 0);
	}

	private void WriteMidnightLine(int midnightLine, NetworkNode node)
	{
		byte num = (byte)((midnightLine >> ConstantTable.oo(14)) & ConstantTable.oo(16));
		// The byte cast keeps only the low eight bits; the line above supplies the shifted high
		// part.
		byte b = (byte)midnightLine;
		byte[] array = new byte[ConstantTable.oo(2)];
		array[ConstantTable.oo(1)] = num;
		array[ConstantTable.oo(0)] = b;
		WriteCommandEntry((ushort)ConstantTable.oo(13), (byte)ConstantTable.oo(19), array, node, ConstantTable.oo(0) != 0);
	}

	private void WriteTimeBased(bool timeBased, NetworkNode node)
	{
		byte[] data = new byte[ConstantTable.oo(0)];
		// New byte arrays start zeroed, so when timeBased is false the payload stays all zeros.
		if (timeBased)
		{
			data[ConstantTable.oo(1)] = (byte)ConstantTable.oo(0);
		}
		WriteCommandEntry((ushort)ConstantTable.oo(13), (byte)ConstantTable.oo(20), data, node, ConstantTable.oo(0) != 0);
	}

	private void WriteOverride(bool overrideEnabled, NetworkNode node)
	{
		byte[] data = new byte[ConstantTable.oo(0)];
		data[ConstantTable.oo(1)] = (byte)(overrideEnabled ? ConstantTable.oo(1) : ConstantTable.oo(0));
		WriteCommandEntry((ushort)ConstantTable.oo(13), (byte)ConstantTable.oo(21), data, node, ConstantTable.oo(0) != 0);
	}

	private void ReadEnabledFlag(NetworkNode node)
	{
		ReadMemoryBank((ushort)ConstantTable.oo(8), (byte)ConstantTable.oo(22), (byte)ConstantTable.oo(0), ReceiveBoolFlag, node);
	}

	private void ReadOverrideFlag(NetworkNode node)
	{
		ReadMemoryBank((ushort)ConstantTable.oo(8), (byte)ConstantTable.oo(23), (byte)ConstantTable.oo(0), ReceiveOverrideFlag, node);
	}

	private void ReadTimeBasedFlag(NetworkNode node)
	{
		// This reply is handled by ReceiveEnabledFlag, which reads two bytes, matching the length
		// requested here.
		ReadMemoryBank((ushort)ConstantTable.oo(8), (byte)ConstantTable.oo(3), (byte)ConstantTable.oo(2), ReceiveEnabledFlag, node);
	}

	private void ReceiveSceneState(CommunicationMessage message)
	{
		// Masks one reply byte, compares it and passes the resulting bool to ds.
		ds(((message.Data[ConstantTable.oo(1)] & ConstantTable.oo(24)) > ConstantTable.oo(1)));
	}

	private void HandleSceneCount(CommunicationMessage message, NetworkNode node)
	{
		// SceneCount is stored before the check, so it is updated even when no follow-up reads are
		// queued.
		SceneCount = message.Data[ConstantTable.oo(1)];
		if (message.Data[ConstantTable.oo(1)] != ConstantTable.oo(2))
		{
			return;
		}
		List<Action> actions = new List<Action>();
		actions.Add(() => ReadEnabledFlag(node));
		actions.Add(() => ReadOverrideFlag(node));
		actions.Add(() => ReadTimeBasedFlag(node));
		// Queues one record read per reported scene; the last reply is the one that brings
		// SceneIndex up to SceneCount.
		for (int j = ConstantTable.oo(1); j < SceneCount; j += ConstantTable.oo(0))
		{
			actions.Add(() => ReadSceneRecord(node));
		}
		QueueActionsToExistingSubQueue(actions, FeatureSet.LumiStep.Scenes, (ReadWriteStatus)ConstantTable.oo(2), node);
	}

	private void ReceiveSceneRecord(CommunicationMessage message)
	{
		// Incrementing first lets the check below count this record.
		SceneIndex = SceneIndex + ConstantTable.oo(0);
		int sceneNumber = message.Data[ConstantTable.oo(1)];
		int hour = message.Data[ConstantTable.oo(0)];
		int minute = message.Data[ConstantTable.oo(2)];
		int dimLevel = ((message.Data[ConstantTable.oo(7)] << ConstantTable.oo(14)) + message.Data[ConstantTable.oo(3)]) / ConstantTable.oo(5);
		int fade = (message.Data[ConstantTable.oo(17)] << ConstantTable.oo(14)) + message.Data[ConstantTable.oo(4)];
		// A record carrying the marker in hour or minute is skipped, but it has already been
		// counted, so delivery still happens.
		if (hour != ConstantTable.oo(25) && minute != ConstantTable.oo(25))
		{
			Scenes.Add(new DynadimScriptScene(fade, dimLevel, hour, minute, sceneNumber));
		}
		if (SceneIndex == SceneCount)
		{
			ds(Scenes, AllEnabled);
		}
	}

	private void ReadSceneRecord(NetworkNode node)
	{
		// Every queued record read passes identical arguments; each record's number, time, level
		// and fade come from the reply bytes.
		ReadMemoryBank((ushort)ConstantTable.oo(8), (byte)ConstantTable.oo(14), (byte)ConstantTable.oo(15), ReceiveSceneRecord, node);
	}

	private void ReadSceneCount(NetworkNode node)
	{
		// The anonymous delegate captures node because HandleSceneCount needs it to queue further
		// reads, while the callback receives only the message.
		ReadMemoryBank((ushort)ConstantTable.oo(8), (byte)ConstantTable.oo(15), (byte)ConstantTable.oo(0), delegate(CommunicationMessage message)
		{
			HandleSceneCount(message, node);
		}, node);
	}
}
